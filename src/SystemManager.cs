/*
 * Runs one race scene frame by frame. Start pulls saved progress from the SaveLoad component and
 * sets up stage-specific objects. Update then drives a countdown, a frame-counted timer and score,
 * and HUD gauges mirrored from the Temari player. After the goal it runs a 240-frame result tally,
 * followed by the next-stage or tweet flow. Most of the flow is kept in frame counters (readyCnt,
 * glCnt, scCnt, twCnt, loadCnt) that DecLim and the handlers step each frame, so each step fires
 * on an exact counter value. Course triggers call the public Item methods, GoalDirection and
 * Nakayama2500 to switch course objects on and off.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
public class SystemManager : MonoBehaviour
{
  /// <summary>
  /// canAct and canCnt drive the F1 canvas toggle in CanvasActive, where canCnt is a 15-frame
  /// lockout so a held key does not flip the canvas every frame.
  /// </summary>
  public Canvas canvas; public bool canAct; public int canCnt;
  GameObject saveManager;
  public int stage, maxCombo, hiScore;
  public Image fade;//フェード用イメージ
  public GameObject smartBtn; public bool smart;//除去手術用ボタン
  public GameObject Result;//リザルト出力用オブジェクト
  public TextMeshProUGUI scoreBonus, totalScore;
  public GameObject comboObj;//コンボ表示オブジェクト
  public TextMeshProUGUI comboNum; public int combo, maxConbo, lastCombo;
  GameObject player, bgmManager, seManager, mob01, mob02;
  public GameObject opMes01, opMes02, opMes03, glMes;
  public GameObject cam01, cam02, cam03, cam04, cam05;
  public Slider staSlider, manSlider, ketSlider; public int splCnt;
  public GameObject bstGauge; public Slider bstSlider; public Image bstWaku, bstKasan;
  string filePath = "save/savedata.es3";
  public float sta, man, ket, mSta, mMan, mKet;
  public int readyCnt, ketCnt, glCnt;
  public Image ketImage;
  public Sprite ket01, ket02;

  public GameObject itemZero, item1st, item2nd, swPoint1, swPoint2, swPoint3, swPoint4, goalObj;

  public GameObject nextBtn01, nextBtn02;//ゴール通過後、次のステージに行くためのボタン
  public int score;
  public float time, tMinutes, tSecond, tSecond2;
  public int scoreCnt;
  public TextMeshProUGUI scoreTxt;
  public TextMeshProUGUI timeTxt;
  public TextMeshProUGUI mes;
  public bool next;

  //ゴール通過直後のプロセス処理用

  public int foodB, timeB, tageB, comboB, scoB, totalB, totalScoreB;
  public Image tageImg;
  public int tageFood;
  /// <summary>
  /// The underscored copies are the on-screen values that MathScore counts up toward the matching
  /// bonus fields during the result tally.
  /// </summary>
  public int _foodB, _timeB, _tageB, _comboB, _scoB, _totalB, _totalScoreB;
  public TextMeshProUGUI bonusNum01, bonusNum02, bonusNum03, bonusNum04, bonusNum05, bonusNum06, bonusNum07;
  public int scCnt;

  public bool onEnter, onCansel, onRun, onJump;
  public int loadCnt;
  public int temaGire;
  public GameObject buchigire;
  private float bstAlp;
  private int bstCnt;
  public GameObject nakayama2500switch, sakuNakayama2500on, sakuNakayama2500off;
  public GameObject nakayamaTrack01, nakayamaTrack02;
  public GameObject obstacles;
  public int mode;//0がスタンダードコースでも、1ならば荒れ地コース

  //ここからランキング処理
  public GameObject rankObj, rankGrade;
  /// <summary>
  /// Result grade from 0 to 10, set from totalScoreB in MathScore and passed to RankScript at tally
  /// frame 240.
  /// </summary>
  public int rank;

  //ここからツイート処理
  public GameObject postSystem, tweetSelect, selectCursor;
  public int twCnt;
  public bool tweetEnd;
  public int quality;//描画設定用
  void Awake()
  {
    Application.targetFrameRate = 60; //60が上限値
  }
  void Start()
  {

    Cursor.visible = false;

    // Every lookup below goes by scene object name, so a renamed or missing object makes the
    // GetComponent call on that line throw.
    saveManager = GameObject.Find("SaveManager");
    player = GameObject.Find("Temari");
    bgmManager = GameObject.Find("BgmManager");
    seManager = GameObject.Find("SEManager");
    staSlider = GameObject.Find("StaminaSlider").GetComponent<Slider>();
    manSlider = GameObject.Find("ManpukuSlider").GetComponent<Slider>();
    ketSlider = GameObject.Find("KettouchiSlider").GetComponent<Slider>();
    bstGauge = GameObject.Find("BoostGauge");
    bstSlider = GameObject.Find("BoostSlider").GetComponent<Slider>();
    bstWaku = GameObject.Find("BoostWaku").GetComponent<Image>();
    bstKasan = GameObject.Find("BoostKasan").GetComponent<Image>();

    scoreTxt = GameObject.Find("ScoreNum").GetComponent<TextMeshProUGUI>();
    timeTxt = GameObject.Find("LapNum").GetComponent<TextMeshProUGUI>();
    mes = GameObject.Find("ShinsaTxt").GetComponent<TextMeshProUGUI>();
    mob01 = GameObject.Find("Mob01");
    mob02 = GameObject.Find("Mob02");

    PlayBgm(1);
    // This is a 198-frame countdown that DecLim lowers once per frame. CameraActivity keys the
    // Ready, sound and Go steps off 198, 138 and 120, and the timer starts when it reaches 0.
    readyCnt = 198;
    cam01.SetActive(false);
    cam02.SetActive(true);

    bstGauge.SetActive(false);

    score = 0; time = 0;
    // With time and score both zero this shows 0'0 and 0, before any saved score is loaded.
    TimeAndScoreReset();

    item1st = GameObject.Find("Item1stHelf");
    item2nd = GameObject.Find("Item2ndHelf");
    swPoint1 = GameObject.Find("1stPoint"); swPoint2 = GameObject.Find("2ndPoint"); swPoint3 = GameObject.Find("3rdPoint");
    item2nd.SetActive(false);
    swPoint3.SetActive(false);
    goalObj = GameObject.Find("GoalObject");
    goalObj.SetActive(false);

    tageImg = GameObject.Find("TageImage").GetComponent<Image>();
    bonusNum01 = GameObject.Find("ResultNum01").GetComponent<TextMeshProUGUI>();
    bonusNum02 = GameObject.Find("ResultNum02").GetComponent<TextMeshProUGUI>();
    bonusNum03 = GameObject.Find("ResultNum03").GetComponent<TextMeshProUGUI>();
    bonusNum04 = GameObject.Find("ResultNum04").GetComponent<TextMeshProUGUI>();
    bonusNum05 = GameObject.Find("ResultNum05").GetComponent<TextMeshProUGUI>();
    bonusNum06 = GameObject.Find("ResultNum06").GetComponent<TextMeshProUGUI>();
    bonusNum07 = GameObject.Find("ResultNum07").GetComponent<TextMeshProUGUI>();

    Result.SetActive(false);
    goalObj.SetActive(false);

    // DataLoad must run before DataGet, and DataGet must run before anything below that reads
    // stage, smart or temaGire.
    saveManager.GetComponent<SaveLoad>().DataLoad();
    DataGet();

    mode = saveManager.GetComponent<SaveLoad>().mode;//初期値は0なので、普通のコースになる

    // smart is copied onto the player only after DataGet has set it from the save.
    player.GetComponent<Temari>().smart = smart;
    //小次郎先生の手術有り無しを切り替えるためのスクリプト
    smartBtn = GameObject.Find("BtnObj");

    if (smart == false)
    {
      smartBtn.SetActive(false);
    }
    nextBtn01.SetActive(false);
    nextBtn02.SetActive(false);
    if (smart) { mob02.SetActive(false); }

    // itemZero is looked up only on stages 2 and 3, which are the only stages where Item1st
    // touches it.
    if (stage == 2)
    {
      itemZero = GameObject.Find("ItemZeroHelf");
    }
    if (stage == 3)
    {
      itemZero = GameObject.Find("ItemZeroHelf");
    }
    // Sets the target item count per stage; a stage outside 1 to 3 leaves tageFood at its previous
    // value.
    switch (stage)
    {
      case 1:
        tageFood = 0;
        break;
      case 2:
        tageFood = 3;
        break;
      case 3:
        tageFood = 2;
        break;
    }
    tageImg.GetComponent<TagetItem>().targetNum = tageFood;

    scoreTxt.text = Regex.Unescape(score.ToString());

    if (temaGire == 0)
    {
      buchigire.SetActive(false);
    }
    else
    {
      buchigire.SetActive(true);
    }

    obstacles = GameObject.Find("Obstacles");

    // Mode 0 hides the obstacle group; any other mode leaves it as the scene has it.
    if (mode == 0)
    {
      obstacles.SetActive(false);
    }

    //中山グランドハンデ戦2500mのデバック用ワード
    Nakayama2500_startUp();
    quality = saveManager.GetComponent<SaveLoad>().quality;
    // Quality 0 hides both mob groups, 1 hides only Mob02 and 2 leaves both; any other value
    // changes nothing.
    switch (quality)
    {
      case 0://低
        mob01.SetActive(false); mob02.SetActive(false);
        break;
      case 1://中
        mob02.SetActive(false);
        break;
      case 2://高
        //特になし、MinoのままでOK
        break;
    }
  }
  /// <summary>
  /// Copies saved values into this component. Stage 1 keeps the score at zero so a run starts
  /// fresh, while later stages carry over the saved score.
  /// </summary>
  void DataGet()
  {
    SaveLoad save = saveManager.GetComponent<SaveLoad>();
    hiScore = save.hiScore;
    stage = save.stage;
    if (stage != 1)
    {
      score = save.score;
    }
    smart = save.smart;
    temaGire = save.temaGire;
  }
  //-------------------------------------------------------------------------------------------------------------
  void Update()
  {
    Loading();//TimeAndScoreの前に読み込む関数を置いて、何かに使える。
    // Once a scene change has begun, every other step is frozen for the remaining fade frames.
    if (loadCnt > 0) { return; }
    GetTemaVar();
    StatusUI();
    CameraActivity();
    TimeAndScore();//時間とスコアの部分
    ViewCombo();
    GoalProcess();//TimeとScoreの最後の処理

    // DecLim runs after the handlers, so CameraActivity, TimeAndScore and GoalProcess each see
    // every counter value for one full frame before it moves.
    DecLim();
    // hiScore follows score live, so it already includes this run when SendSaveData stores it.
    if (score > hiScore)
    {
      hiScore = score;
    }
  }

  /// <summary>
  /// Toggles the canvas on F1. GetKey is true on every held frame, so canCnt blocks a second flip
  /// for 15 frames; when canAct is true the canvas is enabled and canAct flips to false.
  /// </summary>
  void CanvasActive()
  {
    if (canAct && canCnt == 0 && Input.GetKey(KeyCode.F1))
    {
      canvas.enabled = true; canCnt = 15; canAct = false;
    }
    else if (!canAct && canCnt == 0 && Input.GetKey(KeyCode.F1))
    {
      canvas.enabled = false; canCnt = 15; canAct = true;
    }
    if (canCnt > 0) { canCnt--; }
  }
  void SendSaveData()
  {//ここで、現在のデータを格納してゲーム終了のデータ所得の準備をする。

    // maxCombo is read from the player here rather than from this class's own combo fields.
    maxCombo = player.GetComponent<Temari>().maxCombo;
    SaveLoad save = saveManager.GetComponent<SaveLoad>();
    // Loading has already advanced stage by this point, so the saved stage is the one about to
    // load.
    save.DetaGet(score, hiScore, stage, maxCombo);
    save.DataSave();
  }
  /// <summary>
  /// Scene transition driven by loadCnt. Setting it to 1 shows the fade and plays sound 0, then it
  /// climbs by one per frame. At 60 the stage is advanced and the matching scene is loaded. After
  /// stage 3 it goes to Title with stage reset to 1, and any stage other than 1 to 3 restarts at
  /// Stage01.
  /// </summary>
  void Loading()
  {
    //画像を徐々に暗くする演出
    if (loadCnt == 0) { return; }
    if (loadCnt == 1)
    {
      fade.gameObject.SetActive(true);
      PlaySE(0);
    }
    if (loadCnt == 60)
    {
      stage += 1;
      switch (stage)
      {
        case 2:
          SendSaveData();
          SceneManager.LoadScene("Stage02");
          break;
        case 3:
          SendSaveData();
          SceneManager.LoadScene("Stage03");
          break;
        case 4:
          stage = 1;
          SendSaveData();
          SceneManager.LoadScene("Title");
          break;
        default:
          stage = 1;
          SendSaveData();
          SceneManager.LoadScene("Stage01");
          break;

      }
    }
    if (loadCnt > 0) { loadCnt++; }
  }
  /// <summary>
  /// readyCnt, scoreCnt and scCnt count down and stop at zero, while glCnt counts up once
  /// GoalDirection starts it and is never reset here.
  /// </summary>
  void DecLim()
  {
    if (readyCnt > 0) { readyCnt--; }//ゲーム開始からのカウント

    if (scoreCnt > 0) { scoreCnt--; }//スコア増加のためのカウント

    if (glCnt > 0) { glCnt += 1; }//ゴール通過からのカウント

    if (scCnt > 0) { scCnt--; }//リザルト表示の効果音処理用
  }
  /// <summary>
  /// Post-goal timeline keyed on glCnt. Frame 1 switches off checkpoints, items and the race
  /// camera, and frames 1 to 240 run the tally with a tick sound every 5 frames. Frame 241 shows
  /// the next button that matches smart. From then on, input or timers set next, which starts
  /// Loading.
  /// </summary>
  void GoalProcess()
  {//TimeAndScoreの続きの処理
   //リザルト表示

    //フラグ。ゴール通過後に発動する
    if (glCnt == 0) { return; }
    if (glCnt == 1)
    {
      swPoint1.SetActive(false); swPoint2.SetActive(false); swPoint3.SetActive(false);//ポイント通過用のスイッチを切る
      cam01.SetActive(false);
      cam04.SetActive(true);
      item1st.SetActive(false); item2nd.SetActive(false);
    }
    if (glCnt <= 240)
    {
      MathScore();
      if (scCnt == 0)
      {
        scCnt = 5;
        PlaySE(9);
      }
    }
    if (glCnt == 241)
    {
      if (smart == false)
      {
        nextBtn01.SetActive(true);
      }
      else
      {
        nextBtn02.SetActive(true);
      }
    }
    if (glCnt >= 241)
    {//次のシーンにいくためのボタンを押したら、次のシーンに行く。
      Temari player_sc = player.GetComponent<Temari>();
      onEnter = player_sc.onEnter;
      onCansel = player_sc.onCansel;
      // On stages 1 and 2 Enter goes straight to the next scene; on stage 3 it opens the tweet
      // flow instead.
      if (onEnter == true && stage <= 2)
      {
        next = true;
      }
      else if (onEnter == true && stage == 3)
      {//ステージ３の時だけツイート処理をさせる。
        twCnt = 1;
      }
      if (twCnt > 0)
      {
        TweetSesson();
      }
      //SMARTで小次郎医師の手術を乗り越えた場合は、ツイートボタンは不要
      if (smart == true && glCnt == 360)
      {
        next = true;
      }
      if (next == true) { loadCnt = 1; }
    }
  }
  /// <summary>
  /// Jumps the tweet flow straight to its posting step, skipping the selection screen.
  /// </summary>
  public void TwCnt3()
  {
    twCnt = 3;
  }
  /// <summary>
  /// Step 1 shows the selection and waits for the cursor's tweet flag, step 2 hides it, and step 3
  /// posts once. From 4 on, the counter only climbs while tweetEnd is true, and at 60 next is set.
  /// </summary>
  void TweetSesson()
  {
    switch (twCnt)
    {
      case 1://ボタンを非表示にして、ツイートに関する情報を表示させるルーチン入り
        nextBtn01.SetActive(false);
        tweetSelect.SetActive(true); Mongon();
        if (selectCursor.GetComponent<TweetCousor>().tweet == true) { twCnt++; }
        break;
      case 2://表示を消す
        tweetSelect.SetActive(false);
        twCnt++;
        break;
      case 3://ツイート処理として１フレーム入る
        Tweet();
        twCnt++;
        break;
    }
    if (tweetEnd == false) { return; }
    if (twCnt == 60) { next = true; }
    if (twCnt >= 4) { twCnt += 1; }
  }
  void Tweet()
  {
    postSystem.GetComponent<ShareExample>().Tweet();
  }
  /// <summary>
  /// Fills the share text fragments from temaGire and mode before posting; any temaGire other than
  /// 1 gives an empty fragment.
  /// </summary>
  void Mongon()
  {
    ShareExample share = postSystem.GetComponent<ShareExample>();
    if (temaGire == 1)
    {
      share.temagire = "ブチギレモードで";
    }
    else
    {
      share.temagire = "";
    }
    if (mode == 1)
    {
      share.mode = "アルティメットコースを";
    }
    else
    {
      share.mode = "ノーマルコースを";
    }
  }
  /// <summary>
  /// Runs each frame for glCnt 1 to 240. Frame 1 computes every bonus and the rank. Later frames
  /// add a thirtieth of each bonus (a sixtieth for the final total) to the shown values. The last
  /// frame of each window snaps the shown value to the exact one, because integer division leaves a
  /// remainder.
  /// </summary>
  void MathScore()
  {
    // temaGire 1 and any mode other than 0 each scale every bonus by 1.5.
    float temaGireMag = 1;
    if (temaGire == 1)
    {
      temaGireMag = 1.5f;
    }
    Temari player_sc = player.GetComponent<Temari>();
    if (glCnt == 1)
    {//保存したものを得点表示用に格納する。glcnt == 1 一度だけ入る処理。
      float modeSelect;
      if (mode == 0)
      {
        modeSelect = 1;
      }
      else
      {
        modeSelect = 1.5f;
      }
      foodB = Mathf.FloorToInt(player_sc.foodB * 1000 * temaGireMag * modeSelect);
      // The multipliers scale the elapsed frames, not the result. For 3600 frames at 1.0, (10800 -
      // 3600) * 20 = 144000, while at 1.5 it gives (10800 - 5400) * 20 = 108000. More than 10800
      // scaled frames makes the bonus negative.
      timeB = Mathf.FloorToInt(10800 - Mathf.FloorToInt(time) * temaGireMag * modeSelect) * 20;
      tageB = Mathf.FloorToInt(player_sc.tageB * 10000 * temaGireMag * modeSelect);
      comboB = Mathf.FloorToInt(player_sc.maxCombo * 1000 * temaGireMag * modeSelect);
      // The multiplier is negative, so this bonus is a deduction.
      scoB = Mathf.FloorToInt(player_sc.scoB * -10000 * temaGireMag * modeSelect);
      totalB = foodB + timeB + tageB + comboB + scoB;
      totalScoreB = score + totalB;
      //最終結果により変化するものをゴール通過直後に入れる
      int totalrank = totalScoreB;
      // Each threshold overrides the one before, so the highest one reached wins; 1300000 passes
      // 1200000 but not 1600000 and gives rank 3.
      rank = 0;
      if (totalrank >= 400000) { rank = 1; }
      if (totalrank >= 800000) { rank = 2; }
      if (totalrank >= 1200000) { rank = 3; }
      if (totalrank >= 1600000) { rank = 4; }
      if (totalrank >= 2000000) { rank = 5; }
      if (totalrank >= 2500000) { rank = 6; }
      if (totalrank >= 3000000) { rank = 7; }
      if (totalrank >= 3500000) { rank = 8; }
      if (totalrank >= 4000000) { rank = 9; }
      if (totalrank >= 4500000) { rank = 10; }
      Result.SetActive(true);
    }
    // These are int divisions done before FloorToInt, so a foodB of 1000 adds 33 per frame and
    // reaches 990 by frame 30, before the snap to 1000.
    int foodC = Mathf.FloorToInt(foodB / 30);
    int timeC = Mathf.FloorToInt(timeB / 30);
    int tageC = Mathf.FloorToInt(tageB / 30);
    int comboC = Mathf.FloorToInt(comboB / 30);
    int scoC = Mathf.FloorToInt(scoB / 30);
    int totalC = Mathf.FloorToInt(totalB / 30);
    // The final line counts over 60 frames, from 181 to 240, so it uses a sixtieth.
    int scoreC = Mathf.FloorToInt((totalB + score) / 60);
    if (glCnt >= 1 && glCnt <= 30) { _foodB += foodC; }
    if (glCnt >= 31 && glCnt <= 60) { _timeB += timeC; }
    if (glCnt >= 61 && glCnt <= 90) { _tageB += tageC; }
    if (glCnt >= 91 && glCnt <= 120) { _comboB += comboC; }
    if (glCnt >= 121 && glCnt <= 150) { _scoB += scoC; }
    if (glCnt >= 151 && glCnt <= 180) { _totalB += totalC; }
    if (glCnt >= 181 && glCnt <= 240) { _totalScoreB += scoreC; }
    //実際のボナス合計点＋テーマわれゲームモードによる補正　を反映した点数をスコアに追加する
    switch (glCnt)
    {
      case 30:
        _foodB = foodB;
        break;
      case 60:
        _timeB = timeB;
        break;
      case 90:
        _tageB = tageB;
        break;
      case 120:
        _comboB = comboB;
        break;
      case 150:
        _scoB = scoB;
        break;
      case 180:
        _totalB = totalB;
        break;
      case 239://ランクがでカウントダウン完了
        rankObj.SetActive(true);
        break;
      case 240:
        _totalScoreB = totalScoreB;
        // The bonus reaches score only here, so hiScore in Update and the saved score include it
        // from frame 240 on.
        score = totalScoreB;
        scoreTxt.text = Regex.Unescape(score.ToString());
        rankGrade.GetComponent<RankScript>().Ranking(rank);
        break;
    }
    //数字をTMPROに反映する。
    bonusNum01.text = Regex.Unescape(_foodB.ToString());
    bonusNum02.text = Regex.Unescape(_timeB.ToString());
    bonusNum03.text = Regex.Unescape(_tageB.ToString());
    bonusNum04.text = Regex.Unescape(_comboB.ToString());
    bonusNum05.text = Regex.Unescape(_scoB.ToString());
    bonusNum06.text = Regex.Unescape(_totalB.ToString());
    bonusNum07.text = Regex.Unescape(_totalScoreB.ToString());
  }
  /// <summary>
  /// Shows the counter only from 2 upward; any change in combo restarts the BigText size animation
  /// by setting its cnt to 0.15.
  /// </summary>
  void ViewCombo()
  {
    if (combo > 1)
    {//二連以上になると表示する。
      if (lastCombo != combo)
      {//コンボが変化したとき、かつ表示されているときに数字の大きさをアニメーションさせる
        lastCombo = combo;
        comboNum.GetComponent<BigText>().cnt = 0.15f;
      }
      comboObj.SetActive(true); comboNum.text = Regex.Unescape(combo.ToString());
    }
    else
    {
      comboObj.SetActive(false);
    }
  }

  /// <summary>
  /// Stops after the goal and waits until readyCnt reaches zero. From then on, each frame adds one
  /// to time and every sixth frame adds 10 to score, which is 100 a second at 60 fps.
  /// </summary>
  void TimeAndScore()
  {//時間とスコアを扱う関数
    if (glCnt > 0) { return; }

    if (readyCnt == 0)
    {
      if (scoreCnt == 0) { scoreCnt = 6; score += 10; }//スコア加算

      time += 1;
      // time is in frames, so at 60 fps this first field goes up once per second. With time 90:
      // tMinutes is 1, the fraction 0.5 formats as "0.50", cut to "0.5", and its last character gives "1'5".
      tMinutes = Mathf.Floor(time / 60);//時間を表示(分）
      string num1 = tMinutes.ToString();//数字を文字列に変換する。

      float tMinu = time / 60;//下の3行は秒をタイマー表示
      tMinu = tMinu - Mathf.Floor(tMinu);
      string tMinu1 = tMinu.ToString("f2").Remove(3);
      string num2 = tMinu1.Substring(tMinu1.Length - 1);

      timeTxt.text = Regex.Unescape(num1 + "'" + num2);//Escapeは解除する
      scoreTxt.text = Regex.Unescape(score.ToString());//スコアを表示する。
    }
  }
  /// <summary>
  /// Uses the same formatting as TimeAndScore but does not advance time or score; it is called once
  /// from Start.
  /// </summary>
  void TimeAndScoreReset()
  {//時間のみを返すよう変更。
    tMinutes = Mathf.Floor(time / 60);//時間を表示(分）
    string num1 = tMinutes.ToString();//数字を文字列に変換する。

    float tMinu = time / 60;//下の3行は秒をタイマー表示
    tMinu = tMinu - Mathf.Floor(tMinu);
    string tMinu1 = tMinu.ToString("f2").Remove(3);
    string num2 = tMinu1.Substring(tMinu1.Length - 1);

    timeTxt.text = Regex.Unescape(num1 + "'" + num2);//Escapeは解除する
    scoreTxt.text = Regex.Unescape(score.ToString());//スコアを表示する。
  }
  void CameraActivity()
  {
    if (readyCnt == 198)
    {//MinBeginning
      opMes01.SetActive(true);//Ready
      cam02.SetActive(true); cam03.SetActive(false);
    }
    if (readyCnt == 138)
    {//「Ready」の表示から60フレーム後にPlaySEを実行
      PlaySE(7);
    }

    if (readyCnt == 120)
    {
      opMes02.SetActive(true);//Go
      cam02.SetActive(false);
      // On stage 2 the Go step switches to cam05, which Nakayama2500 later swaps for cam01.
      if (stage == 2)
      {
        cam05.SetActive(true);
      }
      else
      {
        cam01.SetActive(true);
      }
    }
    if (readyCnt == 1) { opMes03.SetActive(true); }
  }
  /// <summary>
  /// Copies the player's gauge values each frame so StatusUI can display them.
  /// </summary>
  void GetTemaVar()
  {
    Temari tema = player.GetComponent<Temari>();
    sta = tema.sta;
    man = tema.man;
    ket = tema.ket;
    mSta = tema.mSta;
    mMan = tema.mMan;
    mKet = tema.mKet;
    splCnt = tema.splCnt;
  }
  void StatusUI()
  {
    staSlider.maxValue = mSta;
    staSlider.value = sta;
    manSlider.maxValue = mMan;
    manSlider.value = man;
    ketSlider.maxValue = mKet;
    ketSlider.value = ket;
    // The boost slider range is fixed at 300, whatever the player's values are.
    bstSlider.maxValue = 300f;
    bstSlider.value = splCnt;
    if (splCnt > 0)
    {
      bstGauge.SetActive(true);
      BoostKasan();
    }
    else
    {
      bstGauge.SetActive(false);
    }
  }
  /// <summary>
  /// bstCnt cycles from 20 down to 1 and refills on reaching zero. The overlay shows for values of
  /// 9 and under, so in each 20-frame cycle it is off for 11 frames and on for 9 while the gauge is
  /// visible.
  /// </summary>
  void BoostKasan()
  {
    if (bstCnt <= 9)
    {
      bstKasan.enabled = true;
    }
    else
    {
      bstKasan.enabled = false;
    }

    if (bstCnt > 0) { bstCnt--; }
    if (bstCnt == 0) { bstCnt = 20; }

  }
  void PlayBgm(int i)
  {
    bgmManager.GetComponent<BgmManager>().PlayBGM(i);
  }
  void PlaySE(int i)
  {
    seManager.GetComponent<SoundManager>().PlaySE(i);
  }
  //ここからはアイテムを取るときの処理
  public void Item1st()
  {
    // Reveals the second half of the items. On stage 2 it also swaps the fence objects that
    // Nakayama2500_startUp looked up.
    item2nd.SetActive(true);
    if (stage == 2)
    {
      itemZero.SetActive(false);
      sakuNakayama2500off.SetActive(false); sakuNakayama2500on.SetActive(true);
    }
    if (stage == 3) { itemZero.SetActive(false); }
  }
  public void Item2nd()
  {
    swPoint3.SetActive(true);
    swPoint1.SetActive(false);
  }
  /// <summary>
  /// Opens the goal. Stage 3 keeps the second-half items and checkpoint 3 active, while other
  /// stages hide the items.
  /// </summary>
  public void Item3rd()
  {
    if (stage == 3)
    {
      item2nd.SetActive(true);
      goalObj.SetActive(true);
      swPoint3.SetActive(true);
    }
    else
    {
      item2nd.SetActive(false);
      goalObj.SetActive(true);
    }
  }
  public void Item4th()
  {
    swPoint4.SetActive(false);
    item1st.SetActive(false);
  }
  /// <summary>
  /// Sets glCnt to 1, which DecLim then advances each frame and which stops TimeAndScore.
  /// </summary>
  public void GoalDirection()
  {//GOALの演出
    glMes.SetActive(true); glCnt = 1;
  }
  /// <summary>
  /// Runs on stage 2 only. It finds the track and fence objects by name and hides the winning-run
  /// track and the on fence until Nakayama2500 and Item1st show them.
  /// </summary>
  void Nakayama2500_startUp()
  {
    //ここから中山グランドハンデ戦2500m用のプログラム
    if (stage != 2) { return; }

    nakayama2500switch = GameObject.Find("nakayama2500switch");
    sakuNakayama2500off = GameObject.Find("saku1stFadesOff");
    sakuNakayama2500on = GameObject.Find("saku1stFadesOn");
    nakayamaTrack01 = GameObject.Find("DollyTrack2500");
    nakayamaTrack02 = GameObject.Find("WinningRun");
    nakayamaTrack02.SetActive(false);
    sakuNakayama2500on.SetActive(false);
  }
  /// <summary>
  /// Swaps from the first dolly track to the winning-run track and from cam05 back to cam01, and
  /// hides the trigger switch. It relies on Nakayama2500_startUp having found these objects on
  /// stage 2.
  /// </summary>
  public void Nakayama2500()
  {
    nakayamaTrack01.SetActive(false);
    nakayamaTrack02.SetActive(true);
    nakayama2500switch.SetActive(false);
    cam05.SetActive(false);
    cam01.SetActive(true);
  }

}
