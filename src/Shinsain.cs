/*
 * Drives a UI judge character who swaps its Image sprite and writes a randomly chosen line into a
 * shared text box. SpriteChange with 1 to 3 shows a reaction sprite and starts a 150-frame
 * countdown in iveCnt. Update counts that down and, at zero, restores sprite 0 and, for judge
 * number 0, clears the text through Mes(0). Start must run first, because it finds the "ShinsaTxt"
 * text object and caches the Image that both methods write to.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Text.RegularExpressions;


public class Shinsain : MonoBehaviour
{
    public int number;
    public int change;
    /// <summary>
    /// Frames left before the reaction sprite reverts; 0 means idle.
    /// </summary>
    public int iveCnt;
    private Image image;
    public Sprite pic00;
    public Sprite pic01;
    public Sprite pic02;
    public Sprite pic03;
    private Vector3 pos;
    private float posX;
    private Vector3 basePos;
    private Renderer obj;
    public TextMeshProUGUI mes;
    private int mesNum;

    private string _mes;

    void Start()
    {
        mes = GameObject.Find("ShinsaTxt").GetComponent<TextMeshProUGUI>();
        obj = GetComponent<Renderer>();
        image = GetComponent<Image>();
        // Only numbers 0 and 1 get a base position; any other number leaves basePos at zero.
        switch(number)
        {
            case 0:
                basePos = new Vector3(-872.0f,-419.0f , 0.0f);
                break;
            case 1:
                basePos = new Vector3(-480.0f , -430.0f  , 0.0f);
                break;
        }
        // Sets a point 256 units left of the base, e.g. number 0 gives x = -872 - 256 = -1128.
        pos = new Vector3(basePos.x - 256.0f, basePos.y, 0.0f);
        posX = pos.x;
    }

    
    void Update()
    {             
        if(number == 0)
        {
            Ivent();
        }
        else if(number == 1)
        {
            Ivent2();
        }

        // The count is decremented before the zero check, so the frame it reaches 0 is the frame
        // the reset happens; while idle, the reset runs again every frame.
        if(iveCnt > 0)
        {
            iveCnt--;
        }

        if(iveCnt == 0)
        {
            SpriteChange(0);
            posX = basePos.x;
            if(number == 0)
            {
                Mes(0);
            }
        }
    }

    void Ivent()
    {
        switch(number)
        {
            default:
                break;            
        }
    }

    void Ivent2()
    {
    }

    public void SpriteChange(int _change)
    {
        change = _change;
        switch(change)
        {
            default:
                break;
            // Case 0 sets the idle sprite without touching iveCnt, so it never restarts the
            // countdown.
            case 0:
                image.sprite = pic00;
                break;
            case 1:
                image.sprite = pic01;
                iveCnt = 150;
                break;
            case 2:
                image.sprite = pic02;
                iveCnt = 150;
                break;
            case 3:
                image.sprite = pic03;
                iveCnt = 150;
                break;
        }
    }

    public void Mes(int m)
    {
        // Random.Range with ints excludes the upper bound, giving 0 to 99: r >= 66 is 34 values,
        // 33 to 65 is 33, and below 33 is 33, so each line has roughly a one-in-three chance.
        int r = Random.Range(0,100);
        switch(m)
        {
            default:
                break;
            // Mode 0 blanks the text; an unknown mode keeps the previous _mes and writes it again.
            case 0:
            // テキスト
            _mes = "";
                break;
            case 1:
                if(r >= 66)
                {  
            // テキスト
            _mes = "遠慮はいらないわ！\n今日は食べなさい手毬！";
                }
                else if(r >= 33)
                {
            // テキスト
            _mes = "どうしちゃったの手毬！？\nもっと食べなさい！！";
                }
                else
                {
            // テキスト
            _mes = "もっと食べなきゃ走れないわよ！！";
                }
            break;
            case 2:
                if(r >= 66)
                {
            // テキスト
            _mes = "食べたいのは分かるが！！\nもう少しセーブしろ手毬！！";
                }
                else if(r >= 33)
                {
            // テキスト
            _mes = "もうお腹いっぱいだろ！\n限界を意識しろ手毬！！";
                }
                else
                {
            // テキスト
            _mes = "食べ過ぎだ手毬！！\nそれじゃ走れないぞ！！";
                } 
            break;
            case 3:
                if(r >= 66)
                {
            // テキスト
            _mes = "肉ばっか食べてないで\n野菜も食べろ！！";
                }
                else if(r >= 33)
                {
            // テキスト
            _mes = "どんだけ食ってんだ！？\n血糖値を気にしろ！！";
                }
                else
                {
            // テキスト
            _mes = "血糖値上がりすぎだ\nバカ！！！";
                }
            break;
        }

        // テキスト
        mes.text = Regex.Unescape(_mes);
    }
}
