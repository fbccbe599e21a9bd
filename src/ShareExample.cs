using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Posts the result to X: captures the screen, keeps the picture beside the save file and opens
/// the post page with the wording that SystemManager.Mongon sets and the score.
/// </summary>
public class ShareExample : MonoBehaviour
{
    public string temagire;
    public string mode;
    string imagePath = "save/post.png";

    public void Tweet()
    {
        StartCoroutine(PostX.Capture(null, Post));
    }

    void Post(Texture2D capture)
    {
        SystemManager sm = GameObject.Find("SystemManager").GetComponent<SystemManager>();
        string path = Path.Combine(Application.persistentDataPath, imagePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, capture.EncodeToPNG());

        string text = temagire + mode + "完走！スコア：" + sm.score + "点";
        Application.OpenURL("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(text));
        sm.tweetEnd = true;
    }
}
