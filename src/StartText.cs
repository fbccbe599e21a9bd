/*
 * Animates a UI image for a short intro, chosen by num: 0 slides down 4 units a frame, 1 holds
 * still, 2 grows by 0.1 a frame, and 3 stays put. cnt counts frames down from 60, or 30 for num 2,
 * deactivating the object at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartText : MonoBehaviour
{
    public int num;
    public int cnt;
    private Color cr;
    private float a;

    void Start()
    {
        cr = gameObject.GetComponent<Image>().color;
        a = 1.0f;
        cnt = 60;
        if(num == 2)
        {
            cnt = 30;
        }
    }

    void Update()
    {
        // Alpha is applied before it is reduced, so each fade step shows on the next frame.
        cr.a = a;
        gameObject.GetComponent<Image>().color = cr;     
        // The fade runs while cnt is 19 down to 1, 19 steps of 0.05, so alpha ends near 0.05 when
        // the object is switched off.
        if(cnt < 20 && a > 0)
        {
            a -= 0.05f;
        }

        switch(num)
        {
            case 0: First(); break;
            case 1: Second(); break;
            case 2: Third(); break;
            default:break;
        }
        // Mode 3 never counts down, so it never fades or deactivates.
        if(num == 3)
        {
            return;
        }
        if(cnt > 0)
        {
            cnt--;
        }
        if(cnt == 0)
        {
            gameObject.SetActive(false);
        }
    }

    void First()
    {
        transform.position += new Vector3(0.0f, -4.0f, 0.0f);
    }

    void Second()
    {
        transform.position += new Vector3(0.0f, 0.0f, 0.0f);
    }

    void Third()
    {
        transform.localScale += new Vector3(0.1f, 0.1f, 0.0f);
    }
}
