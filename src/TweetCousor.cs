using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Cursor of the post selection after stage 3. After a 30-frame input delay, confirm sets tweet,
/// which SystemManager.TweetSesson waits for.
/// </summary>
public class TweetCousor : MonoBehaviour
{
    public PlayerInput playerInput;
    InputAction _enter;
    public bool tweet;
    public int enterCnt;
    public int fistCnt;

    void Start()
    {
        _enter = playerInput.actions["OnEnter"];
        fistCnt = 30;
    }

    void Update()
    {
        if (fistCnt > 0)
        {
            fistCnt--;
            return;
        }
        ButtonAction();
    }

    void ButtonAction()
    {
        // As in MenuCursor, only the first frame of a held confirm counts.
        if (_enter.ReadValue<float>() > 0) { enterCnt++; }
        else { enterCnt = 0; }
        if (enterCnt == 1) { tweet = true; }
    }
}
