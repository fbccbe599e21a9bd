/*
 * Runs a player character through a frame-counted stage: a countdown in readyCnt holds the
 * character still, then each Update reads buttons, moves the CharacterController, drains the
 * gauges and picks a face. The character runs along the camera's flattened forward direction,
 * while sideways input only steers. Three gauges (sta, man, ket), taken as ratios of their maxima,
 * decide between a slowed state that resets combo and shows Shinsain messages, and a speed boost.
 * Pickups call the public Get* methods, which refill gauges, extend dashCnt and add score on
 * SystemManager; trigger callbacks handle ground, hazards, item switches and the goal. Most
 * counters are frame counts lowered in DecLim at the end of Update, so values set during a frame
 * still hold when that frame's logic reads them.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Cinemachine;


public class Temari : MonoBehaviour
{
    /// <summary>
    /// Read only in Status, where tests for &gt;0 and &gt;6 set the stamina drain; with the default
    /// 1.5 only the first test passes, so the drain is 2 per frame.
    /// </summary>
    [SerializeField] private float moveSpeed = 1.5f;
    [SerializeField] Vector3 _forward = Vector3.forward;

    public bool pause;        //ポーズ中
    private float currentSpeed = 5f;
    /// <summary>
    /// normalSpeed or sprintSpeed is the base speed, chosen by onRun; bateSpeed replaces the whole
    /// computed speed in the slowed state.
    /// </summary>
    private float normalSpeed = 6.0f;
    private float sprintSpeed = 10.0f;
    private float bateSpeed = 4.0f;
    /// <summary>
    /// jump is the upward velocity set on takeoff; gravity is removed from it per second while
    /// airborne.
    /// </summary>
    private float jump = 8.0f;
    private float gravity = 10.0f;
    private Vector3 moveDirection = Vector3.zero;
    private GameObject systemManager;
    private GameObject seManager;

    private Rigidbody rb;
    private CapsuleCollider capCol;
    private CharacterController characterController;
    private Animator animator;
    Quaternion targetRotation;

    public bool isGround;           //着地してるか
    public float moveVelocityY;
    private Vector3 startPos;

    public PlayerInput playerInput;
    public float hori;
    public float ver;
    public float _hori;
    public float _ver;
    public Vector2 inputMove;
    public Vector2 inputLook;
    public Vector2 inputSelect;
    public float TurnPerSecond;

    private InputAction _enter;
    private InputAction _cansel;
    private InputAction _run;
    private InputAction _jump;

    public bool onEnter;            //enetrキー入力
    public bool onCansel;           //canselキー入力
    public bool onRun;              //走るキー入力中    
    public bool onJump;            //ジャンプキー入力
    /// <summary>
    /// These counters are frame counts that DecLim lowers by one per Update and stops at zero;
    /// goalCnt instead counts up once it is set.
    /// </summary>
    public int enterCnt;
    public int canselCnt;
    public int jumpCnt;
    public int dashCnt;
    public int readyCnt;
    public int splCnt;              //サプリ効果時間（フィルターはマイナス判定、アッパーはプラス判定）
    public int ssdCnt;              //エネドリ状態（SSDは300、エナジードリンクは登場時は150）
    public int goalCnt;             //ドリブン時間
    public int dmgCnt;

    public float sta;               //体力
    public float man;               //満腹度
    public float ket;               //糖度

    /// <summary>
    /// Divisors for the sta, man and ket ratios that PlayerAction, FaceChange and the pickups
    /// compare against the 0.25 and 0.75 thresholds.
    /// </summary>
    public float mSta;              //初期体力
    public float mMan;              //満腹度
    public float mKet;              //糖度

    public int combo;
    public int maxCombo;
    public int foodB;
    public int timeB;
    public int tageB;
    public int comboB;
    public int scoB;
    public int tageFood;

    [SerializeField]
    private Transform _self;    // positionの入ったオブジェクト
    [SerializeField]
    private Transform _target;  // positionを参照するオブジェクト
    public GameObject fstTage;
    public CinemachineDollyCart pathMove;
    public GameObject inCourse;
    public GameObject centerCourse;
    public GameObject outCourse;
    public int course;
    public int csCnt;

    /// <summary>
    /// Start fills slots 0 to 8; the Effect* methods use slots 0 and 4 to 8.
    /// </summary>
    public GameObject[] effect = new GameObject[16];
    public GameObject efPos;
    public float xPos;
    public float yPos;
    public float zPos;

    public Image faceObject;

    private GameObject shinsain;
    private GameObject meswin;
    public int mesCnt;

    public bool smart;
    public int temaGire;

    // スキンメッシュレンダラー
    // ブレンドシェイプのウェイト変更には、スキンメッシュレンダラーが必要
    [SerializeField] private SkinnedMeshRenderer smrHead;
    [SerializeField] private SkinnedMeshRenderer smrMayu; //眉毛
    [SerializeField] private SkinnedMeshRenderer smrMabu; //睫毛
    [SerializeField] private SkinnedMeshRenderer smrEye; //目
    
    [SerializeField] private int faceNo;

    // Start is called before the first frame update
    void Start()
    {
        // スキンメッシュレンダラー初期化
        smrHead = this.transform.Find("head").GetComponent<SkinnedMeshRenderer>();
        smrMayu = this.transform.Find("head.mayuge").GetComponent<SkinnedMeshRenderer>();
        smrMabu = this.transform.Find("head.mabuta").GetComponent<SkinnedMeshRenderer>();
        smrEye = this.transform.Find("eye").GetComponent<SkinnedMeshRenderer>();

        shinsain = GameObject.Find("Shinsain");
        meswin = GameObject.Find("MesWin");
        // Rigidbodyを取得
        rb = GetComponent<Rigidbody>();

        // The actions are looked up on the inspector-assigned playerInput, because GetComponent
        // only replaces it further down.
        _enter = playerInput.actions["OnEnter"];
        _cansel = playerInput.actions["OnCansel"];
        _run = playerInput.actions["OnRun"];
        _jump = playerInput.actions["OnJump"];

        // 各コンポーネントを取得
        seManager = GameObject.Find("SEManager");
        systemManager = GameObject.Find("SystemManager");

        animator = GetComponent<Animator>();
        characterController = GetComponent<CharacterController>();
        capCol = GetComponent<CapsuleCollider>();

        playerInput = GetComponent<PlayerInput>();

        efPos = transform.Find("ForwardPoint").gameObject;

        fstTage = GameObject.Find("FirstTarget");

        // The first Update sees 198 and reads settings; DecLim lowers it once per frame, so the
        // start event at 1 comes 197 frames later and gameplay begins at 0.
        readyCnt = 198;
        effect[0] = Resources.Load("Effects/StartEffect") as GameObject;
        effect[1] = Resources.Load("Effects/ItemGetBlue") as GameObject;
        effect[2] = Resources.Load("Effects/ItemGetGreen") as GameObject;
        effect[3] = Resources.Load("Effects/ItemGetRed") as GameObject;
        effect[4] = Resources.Load("Effects/DashEffect01") as GameObject;
        effect[5] = Resources.Load("Effects/DashEffect02") as GameObject;
        effect[6] = Resources.Load("Effects/DashEffect03") as GameObject;
        effect[7] = Resources.Load("Effects/DashEffect04") as GameObject;
        effect[8] = Resources.Load("Effects/DamageEffect") as GameObject;

        faceObject = GameObject.Find("FaceImage").GetComponent<Image>();

        // sta starts full, man at half (2000/4000 = 0.5, inside the 0.25 to 0.75 band) and ket
        // empty, so the run starts outside the slowed state.
        mSta = 4000.0f;
        sta = mSta;
        mMan = 4000.0f;         //満腹測定
        man = 2000.0f;
        mKet = 4000.0f;           //糖度測定
        ket = 0.0f;
        startPos = transform.position;
    }

    void FixedUpdate()
    {
        // Ground state is refreshed each physics step, after the trigger callbacks have set
        // isGround.
        Ground02();
    }

    void Update()
    {
        // True only on the first Update after the Goal trigger, because DecLim then raises goalCnt
        // to 2, so the cart and win pose start once.
        if (goalCnt == 1)
        {
            GetComponent<CinemachineDollyCart>().enabled = true;
            animator.SetBool("Win", true);
            faceNo = 2;
        }

        // Only the first Update sees 198, so smart, tageFood and temaGire are copied once and
        // later changes on SystemManager are not picked up.
        if (readyCnt == 198)
        {
            SystemManager sMan = systemManager.GetComponent<SystemManager>();

            smart = sMan.smart;
            tageFood = sMan.tageFood;
            temaGire = sMan.temaGire;
        }

        if (readyCnt > 1)
        {
            faceNo = 1;
        }

        // Start event: removes the first target, plays the start animation and effect, and grants
        // 120 frames of dash.
        if (readyCnt == 1)
        {
            fstTage.GetComponent<FirstTarget>().deth();
            animator.SetBool("Start", true);
            EffectStart();
            dashCnt = 120;
            PlaySE(6);
            faceNo = 0;     //通常顔
        }

        if (readyCnt == 0)
        {
            // Buttons are read before movement so PlayerAction uses this frame's flags; Status
            // drains after movement.
            ButtonAction();
            PlayerAction();
            Status();
            FaceChange();
            sendSystem();
        }

        // Runs during the countdown too, so faceNo 1 shows on the model before the start.
        BlendShapeKey();

        // Counters tick last, so a value such as jumpCnt = 30 set this frame is seen as 30 by this
        // frame's logic.
        DecLim();
    }

    void sendSystem()
    {
        SystemManager sysMan = systemManager.GetComponent<SystemManager>();
        sysMan.combo = combo;
        sysMan.maxConbo = maxCombo;
    }

    void DecLim()
    {
        if (enterCnt > 0) { enterCnt--; }
        if (canselCnt > 0) { canselCnt--; }
        if (jumpCnt > 0) { jumpCnt--; }
        if (readyCnt > 0) { readyCnt--; }
        if (dashCnt > 0) { dashCnt--; }
        if (csCnt > 0) { csCnt--; }
        if (mesCnt > 0) { mesCnt--; }
        if (splCnt > 0) { splCnt--; }
        if (ssdCnt > 0) { ssdCnt--; }
        if (goalCnt > 0) { goalCnt++; }
        if (dmgCnt > 0) { dmgCnt--; }

        // The damage pose stays set as long as dmgCnt is above zero and is cleared on the frame
        // the count reaches zero.
        if(dmgCnt == 0) { animator.SetBool("Damage", false); }
   }

    /// <summary>
    /// Drains gauges once per frame. After the goal it only lowers man and ket by 10 per frame
    /// while their ratio is at least 0.75, e.g. man 3500 falls until it is below 3000.
    /// </summary>
    void Status()
    {
        if (goalCnt > 0)
        {
            float s;
            float m;

            m = man / mMan;
            s = ket / mKet;

            if (m >= 0.75f) { man -= 10.0f; }
            if (s >= 0.75f) { ket -= 10.0f; }
            return;
        }
        // Dashing adds extra drain, so with the default moveSpeed one frame costs 5 sta, 2 man and
        // 2 ket. Values below 1 are snapped to 0.
        if (dashCnt > 0)
        {
            if (moveSpeed > 0.0f) { sta -= 3.0f; }
            if (man > 0.0f) { man--; }
            if (ket > 0.0f) { ket--; }
        }
        if (moveSpeed > 0.0f) { sta -= 2.0f; }
        if (moveSpeed > 6.0f) { sta -= 2.0f; }
        if (sta < 1.0f) { sta = 0.0f; }
        if (man > 0.0f) { man--; }
        if (man < 1.0f) { man = 0.0f; }
        if (ket > 0.0f) { ket--; }
        if (ket < 1.0f) { ket = 0.0f; }
    }

    void ButtonAction()
    {
        // Enter and cancel exclude each other. Enter is tested first against last frame's
        // onCansel, so if both are pressed on the same frame, enter wins and cancel is refused.
        if (_enter.ReadValue<float>() > 0 && !onCansel )
        {
            onEnter = true;
            enterCnt = 16;
        }
        else
        {
            onEnter = false;
            enterCnt = 0;
        }

        if (_cansel.ReadValue<float>() > 0 && !onEnter)
        {
            onCansel = true;
            canselCnt = 16;
        }
        else
        {
            onCansel = false;
            canselCnt = 0;
        }

        onRun = _run.ReadValue<float>() > 0;

        // If jump is held on the ground while jumpCnt is still running, onJump keeps its previous
        // value; it is cleared only when the button is released or the character is airborne.
        if (_jump.ReadValue<float>() > 0 && isGround)
        {
            if (jumpCnt == 0)
            {
                onJump = true;
            }
        }
        else
        {
            onJump = false;
        }

    }

    void PlayerAction()
    {
        // Multipliers stack: sprint 10 × 1.5 (temaGire 1) × 1.5 (ssdCnt active) = 22.5 before the
        // band boost below.
        float spd = onRun ? sprintSpeed : normalSpeed;
        float tRan = 1.0f;  //てまりぎれのステータス増減
        if (temaGire == 1) { tRan = 1.5f; }
        spd = spd * tRan;   //てまりぎれのステータス増減

        if (ssdCnt > 0) { spd *= 1.5f; }

        // GetSSD sets ssdCnt to 300, so these cases fire the dash effect 60, 120 and 180 frames
        // after the pickup.
        switch (ssdCnt)
        {
            case 180:
            case 120:
                EffectDash();
                break;

            case 240:
                EffectDash();
                break;
        }

        if (maxCombo <= combo)
        {
            maxCombo = combo;
        }

        float s;
        float m;
        float k;

        s = sta / mSta;
        m = man / mMan;
        k = ket / mKet;

        // The slowed state holds when the ket ratio is at least 0.75, the man ratio is outside
        // [0.25, 0.75), damage is active or the sta ratio is below 0.25. It zeroes combo every
        // frame and replaces speed with bateSpeed. The damage pose takes precedence over Bate.
        if(k >= 0.75f || m < 0.25f || m >= 0.75f || dmgCnt > 0 || s < 0.25f)
        {
            faceObject.GetComponent<FaceUI>().ChangeFace(2);
            combo = 0;
            if(dmgCnt > 0)
            {
                animator.SetBool("Damage", true);
            }
            else
            {
                animator.SetBool("Bate", true);
            }
            spd = bateSpeed;

            // Messages are spaced at least 120 frames apart and scoB counts each one. Priority:
            // high ket, then high man, then low sta, otherwise message 0, which covers low man and
            // damage.
            if (mesCnt == 0)
            {
                scoB++;
                mesCnt = 120;
                if (k >= 0.75f)
                {
                    shinsain.GetComponent<Shinsain>().SpriteChange(3);
                    meswin.GetComponent<Shinsain>().SpriteChange(3);
                    shinsain.GetComponent<Shinsain>().Mes(3);
                }
                else if (m >= 0.75f)
                {
                    shinsain.GetComponent<Shinsain>().SpriteChange(2);
                    meswin.GetComponent<Shinsain>().SpriteChange(2);
                    shinsain.GetComponent<Shinsain>().Mes(2);
                }
                else if (s <= 0.25f)
                {
                    shinsain.GetComponent<Shinsain>().SpriteChange(1);
                    meswin.GetComponent<Shinsain>().SpriteChange(1);
                    shinsain.GetComponent<Shinsain>().Mes(1);
                }
                else
                {
                    shinsain.GetComponent<Shinsain>().SpriteChange(0);
                    meswin.GetComponent<Shinsain>().SpriteChange(0);
                    shinsain.GetComponent<Shinsain>().Mes(0);
                }
            }
        }
        else
        {
            animator.SetBool("Bate", false);
        }
        // Boost inside the band: dashing multiplies by 1 + m, otherwise by 1 + m/2, e.g. m = 0.5
        // turns 6 into 9 or 7.5. Damage or low sta do not block it, so bateSpeed 4 can still
        // become 5.
        if (k < 0.75f && m >= 0.25f && m < 0.75f)
        {
            if (dashCnt > 0)
            {
                m += 1.0f;
                spd *= m;
            }
            else
            {
                m = (m / 2.0f) + 1.0f;
                spd *= m;
            }
        }

        // The camera's forward vector is flattened onto the ground and normalized, so forward
        // motion at spd happens without any input; horizontal input adds sideways motion at 40% of
        // spd.
        var camForward = Vector3.Scale(Camera.main.transform.forward, new Vector3(1, 0, 1)).normalized;
        
        Vector3 forward;
        Vector3 right;

        float h;
        h = Input.GetAxis("Horizontal");
        
        if (smart)
        {
            // With smart set, steering comes from the current gamepad's left stick instead of the
            // legacy Horizontal axis.
            h = Gamepad.current.leftStick.ReadValue().x;
        }

        forward = camForward * 1.0f * spd;
        right = Camera.main.transform.right * h * spd * 0.4f;

        // On the ground the vertical velocity restarts at 0 unless a jump sets it to 8. In the air
        // the previous y is kept and loses gravity × deltaTime each frame, so the fall speeds up.
        if (characterController.isGrounded)
        {
            moveDirection = forward + right;

            if (onJump)
            {
                if (jumpCnt == 0)
                {
                    moveDirection.y = jump;
                    animator.SetBool("Run", false);    //待機中に戻す
                    animator.SetBool("Dash", false);    //待機中に戻す
                    animator.SetBool("Bate", false);    //待機中に戻す
                    animator.SetBool("Jump", true);
                    // 30 frames of jumpCnt block a second jump, and also keep the ground triggers
                    // from marking the character grounded right after takeoff.
                    jumpCnt = 30;
                }
            }
        }
        else
        {
            moveDirection = forward + right + new Vector3(0f, moveDirection.y, 0f);
            moveDirection.y -= gravity * Time.deltaTime;
        }

        // Run and dash poses only change on the ground, so the airborne pose stays until landing.
        if (dashCnt > 0 && characterController.isGrounded)
        {
            animator.SetBool("Dash", true);
            animator.SetBool("Run", false);
        }
        else if(dashCnt == 0 && characterController.isGrounded)
        {
            animator.SetBool("Run", true);
            animator.SetBool("Dash", false);
        }

        // The character faces its horizontal motion; moveDirection is per second, so Move scales
        // it by deltaTime.
        transform.LookAt(transform.position + forward + right);
        characterController.Move(moveDirection * Time.deltaTime);
    }

    void FaceChange()
    {
        float s;
        float m;
        float k;

        s = sta / mSta;
        m = man / mMan;
        k = ket / mKet;

        // Same conditions as the slowed state without the low-sta test. This runs after
        // PlayerAction, so when only sta is low it replaces the face set there with 1 or 0.
        if (k >= 0.75f || m < 0.25f || m >= 0.75f || dmgCnt > 0)
        {
            faceObject.GetComponent<FaceUI>().ChangeFace(2);
        }
        else if (dashCnt > 0)
        {
            faceObject.GetComponent<FaceUI>().ChangeFace(1);
        }
        else
        {
            faceObject.GetComponent<FaceUI>().ChangeFace(0);
        }
    }

    /// <summary>
    /// Sets isGround from the argument, but a running jumpCnt forces it false before it is passed
    /// to the animator.
    /// </summary>
    void Ground( bool i)
    {
        isGround = i;

        if(jumpCnt > 0)
        {
            isGround = false;
        }

        animator.SetBool("isGround", isGround);
    }

    void Ground02()
    {
        // Keeps isGround false during the jump window even if a ground trigger set it, then clears
        // the Jump pose once grounded.
        if (jumpCnt > 0)
        {
            isGround = false;
        }

        animator.SetBool("isGround", isGround);

        if (isGround)
        {
            animator.SetBool("Jump", false);
        }
    }

    public void GetCurry()
    {
        // All food pickups do nothing after the goal. tageB counts a pickup whose index matches
        // tageFood (curry 0, pizza 1, tonkatsu 2, ramen 3).
        if (goalCnt > 0) { return; }

        if (tageFood == 0) { tageB++; }
        foodB++;
        combo++;
        sta = sta + 400.0f;
        if (sta > mSta) { sta = mSta; }
        man = man + 300.0f;
        if (man > mMan) { man = mMan; }
        ket = ket + 600.0f;
        if (ket > mKet) { ket = mKet; }

        // While splCnt runs, man is held under the 0.75 band: floor(4000 × 0.74) = 2960, e.g. 2800
        // + 300 = 3100 becomes 2960.
        if (splCnt > 0 && (man / mMan >= 0.75f))
        {
            man = Mathf.Floor(mMan * 0.74f);
        }

        PlaySE(5);
        EffectDash();
        EffectBlue();
        // dashCnt is added to, not set, so chained pickups extend the dash.
        dashCnt += 240;
        PlaySE(6);
        systemManager.GetComponent<SystemManager>().score += 8000;
    }

    public void GetPizza()
    {
        // Same steps as GetCurry with smaller gains: +300 sta, +250 man, +450 ket, 180 dash
        // frames, 6000 score.
        if (goalCnt > 0) { return; }

        if (tageFood == 1) { tageB++; }
        foodB++;
        combo++;
        sta = sta + 300.0f;
        if (sta > mSta) { sta = mSta; }
        man = man + 250.0f;
        if (man > mMan) { man = mMan; }
        ket = ket + 450.0f;
        if (ket > mKet) { ket = mKet; }

        if (splCnt > 0 && man / mMan >= 0.75f)
        {
            man = Mathf.Floor(mMan * 0.74f);
        }

        PlaySE(5);
        EffectDash();
        EffectBlue();
        dashCnt += 180;
        PlaySE(6);
        systemManager.GetComponent<SystemManager>().score += 6000;
    }

    public void GetTonkatsu()
    {
        // Largest food gains: +600 sta, +400 man, +900 ket, 360 dash frames, 12000 score.
        if (goalCnt > 0) { return; }

        if (tageFood == 2) { tageB++; }
        foodB++;
        combo++;
        sta = sta + 600.0f;
        if (sta > mSta) { sta = mSta; }
        man = man + 400.0f;
        if (man > mMan) { man = mMan; }
        ket = ket + 900.0f;
        if (ket > mKet) { ket = mKet; }

        if (splCnt > 0 && man / mMan >= 0.75f)
        {
            man = Mathf.Floor(mMan * 0.74f);
        }

        PlaySE(5);
        EffectDash();
        EffectBlue();
        dashCnt += 360;
        PlaySE(6);
        systemManager.GetComponent<SystemManager>().score += 12000;
    }

    public void GetRamen()
    {
        // +500 sta, +350 man, +750 ket, 300 dash frames, 10000 score.
        if (goalCnt > 0) { return; }

        if (tageFood == 3) { tageB++; }
        foodB++;
        combo++;
        sta = sta + 500.0f;
        if (sta > mSta) { sta = mSta; }
        man = man + 350.0f;
        if (man > mMan) { man = mMan; }
        ket = ket + 750.0f;
        if (ket > mKet) { ket = mKet; }

        if (splCnt > 0 && man / mMan >= 0.75f)
        {
            man = Mathf.Floor(mMan * 0.74f);
        }

        PlaySE(5);
        EffectDash();
        EffectBlue();
        dashCnt += 300;
        PlaySE(6);
        systemManager.GetComponent<SystemManager>().score += 10000;
    }

    public void GetKaraage()
    {
        // Smallest gains; there is no tageFood index check here, so it never adds to tageB.
        if (goalCnt > 0) { return; }

        foodB++;
        combo++;
        sta = sta + 200.0f;
        if (sta > mSta) { sta = mSta; }
        man = man + 200.0f;
        if (man > mMan) { man = mMan; }
        ket = ket + 300.0f;
        if (ket > mKet) { ket = mKet; }

        if (splCnt > 0 && man / mMan >= 0.75f)
        {
            man = Mathf.Floor(mMan * 0.74f);
        }

        PlaySE(5);
        EffectDash();
        EffectBlue();
        dashCnt += 120;
        PlaySE(6);
        systemManager.GetComponent<SystemManager>().score += 4000;
    }

    public void GetSald()
    {
        // Lowers ket by 1000, clamped to 0. It gives no dash and no foodB, only sta and score.
        if (goalCnt > 0) { return; }

        combo++;
        sta = sta + 250.0f;
        if (sta > mSta) { sta = mSta; }
        ket = ket - 1000.0f;
        if (ket < 1.0f) { ket = 0.0f; }
        PlaySE(3);
        EffectGreen();
        systemManager.GetComponent<SystemManager>().score += 2000;
    }

    public void GetSuppli()
    {
        if (goalCnt > 0) { return; }

        combo++;
        // For 300 frames the food methods cap man at 2960.
        splCnt = 300;
        PlaySE(3);
        EffectGreen();
        systemManager.GetComponent<SystemManager>().score += 3000;
    }

    public void GetSSD()
    {
        if (goalCnt > 0) { return; }

        combo++;
        ssdCnt = 300;
        splCnt = 300;
        // Puts all gauges in the normal band: sta full, man at 2960 (ratio 0.74), ket 0. It also
        // starts 300 frames of 1.5× speed and supplement capping.
        sta = mSta;
        if (sta > mSta) { sta = mSta; }
        man = Mathf.FloorToInt(mMan * 0.74f);
        ket = 0.0f;
        PlaySE(3);
        EffectDash();
        EffectRed();
        dashCnt += 240;     //ドーピング用に240に変更
        PlaySE(8);
        systemManager.GetComponent<SystemManager>().score += 10000;
    }

    void TemaPos()
    {
        // TemaPos and ForwardPos write the shared xPos, yPos and zPos that each Effect method
        // reads right after the call.
        xPos = transform.position.x;
        yPos = transform.position.y;
        zPos = transform.position.z;
    }

    void ForwardPos()
    {
        xPos = efPos.transform.position.x;
        yPos = efPos.transform.position.y;
        zPos = efPos.transform.position.z;

    }

    void EffectStart()
    {
        TemaPos();
        Instantiate(effect[0], new Vector3(xPos, yPos, zPos), Quaternion.identity);
    }

    void EffectDash()
    {
        ForwardPos();
        Instantiate(effect[7], new Vector3(xPos, yPos, zPos), Quaternion.identity);
    }

    void EffectBlue()
    {
        Vector3 angle = transform.localEulerAngles;

        ForwardPos();
        // Spawns one unit below the forward point, tilted by −160 degrees on x from the
        // character's local rotation; the green, red and damage effects follow the same pattern.
        Instantiate(effect[4], new Vector3(xPos, yPos - 1.0f, zPos), Quaternion.Euler(angle.x - 160.0f, angle.y, angle.z));
    }

    void EffectGreen()
    {
        Vector3 angle = transform.localEulerAngles;

        ForwardPos();
        Instantiate(effect[5], new Vector3(xPos, yPos - 1.0f, zPos), Quaternion.Euler(angle.x - 160.0f, angle.y, angle.z));
    }

    void EffectRed()
    {
        Vector3 angle = transform.localEulerAngles;

        ForwardPos();
        Instantiate(effect[6], new Vector3(xPos, yPos - 1.0f, zPos), Quaternion.Euler(angle.x - 160.0f, angle.y, angle.z));
    }

    void EffectDamage()
    {
        Vector3 angle = transform.localEulerAngles;

        ForwardPos();
        Instantiate(effect[8], new Vector3(xPos, yPos - 1.0f, zPos), Quaternion.Euler(angle.x - 160.0f, angle.y, angle.z));
    }

    void OnTriggerStay(Collider other)
    {
        // Ground contact is ignored during the jump window, so a trigger still overlapping at
        // takeoff cannot mark the character grounded.
        if(jumpCnt > 0)
        {
            return;
        }

        if (other.tag == "StageGround")
        {
            isGround = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "StageGround")
        {
            isGround = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // After the goal, no hazard, switch or goal trigger fires again.
        if (goalCnt > 0) { return; }
        if (other.tag == "Iwa")
        {
            // dmgCnt counts down in DecLim; while it is above zero the slowed state and damage
            // face hold.
            dmgCnt = 49;        //49＋１フレーム幅で７０まで入る
            EffectDamage();
            PlaySE(10);
        }

        if (other.tag == "ItemSwitch01")
        {
            systemManager.GetComponent<SystemManager>().Item1st();
        }

        if (other.tag == "ItemSwitch02")
        {
            systemManager.GetComponent<SystemManager>().Item2nd();
        }

        if (other.tag == "ItemSwitch03")
        {
            systemManager.GetComponent<SystemManager>().Item3rd();
        }

        if (other.tag == "ItemSwitch04")
        {
            systemManager.GetComponent<SystemManager>().Item4th();
        }

        if (other.tag == "Goal")
        {
            // Update sees goalCnt 1 on the next frame and starts the win sequence.
            goalCnt = 1;
            systemManager.GetComponent<SystemManager>().GoalDirection();
        }

        if (other.tag == "Point2500")
        {
            systemManager.GetComponent<SystemManager>().Nakayama2500();
        }
    }

    private void OnGUI()
    {
    }

    void PlaySE(int i)
    {
        // SoundManager is looked up on every call.
        seManager.GetComponent<SoundManager>().PlaySE(i);
    }

    //フェイスシェイプを変更するメソッド
    void BlendShapeKey()
    {
        // Weights are reset first so no weight from the previous face carries over; face 0 is the
        // reset state. faceNo changes only in Update (countdown, start, goal), and FaceChange
        // affects the UI image only.
        ResetShape();

        switch (faceNo)
        {
            case 0:     //通常顔
                break;
            case 1:     //集中顔
                smrHead.SetBlendShapeWeight(0, 0);
                smrHead.SetBlendShapeWeight(2, 100);
                break;
            case 2:     //バテ顔
                smrEye.SetBlendShapeWeight(1, 100);   //目のシェイプキー
                smrHead.SetBlendShapeWeight(0, 0);
                smrHead.SetBlendShapeWeight(2, 30);
                smrHead.SetBlendShapeWeight(3, 72);
                smrHead.SetBlendShapeWeight(4, 20);
                smrMayu.SetBlendShapeWeight(2, 80);
                break;
        }
    }
    /// <summary>
    /// Base pose: head weight 0 and eye weight 5 set to 100, every other listed weight set to 0.
    /// </summary>
    void ResetShape()
    {
        //通常顔
        smrHead.SetBlendShapeWeight(6, 0);
        smrHead.SetBlendShapeWeight(7, 0);
        smrHead.SetBlendShapeWeight(0, 100);

        //head.uwa
        smrHead.SetBlendShapeWeight(1, 0);
        smrHead.SetBlendShapeWeight(2, 0);
        smrHead.SetBlendShapeWeight(3, 0);
        smrHead.SetBlendShapeWeight(4, 0);
        smrHead.SetBlendShapeWeight(5, 0);
        //head.mayuge
        smrMayu.SetBlendShapeWeight(0, 0);
        smrMayu.SetBlendShapeWeight(1, 0);
        smrMayu.SetBlendShapeWeight(2, 0);
        //head.mabuta
        smrMabu.SetBlendShapeWeight(0, 0);
        smrMabu.SetBlendShapeWeight(1, 0);
        //eye
        smrEye.SetBlendShapeWeight(0, 0);
        smrEye.SetBlendShapeWeight(1, 0);
        smrEye.SetBlendShapeWeight(2, 0);
        smrEye.SetBlendShapeWeight(3, 0);
        smrEye.SetBlendShapeWeight(4, 0);
        smrEye.SetBlendShapeWeight(5, 100);
    }



}
