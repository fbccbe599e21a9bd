/*
 * Shows the sprite at index targetNum on this object's Image once, during the first Update after
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TagetItem : MonoBehaviour
{
    public Sprite[] img = new Sprite[4];
    Image image;
    public int targetNum;
    public int cnt=0;
    void Start()
    {
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (cnt < 10)
        {
            cnt++;
        }
        // Only true on the first frame, since cnt keeps rising until it stops at 10.
        if (cnt == 1)
        {
            image.sprite = img[targetNum];
        }
    }
}
