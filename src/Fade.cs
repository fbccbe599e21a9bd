using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
    Image image;
    float alpha;
    // Start is called before the first frame update
    void Start()
    {
       image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // alpha starts at 0 and reaches full black after about 20 frames of 0.05; the clamp
        // absorbs float drift.
        if (alpha < 1f)
        {
            alpha += 0.05f;
        }

        if (alpha >= 1f){ alpha = 1f; }
        image.color = new Color(0f, 0f, 0f, alpha);

    }
}
