/*
 * Toggles the credit window from a UI click, playing sound effect 0 on open and 1 on close. Each
 * frame it copies the loading counter from TitleManager and pushes its creditNow flag to
 * TitleManager and MenuCursor, which lets the menu ignore input while the window is shown.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CreditScript : MonoBehaviour, IPointerClickHandler
{
    public bool creditNow;
    public GameObject creditWindow;
    public GameObject titleManager;
    public GameObject menuCursor;
    public GameObject seManager;
    public int loadCnt;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        loadCnt = titleManager.GetComponent<TitleManager>().loadCnt;
        titleManager.GetComponent<TitleManager>().creditNow = creditNow;
        menuCursor.GetComponent<MenuCursor>().creditNow = creditNow;
    }

    public void OnClick()
    {
        // Once TitleManager's loading counter is above zero, clicks no longer open or close the
        // window.
        if (loadCnt > 0) { return; }
        if (!creditNow)
        {
            creditNow = true;
            creditWindow.SetActive(true);
            PlaySE(0);
        }
        else
        {
            creditNow = false;
            creditWindow.SetActive(false);
            PlaySE(1);
        }
    }

    /// <summary>
    /// Same toggle as OnClick, reached through the EventSystem's pointer-click callback.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (loadCnt > 0) { return; }
        if (!creditNow)
        {
            creditNow = true;
            creditWindow.SetActive(true);
            PlaySE(0);
        }
        else
        {
            creditNow = false;
            creditWindow.SetActive(false);
            PlaySE(1);
        }
    }

    void PlaySE(int i)
    {
        seManager.GetComponent<SoundManager>().PlaySE(i);
    }
}
