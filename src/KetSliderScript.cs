/*
 * Shows the ratio ket / mKet, read each frame from SystemManager, as a sprite: at 75% or more it
 * blinks between ket02 and ket01, and below that it shows ket01.
 */
using UnityEngine;
using UnityEngine.UI;

public class KetSliderScript : MonoBehaviour
{
    public GameObject systemManager;
    public float ket;
    public float mKet;
    public float _ket;
    public int ketCnt;

    public Image image;
    public Sprite ket01;
    public Sprite ket02;
    
    // Start is called before the first frame update
    void Start()
    {
        systemManager = GameObject.Find("SystemManager");
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        SystemManager sm;
        sm = systemManager.GetComponent<SystemManager>();

        ket = sm.ket;
        mKet = sm.mKet;

        _ket = (ket / mKet);

         if (_ket >= .75f)
        {
            if (ketCnt > 10)
            {
                image.sprite = ket02;
                
            }
            else
            {
                image.sprite = ket01;
            }   
        }
        else
        {
            image.sprite = ket01;
        }
        if (ketCnt > 0) { ketCnt--; }
        // ketCnt cycles from 20 down to 1 and restarts. At or above 75%, ket02 shows while the
        // count is 11–20 and ket01 while it is 1–10, about ten frames each.
        if (ketCnt == 0) { ketCnt = 20; }
    }
}
