/*
 * Swaps the sprite of the Image on this GameObject among four faces set in the Inspector, picked
 * by the index passed to ChangeFace.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaceUI : MonoBehaviour
{
    //画像はImageとして扱われているから
    private Image image;

    //インスペクターから４つの写真を格納している場所。
    public Sprite face01;
    public Sprite face02;
    public Sprite face03;
    public Sprite face04;

    // Start is called before the first frame update
    private void Start()
    {
        // ChangeFace uses this cached Image, so calling it before Start runs would hit a null
        // reference.
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void ChangeFace(int faceNum)
    {
        // Indices 0 to 3 select face01 to face04; any other value leaves the current sprite
        // unchanged.
        switch (faceNum)
        {
            case 0:
                image.sprite = face01;
                break;

            case 1:
                image.sprite = face02;
                break;

            case 2:
                image.sprite = face03;
                break;

            case 3:
                image.sprite = face04;
                break;
        }
    }
}
