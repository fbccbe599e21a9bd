using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Title screen. Loads the save before the menu's first frame, plays the title BGM and, once the
/// menu sets loadCnt, fades out and starts stage 1 in the chosen mode.
/// </summary>
public class TitleManager : MonoBehaviour
{
    public int loadCnt;
    public bool creditNow;
    public int mode;//0がノーマルコース、1がアルティメットコース
    public int display;
    public int quality;
    public Image fade;//フェード用イメージ
    GameObject saveManager, bgmManager, seManager;

    void Start()
    {
        saveManager = GameObject.Find("SaveManager");
        bgmManager = GameObject.Find("BgmManager");
        seManager = GameObject.Find("SEManager");
        saveManager.GetComponent<SaveLoad>().DataLoad();
        PlayBgm(0);
    }

    void Update()
    {
        Loading();
    }

    /// <summary>
    /// loadCnt starts at 1 and rises each frame. Frame 1 shows the fade and plays a sound, and frame
    /// 60 saves stage 1 with the chosen mode and starts it.
    /// </summary>
    public void Loading()
    {
        if (loadCnt == 0) { return; }
        if (loadCnt == 1)
        {
            fade.gameObject.SetActive(true);
            PlaySE(0);
        }
        if (loadCnt == 60)
        {
            SaveLoad save = saveManager.GetComponent<SaveLoad>();
            save.stage = 1;
            save.mode = mode;
            save.DataSave();
            SceneManager.LoadScene("Stage01");
        }
        if (loadCnt > 0) { loadCnt++; }
    }

    void PlayBgm(int i)
    {
        bgmManager.GetComponent<BgmManager>().PlayBGM(i);
    }

    void PlaySE(int i)
    {
        seManager.GetComponent<SoundManager>().PlaySE(i);
    }
}
