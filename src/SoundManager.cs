/*
 * Plays sound effects by index through the AudioSource on the same GameObject. PlaySE maps indices
 * 0 to 30 onto the clip fields SE00 to SE30, and any other index plays nothing. Start caches the
 * AudioSource, so PlaySE can only be used once Start has run. The clips are public fields, so each
 * is assigned per instance rather than loaded in code.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Cached in Start; if the GameObject has no AudioSource this stays null and every PlaySE call
    /// with a valid index will throw.
    /// </summary>
    private AudioSource audioSource;
    /// <summary>
    /// The two-digit suffix of each clip field is the index PlaySE expects, so SE21 is played with
    /// PlaySE(21); an unassigned clip field is still passed to PlayOneShot.
    /// </summary>
    public AudioClip SE00;
    public AudioClip SE01;
    public AudioClip SE02;
    public AudioClip SE03;
    public AudioClip SE04;
    public AudioClip SE05;
    public AudioClip SE06;
    public AudioClip SE07;
    public AudioClip SE08;
    public AudioClip SE09;
    public AudioClip SE10;
    public AudioClip SE11;
    public AudioClip SE12;
    public AudioClip SE13;
    public AudioClip SE14;
    public AudioClip SE15;
    public AudioClip SE16;
    public AudioClip SE17;
    public AudioClip SE18;
    public AudioClip SE19;
    public AudioClip SE20;
    public AudioClip SE21;//力ため開始
    public AudioClip SE22;//力ため完了
    public AudioClip SE23;//力ため上下左右
    public AudioClip SE24;//スタッフ発車
    public AudioClip SE25;//スタッフ確認
    public AudioClip SE26;//スタッフ上昇
    public AudioClip SE27;
    public AudioClip SE28;//ゲームスタートカウントダウン
    public AudioClip SE29;//タッチシャッタ
    public AudioClip SE30;//ガッツポーズ

    void Start()
    {
        // GetComponent is called once here rather than in PlaySE, so playback costs no lookup per
        // call.
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Callers pass a bare integer, so renaming or reordering the clip fields changes which sound
    /// every existing call plays.
    /// </summary>
    public void PlaySE(int i)
    {
        switch(i)
        {
            // Indices below 0 or above 30 fall here and are silently ignored, with no error or
            // log.
            default:
                break;
            case 0:
                // PlayOneShot leaves the AudioSource's own clip unchanged and mixes each call on
                // top of any sound already playing, so several effects fired close together
                // overlap instead of cutting each other off.
                audioSource.PlayOneShot(SE00);
                break;
            case 1:
                audioSource.PlayOneShot(SE01);
                break;
            case 2:
                audioSource.PlayOneShot(SE02);
                break;
            case 3:
                audioSource.PlayOneShot(SE03);
                break;
            case 4:
                audioSource.PlayOneShot(SE04);
                break;
            case 5:
                audioSource.PlayOneShot(SE05);
                break;
            case 6:
                audioSource.PlayOneShot(SE06);
                break;
            case 7:
                audioSource.PlayOneShot(SE07);
                break;
            case 8:
                audioSource.PlayOneShot(SE08);
                break;
            case 9:
                audioSource.PlayOneShot(SE09);
                break;
            case 10:
                audioSource.PlayOneShot(SE10);
                break;
            case 11:
                audioSource.PlayOneShot(SE11);
                break;
            case 12:
                audioSource.PlayOneShot(SE12);
                break;
            case 13:
                audioSource.PlayOneShot(SE13);
                break;
            case 14:
                audioSource.PlayOneShot(SE14);
                break;
            case 15:
                audioSource.PlayOneShot(SE15);
                break;
            case 16:
                audioSource.PlayOneShot(SE16);
                break;
            case 17:
                audioSource.PlayOneShot(SE17);
                break;
            case 18:
                audioSource.PlayOneShot(SE18);
                break;
            case 19:
                audioSource.PlayOneShot(SE19);
                break;
            case 20:
                audioSource.PlayOneShot(SE20);
                break;
            case 21:
                audioSource.PlayOneShot(SE21);
                break;
            case 22:
                audioSource.PlayOneShot(SE22);
                break;
            case 23:
                audioSource.PlayOneShot(SE23);
                break;
            case 24:
                audioSource.PlayOneShot(SE24);
                break;
            case 25:
                audioSource.PlayOneShot(SE25);
                break;
            case 26:
                audioSource.PlayOneShot(SE26);
                break;
            case 27:
                audioSource.PlayOneShot(SE27);
                break;
            case 28:
                audioSource.PlayOneShot(SE28);
                break;
            case 29:
                audioSource.PlayOneShot(SE29);
                break;
            case 30:
                audioSource.PlayOneShot(SE30);
                break;
        }
    }
}
