/*
 * Drives a title-menu cursor over five rows: 0 starts loading in mode 0, 1 sets mode 1, 2 and 3
 * step the display and quality settings, and 4 quits. The first Update loads the saved settings
 * into X1 and X2 and shows them on the Option sprites; then 30 frames pass before input is read. A
 * 16-frame cooldown in cnt spaces repeated moves, and changed settings are applied and saved at
 * once.
 */
using UnityEngine;
using UnityEngine.InputSystem;


public class MenuCursor : MonoBehaviour
{
    public bool creditNow;
    public PlayerInput playerInput;

    InputAction _enter;

    public bool onEnter;
    public int enterCnt;

    private GameObject titleManager;
    private GameObject seManager;
    private Transform myTransform;
    private float angle;
    public int Y;
    public float Ypos;
    public int X1; //画面
    public int X2; //画質
    public int cnt;

    private float hori;
    private float ver;

    public int display;

    public int quality;
    public GameObject disSet;
    public GameObject quSet;
    public GameObject saveManager;

    int first;

    public int fistCnt;

    bool endCnt; //マンホール出現してるとき


    // Start is called before the first frame update
    void Start()
    {
        saveManager = GameObject.Find("SaveManager");
        titleManager = GameObject.Find("TitleManager");
        seManager = GameObject.Find("SEManager");
        _enter = playerInput.actions["OnEnter"];
        Ypos = 225;
        myTransform = transform;
        fistCnt = 30;
    }

    // Update is called once per frame
    void Update()
    {
        if (first == 0)
        {
            SaveLoad sl;
            //スクリプトを読み込む
            sl = saveManager.GetComponent<SaveLoad>();
            X1 = sl.display;
            X2 = sl.quality;

            //画面と画質の度スクリプト実行
            disSet.GetComponent<Option>().SpriteChange(X1);
            quSet.GetComponent<Option>().SpriteChange(X2);
            first++;
        }
        else
        {
            if (fistCnt > 0)
            {
                fistCnt--;
            }
            else
            {
                // While the credit window is open CreditScript sets creditNow, and the menu reads
                // no input, leaving the cursor where it was.
                if (creditNow) { return; }
                KeyCtrl();
                ButtonAction();
                Cursor();
                if (cnt > 0) { cnt--; }
            }
        }
    }

    void Cursor()
    {
        //どのメニューにカーソルがあるか
        transform.localPosition = new Vector3(-387, Ypos - 100 * Y, 0);

        //その場で回転
        Vector3 localAngle = myTransform.localEulerAngles;
        localAngle.z = angle;
        myTransform.localEulerAngles = localAngle;

        if (angle < 360) { angle++; }
        // At 359 the increment above gives 360, which this line resets to 0, so the applied angle
        // stays within 0–359 and turns one degree a frame.
        if (angle > 359) { angle = 0; }
    }

    void KeyCtrl()
    {
        hori = Input.GetAxis("Horizontal");
        ver = Input.GetAxis("Vertical");
        // A pressed D-pad axis overrides the legacy axis value for that direction; an unpressed
        // one keeps it.
        if (Gamepad.current != null)
        {
            float x = Gamepad.current.dpad.ReadValue().x;
            float y = Gamepad.current.dpad.ReadValue().y;
            if (x != 0) { hori = x; }
            if (y != 0) { ver = y; }
        }
        // Releasing all input clears the cooldown, so separate taps can move the cursor on
        // consecutive frames while a held direction repeats only every 16 frames.
        if (ver == 0 && hori == 0) { cnt = 0; }
        if (cnt == 0)
        {
            if (Y > 0 && ver > 0)
            {
                Y--;
                cnt = 16;
                PlaySE(2);
            }
            else if (Y < 4 && ver < 0)
            {
                Y++;
                cnt = 16;
                PlaySE(2);
            }
            // Enter and Xmove both return while cnt is above zero, so a frame that moved the
            // cursor cannot also confirm or change a setting.
            Enter(Y);
            if (Y >= 2 && Y <= 3)
            {
                Xmove(Y);
            }
        }
        //hori = 入力された値をhoriに代入
    }

    void Enter(int Y)
    {
        if (endCnt) { return; } //マンホール出現後は開けない
        if (cnt > 0) { return; }
        if (Y == 2 || Y == 3) { return; }

        // onEnter was set by ButtonAction in the previous Update, since KeyCtrl runs first, and it
        // is true for just one frame per press.
        if (onEnter)
        {
            cnt = 16;
            TitleManager tm;
            tm = titleManager.GetComponent<TitleManager>();

            if (Y == 0)
            {
                tm.loadCnt = 1;
                tm.mode = 0;
                tm.Loading();
                // endCnt makes Enter return at once from now on, so the menu starts only one load.
                endCnt = true;
            }

            // Unlike row 0, this row sets the counter without calling Loading here.
            if (Y == 1)
            {
                tm.mode = 1;
                tm.loadCnt = 1;
                endCnt = true;
            }

            if (Y == 4)
            {
                Application.Quit();
            }
        }
    }

    void Xmove(int Y)
    {
        if (cnt > 0) { return; }
        if (Y == 2)
        {
            // X1 moves between 0 and 2, and X2 between 0 and 3.
            if (X1 > 0 && hori < 0)
            {
                X1--;
                disSet.GetComponent<Option>().SpriteChange(X1);
                cnt = 16;
                PlaySE(2);
                ChangeDisplay(X1);
            }
            else if (X1 < 2 && hori > 0)
            {
                X1++;
                disSet.GetComponent<Option>().SpriteChange(X1);
                cnt = 16;
                PlaySE(2);
                ChangeDisplay(X1);
            }
        }
        else if (Y == 3)
        {
            if (X2 > 0 && hori < 0)
            {
                X2--;
                quSet.GetComponent<Option>().SpriteChange(X2);
                cnt = 16;
                PlaySE(2);
                ChangeQuality(X2);
            }
            else if (X2 < 3 && hori > 0)
            {
                X2++;
                quSet.GetComponent<Option>().SpriteChange(X2);
                cnt = 16;
                PlaySE(2);
                ChangeQuality(X2);
            }
        }
    }

    void ChangeDisplay(int c)
    {
        switch (c)
        {
            case 0:
                // Setting 0 is 1600×900 windowed, 1 is 1920×1080 windowed and 2 is 1920×1080 full
                // screen.
                Screen.SetResolution(1600, 900, false);
                break;
            case 1:
                Screen.SetResolution(1920, 1080, false);
                break;
            case 2:
                Screen.SetResolution(1920, 1080, true);
                break;
        }

        // The choice is mirrored into TitleManager and SaveLoad and written to the save file at
        // once.
        TitleManager fs;
        fs = titleManager.GetComponent<TitleManager>();
        fs.display = c;

        SaveLoad sl;
        //スクリプトを読み込む
        sl = saveManager.GetComponent<SaveLoad>();
        sl.display = c;
        sl.DataSave();
    }

    void ChangeQuality(int c)
    {
        // Menu values 0–3 select quality levels 3–6, and passing true also applies the costly
        // changes such as anti-aliasing.
        QualitySettings.SetQualityLevel(c + 3, true);

        TitleManager fs;
        fs = titleManager.GetComponent<TitleManager>();
        fs.quality = c;

        SaveLoad sl;
        //スクリプトを読み込む
        sl = saveManager.GetComponent<SaveLoad>();
        sl.quality = c;
        sl.DataSave();
    }

    void ButtonAction()
    {
        // enterCnt counts the consecutive frames the confirm action is held and returns to 0 on
        // release, so onEnter is true only on the first frame of each press.
        if (_enter.ReadValue<float>() > 0) { enterCnt++; }
        else if (_enter.ReadValue<float>() == 0) { enterCnt = 0; }
        if (enterCnt == 1) { onEnter = true; }
        else { onEnter = false; }
    }

    void PlaySE(int i)
    {
        seManager.GetComponent<SoundManager>().PlaySE(i);
    }

    public void OnMove(InputAction.CallbackContext context)
    {
        hori = context.ReadValue<Vector2>().x;
        ver = context.ReadValue<Vector2>().y;
    }

    void OnGUI()
    {
    }
}
