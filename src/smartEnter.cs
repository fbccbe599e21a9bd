/*
 * Polls the "OnEnter" action from a PlayerInput each frame and passes a press to the SystemManager
 * component on the object named "SystemManager", with a 16-frame cooldown between presses. Start
 * must look up the object and the actions before Update runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;

public class smartEnter : MonoBehaviour
{
    private GameObject systemManager;

    public PlayerInput playerInput;
    private InputAction _enter;
    private InputAction _cansel;
    private InputAction _run;
    private InputAction _jump;

    public bool onEnter;
    public bool onCansel;
    public bool onRun;
    public bool onJump;

    public int enterCnt;
    public int canselCnt;
    
    void Start()
    {
        systemManager = GameObject.Find("SystemManager");

        _enter = playerInput.actions["OnEnter"];
        _cansel = playerInput.actions["OnCansel"];
        _run = playerInput.actions["OnRun"];
        _jump = playerInput.actions["OnJump"];
    }

    void Update()
    {
        ButtonAction();
        if(enterCnt > 0)
        {
            enterCnt--;
        }
    }


    /// <summary>
    /// InputSystemで押されてるボタンを取る
    /// </summary>
    private void ButtonAction()
    {
    
        // Enter
        if (_enter.ReadValue<float>() > 0.0f && enterCnt == 0)
        {
            onEnter = true;
            // Update decrements the counter in the same frame, so holding the button fires once
            // every 16 frames.
            enterCnt = 16;
        }
        else
        {
            onEnter = false;
        }

        if(onEnter)
        {
            // This code only ever sets the flag to true; it never resets it on the SystemManager.
            systemManager.GetComponent<SystemManager>().onEnter = true;
        }
        
    }
}
