using UnityEngine;
using UnityEngine.UI;

public class Option : MonoBehaviour
{
    public int number; //0 scene遷移, 1 戻る
    public Sprite[] sprite = new Sprite[4]; //最大3つ ※最大を追加したいときは配列数を増やす
    Image image;
    SpriteRenderer sr;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SpriteChange(int sp)
    {
        // sp indexes the array directly; a value outside its length throws
        // IndexOutOfRangeException.
        image.sprite = sprite[sp];
    }
}
