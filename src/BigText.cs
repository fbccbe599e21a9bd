/*
 * Scales the RectTransform to 1.25 + cnt and lowers cnt by 0.1 per frame, so cnt 0.5 gives 1.75
 * and eases to 1.25 in five frames.
 */
using UnityEngine;
using TMPro;

public class BigText : MonoBehaviour
{
    public float cnt;

    float size;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        size = 1.25f + cnt;
        GetComponent<RectTransform>().localScale = new Vector3(size, size, size);
        if (cnt>0)
        {
            cnt-=0.1f;
        }
    }
}
