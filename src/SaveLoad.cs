/*
 * Holds progress and settings values and writes them to, or reads them from, one ES3 file at
 * filePath, with one key per field. DetaGet only copies scores into the fields, while DataSave
 * writes every field. DataLoad first checks the "first" key: if it is missing it writes default
 * values, and in both cases it then reads every key back into the fields.
 */
using UnityEngine;

public class SaveLoad : MonoBehaviour
{
    public int stage;
    public int score;
    public int maxCombo;
    public int hiScore;
    public bool smart;

    public int display;
    public int quality;
    public int temaGire;

    public int mode;
    string filePath = "save/savedata.es3";

    void Start()
    {
    }

    void Update()
    {
    }

    public void DetaGet(int _score, int _hiScore, int _stage, int _maxCombo)
    {
        stage = _stage;
        score = _score;
        hiScore = _hiScore;
        maxCombo = _maxCombo;
    }

    public void DataSave()
    {
        // Writing the first key marks the file as created, so DataLoad later skips its default
        // block.
        ES3.Save<string>("first", "初回セーブ", filePath);
        ES3.Save<int>("stage", stage, filePath);
        ES3.Save<int>("score", score, filePath);
        ES3.Save<int>("hiScore", hiScore, filePath);
        ES3.Save<int>("maxCombo", maxCombo, filePath);
        ES3.Save<bool>("smart", smart, filePath);
        ES3.Save<int>("display", display, filePath);
        ES3.Save<int>("quality", quality, filePath);
        ES3.Save<int>("temaGire", temaGire, filePath);
        ES3.Save<int>("mode", mode, filePath);

        Debug.Log("データセーブ :" + hiScore + " Display:" + display + " Quality:" + quality + " Stage:" + stage);
    }

    public void DataLoad()
    {
        // The "Default" fallback is returned only when the key is absent, which marks a missing or
        // new save.
        if (ES3.Load<string>("first", filePath, "Default") == "Default")
        {

            Debug.Log("チェック");
            // In MenuCursor's mappings, display 1 is 1920×1080 windowed and quality 2 is quality
            // level 5; hiScore starts at 10000.
            display = 1;
            quality = 2;

            stage = 1;
            score = 0;
            hiScore = 10000;
            maxCombo = 0;
            temaGire = 0;
            mode = 0;

            ES3.Save<string>("first", "初回セーブ済み", filePath);
            ES3.Save<int>("stage", stage, filePath);
            ES3.Save<int>("score", score, filePath);
            ES3.Save<int>("hiScore", hiScore, filePath);
            ES3.Save<int>("maxCombo", maxCombo, filePath);
            // smart is not reset in this branch, so its current field value is what gets saved.
            ES3.Save<bool>("smart", smart, filePath);
            ES3.Save<int>("display", display, filePath);
            ES3.Save<int>("quality", quality, filePath);
            ES3.Save<int>("temaGire", temaGire, filePath);
            ES3.Save<int>("mode", mode, filePath);

        Debug.Log("初回データセーブ :" + hiScore);
        }

        // These loads have no default, so they rely on every key existing, which both the default
        // block and DataSave write together.
        string first = ES3.Load<string>("first", filePath);
        stage = ES3.Load<int>("stage", filePath);
        score = ES3.Load<int>("score", filePath);
        hiScore = ES3.Load<int>("hiScore", filePath);
        maxCombo = ES3.Load<int>("maxCombo", filePath);
        smart = ES3.Load<bool>("smart", filePath);
        display = ES3.Load<int>("display", filePath);
        quality = ES3.Load<int>("quality", filePath);
        temaGire = ES3.Load<int>("temaGire", filePath);
        mode = ES3.Load<int>("mode", filePath);

        Debug.Log("データロード :" + hiScore + " Display:" + display + " Quality:" + quality + " first:" + first + " mode:" + mode + " Stage:" + stage);

    }

    /// <summary>
    /// Resets every field, including smart, to its default and saves them all, writing the first
    /// key as DataSave does.
    /// </summary>
    void Shokika()
    {
        display = 1;
        quality = 2;
        stage = 1;
        score = 0;
        hiScore = 10000;
        maxCombo = 0;
        smart = false;
        temaGire = 0;
        mode = 0;

        ES3.Save<string>("first", "初回セーブ", filePath);
        ES3.Save<int>("stage", stage, filePath);
        ES3.Save<int>("score", score, filePath);
        ES3.Save<int>("hiScore", hiScore, filePath);
        ES3.Save<int>("maxCombo", maxCombo, filePath);
        ES3.Save<bool>("smart", smart, filePath);
        ES3.Save<int>("display", display, filePath);
        ES3.Save<int>("quality", quality, filePath);
        ES3.Save<int>("temaGire", temaGire, filePath);
        ES3.Save<int>("mode", mode, filePath);

        Debug.Log("データセーブ :" + hiScore);
    }
}
