/*
 * Plays one looping background track at a time through the object's AudioSource: PlayBGM maps a
 * number from 0 to 5 onto one of the six audioClip fields and restarts playback, and StopBGM halts
 * it. Start has to run first, because it fetches the AudioSource and turns looping on.
 */
using UnityEngine;

public class BgmManager : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip audioClip00;
    public AudioClip audioClip01;
    public AudioClip audioClip02;
    public AudioClip audioClip03;
    public AudioClip audioClip04;
    public AudioClip audioClip05;

    string bgmName;

    // ステージのBGM
    public AudioClip BGM00;
    public AudioClip BGM01;
    public AudioClip BGM02;
    public AudioClip BGM03;
    public AudioClip BGM04;
    public AudioClip BGM05;
    public AudioClip BGM06;
    public AudioClip BGM07;
    public AudioClip BGM08;
    public AudioClip BGM09;
    public AudioClip BGM10;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.playOnAwake = false; // 自動再生OFF
        // With looping on, a clip started by PlayBGM repeats until StopBGM or the next PlayBGM
        // call.
        audioSource.loop = true;// ループ有効
    }

    // Update is called once per frame
    void Update()
    {

    }

    // BGM再生
    public void PlayBGM(int bgmNo)
    {
        
        // A number outside 0–5 matches no case, so the clip already assigned stays and is
        // restarted from its beginning.
        switch (bgmNo)
        {
            case 0:// Title
                audioSource.clip = audioClip00;
                break;
            case 1:// Normal
                audioSource.clip = audioClip01;
                break;
            case 2:// Attack
                audioSource.clip = audioClip02;
                break;
            case 3:// Result
                audioSource.clip = audioClip03;
                break;
            case 4:
                audioSource.clip = audioClip04;
                break;
            case 5:
                audioSource.clip = audioClip05;
                break;
        }

        Debug.Log("再生BGM：" + bgmName);

        audioSource.Stop();// いったん停止して
        audioSource.Play();// 再生開始
    }

    // BGM停止
    public void StopBGM()
    {
        GetComponent<AudioSource>().Stop();
    }
}
