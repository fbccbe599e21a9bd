using UnityEngine;

/// <summary>
/// Also runs in the editor, so the frame rate changes without entering play mode.
/// </summary>
[ExecuteInEditMode]
public class JP_Anime_FixedFPS : MonoBehaviour
{
    [SerializeField, Header("Enable Fixed FPS")]
    bool Enable;
    [SerializeField, Header("Target Fixed FPS"), Tooltip("This need for right perception \"as Anime\". For Anime can be acceptable from 6 to 24 FPS. Will be best - 12 fps"), Range(4, 60)]
    int TargetFPS = 12;
    // Start is called before the first frame update
    void Start()
    {
    }
    // Update is called once per frame
    private void Update()
    {
        // Only applies while Enable is set; clearing it leaves the last target frame rate in
        // place.
        if (Enable)
        {
            Application.targetFrameRate = TargetFPS;
        }
    }
}
