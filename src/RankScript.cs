/*
 * Shows a rank badge by setting the sprite of the Image on this GameObject to one of eleven
 * sprites set in the Inspector, picked by the integer passed to Ranking.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankScript : MonoBehaviour
{
    //画像はImageとして扱われているから
    private Image image;

    //インスペクターから１１の写真を格納している場所。
    public Sprite rankSSp;
    public Sprite rankSS;
    public Sprite rankS;
    public Sprite rankAp;
    public Sprite rankA;
    public Sprite rankBp;
    public Sprite rankB;
    public Sprite rankCp;
    public Sprite rankC;
    public Sprite rankDp;
    public Sprite rankD;
    

    // Start is called before the first frame update
    private void Start()
    {
        // Ranking uses this cached Image, so calling it before Start runs would hit a null
        // reference.
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void Ranking(int rank)
    {
        // Larger numbers give higher ranks: 0 is rankD and 1 is rankDp, then each grade is
        // followed by its p form up to 8 for rankS, 9 for rankSS and 10 for rankSSp; values
        // outside 0 to 10 change nothing.
        switch (rank)
        {
            case 0:
                image.sprite = rankD;
                break;

            case 1:
                image.sprite = rankDp;
                break;

            case 2:
                image.sprite = rankC;
                break;

            case 3:
                image.sprite = rankCp;
                break;

            case 4:
                image.sprite = rankB;
                break;

            case 5:
                image.sprite = rankBp;
                break;

            case 6:
                image.sprite = rankA;
                break;

            case 7:
                image.sprite = rankAp;
                break;

            case 8:
                image.sprite = rankS;
                break;

            case 9:
                image.sprite = rankSS;
                break;

            case 10:
                image.sprite = rankSSp;
                break;
        }
    }
}
