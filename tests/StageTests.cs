/*
 * Plays the stages through scripted input and checks what a player would see: the countdown,
 * running and steering, each food's effect, combos and judges, switches, the goal tally, the final
 * post, and the smart and Buchigire modes. Each test starts either from the title through
 * StartCourse or from an edited save through LoadStage. It then uses Race, or equal waits, to get
 * through the countdown before acting.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play
{
    [Fact]
    public void RaceStartsWithReadyTheSoundGoTheCameraSwitchAndTheStartDash()
    {
        StartCourse();
        // These waits add up to 1 + 60 + 18 + 119 = 198 frames, the same as Race, so the last
        // checks fall where Race would end.
        Run("wait 1");
        Assert.True(Shown("Ready"));
        Assert.Contains("sound: audioClip01 (loop)", Printed());
        Run("wait 60");
        Assert.EndsWith("sound: SE07\n", Printed());
        Run("wait 18");
        Assert.True(Shown("Go") && Shown("Cam01"));
        Assert.Equal(100f, Obj("head").GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(2));
        Assert.False(Shown("Cam02"));
        Assert.True(Shown("FirstTarget"));
        Run("wait 119");
        Assert.False(Shown("FirstTarget"));
        Assert.True(Shown("Start"));
        Assert.Contains("sound: SE06", Printed());
        Assert.Equal(119, Temari.dashCnt);
        Assert.Equal(0f, Obj("head").GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(2));
    }

    [Fact]
    public void RunnerRunsAlongTheCameraSteersJumpsSprintsAndTheHudCounts()
    {
        StartCourse();
        Race();
        Run("wait 60");
        Assert.Equal(("100", "1'0"), (Text("ScoreNum"), Text("LapNum")));
        Assert.True(Get<Slider>("StaminaSlider").value < 4000 && Get<Slider>("ManpukuSlider").value < 2000);
        Run("wait 70");
        float z = Runner.z;
        Run("wait 30");
        // walk is the distance covered in 30 frames at the plain pace; the same 30 frames with run
        // held must cover 1.6 to 1.7 times as much.
        float walk = Runner.z - z;
        z = Runner.z;
        Run("press run 30");
        Assert.InRange((Runner.z - z) / walk, 1.6f, 1.7f);
        Assert.Equal(0f, Runner.x);
        Run("press right 10");
        Assert.True(Runner.x > 0);
        Run("press jump", "wait 10");
        Assert.True(Runner.y > 1);
    }

    [Fact]
    public void EachFoodChangesTheStatsComboDashAndScoreAndComesBackAfter120Frames()
    {
        StartCourse();
        Race();
        // Each row gives the expected change in stamina, fullness, sugar, dash frames and score
        // for one food. The stats are reset to 2000, 1000, 2000 and 0 before every touch.
        var foods = new (string name, float sta, float man, float ket, int dash, int score)[]
        {
            ("Curry", 400, 300, 600, 240, 8000), ("Pizza", 300, 250, 450, 180, 6000), ("Tonkatsu", 600, 400, 900, 360, 12000),
            ("Karaage", 200, 200, 300, 120, 4000), ("Ramen", 500, 350, 750, 300, 10000), ("Salad", 250, 0, -1000, 0, 2000),
            ("Suppli", 0, 0, 0, 0, 3000), ("SSD", 2000, 1960, -2000, 240, 10000),
        };
        foreach (var f in foods)
        {
            Temari.sta = 2000; Temari.man = 1000; Temari.ket = 2000; Temari.dashCnt = 0;
            int score = Manager.score;
            Run("touch " + f.name, "wait 1");
            // The ranges allow for the frame that passes after each touch. The stats may have
            // dropped a few points, the dash count by one frame (it stays at 0 when the food gives
            // none), and the score may have risen by up to 10.
            Assert.InRange(Temari.sta - 2000 - f.sta, -5, 0);
            Assert.InRange(Temari.man - 1000 - f.man, -2, 0);
            Assert.InRange(Temari.ket - 2000 - f.ket, -2, 0);
            Assert.Equal(Math.Max(f.dash - 1, 0), Temari.dashCnt);
            Assert.InRange(Manager.score - score - f.score, 0, 10);
        }
        Assert.Equal((8, 1), (Temari.combo, Temari.tageB));
        Assert.Equal(300 - 1, Temari.splCnt);
        Assert.False(Get<MeshRenderer>("Curry").enabled || Obj("Curry").transform.Find("Effect").gameObject.activeSelf);
        // Curry was followed by eight one-frame waits, so 112 more makes 120 frames since it was
        // eaten, after which it is expected back.
        Run("wait 112");
        Assert.True(Get<MeshRenderer>("Curry").enabled);
        Assert.True(Obj("Curry").transform.Find("Effect").gameObject.activeSelf);
    }

    [Fact]
    public void ComboShowsFromTwoWithASizePop()
    {
        StartCourse();
        Race();
        Run("touch Curry", "wait 2");
        Assert.False(Shown("Combo"));
        Run("touch Pizza", "wait 2");
        Assert.Equal("2", Text("ComboNum"));
        Assert.Equal(1.4f, Obj("ComboNum").transform.localScale.x, 3);
        Run("wait 2");
        Assert.True(Obj("ComboNum").transform.localScale.x < 1.3f);
    }

    [Fact]
    public void OverfullRunnerSlowsLosesTheComboAndTheJudgesReactFor150Frames()
    {
        StartCourse();
        Race();
        Run("touch Tonkatsu", "wait 1", "touch Curry", "wait 1", "touch Ramen", "wait 1");
        // Tonkatsu, Curry and Ramen in a row are expected to overfill the runner and drop the
        // combo to 0.
        Assert.Equal(0, Temari.combo);
        Assert.Equal(("pic02", "pic02", "face03"), (Picture("Shinsain"), Picture("MesWin"), Picture("FaceImage")));
        Assert.Contains(Text("ShinsaTxt"), new[] { "食べたいのは分かるが！！\nもう少しセーブしろ手毬！！", "もうお腹いっぱいだろ！\n限界を意識しろ手毬！！", "食べ過ぎだ手毬！！\nそれじゃ走れないぞ！！" });
        float z = Runner.z;
        Run("wait 15");
        // An overfull runner is expected to cover 1 unit, to two decimals, in these 15 frames. 15
        // + 135 = 150 frames after the last food, the judges are back to pic00 with no text.
        Assert.Equal(1f, Runner.z - z, 2);
        Run("wait 135");
        Assert.Equal(("pic00", ""), (Picture("Shinsain"), Text("ShinsaTxt")));
    }

    [Fact]
    public void SupplementShowsABlinkingBoostGaugeAndHighSugarBlinksItsGauge()
    {
        StartCourse();
        Race();
        Run("touch Suppli", "wait 1");
        Assert.True(Shown("BoostGauge"));
        int lit = 0;
        for (int i = 0; i < 20; i++) { Run("wait 1"); lit += Get<Image>("BoostKasan").enabled ? 1 : 0; }
        // The boost overlay is expected lit in 9 of 20 frames, so it blinks rather than staying
        // on.
        Assert.Equal(9, lit);

        // The wait of 120 lets the eaten foods come back, as the food test shows, so Tonkatsu can
        // be eaten again to push sugar to 3000 or more.
        Run("touch Tonkatsu", "touch Curry", "touch Ramen", "touch Pizza", "wait 120", "leave Tonkatsu", "touch Tonkatsu", "wait 1");
        Assert.True(Temari.ket >= 3000);
        int high = 0;
        for (int i = 0; i < 20; i++) { Run("wait 1"); high += Picture("KettouchiSlider") == "ket02" ? 1 : 0; }
        Assert.Equal(10, high);
    }

    [Fact]
    public void RockDamagesTheRunnerOnTheUltimateCourse()
    {
        StartCourse(1);
        Race();
        Run("touch Curry", "wait 1", "touch Pizza", "wait 1", "touch Rock", "wait 2");
        Assert.Contains("sound: SE10", Printed());
        Assert.True(Obj("Temari").GetComponent<Animator>().GetBool("Damage"));
        Assert.False(Shown("Combo"));
        Assert.Equal("face03", Picture("FaceImage"));
    }

    [Fact]
    public void SwitchesOpenTheSecondHalfTheThirdPointTheGoalAndCloseTheFirstHalf()
    {
        StartCourse();
        Race();
        Run("touch 1stPoint", "wait 1");
        Assert.True(Shown("Ramen2"));
        Run("touch 2ndPoint", "wait 1");
        Assert.True(Shown("3rdPoint") && !Shown("1stPoint"));
        Run("touch 3rdPoint", "wait 1");
        Assert.True(Shown("GoalObject") && !Shown("Ramen2"));
        Run("touch 4thPoint", "wait 1");
        Assert.False(Shown("Curry") || Shown("4thPoint"));

        LoadStage("Stage02", 2);
        Race();
        Assert.True(Shown("Cam05") && !Shown("WinningRun"));
        Run("touch 1stPoint", "wait 1");
        Assert.True(Shown("saku1stFadesOn") && !Shown("saku1stFadesOff") && !Shown("Karaage0"));
        Run("touch nakayama2500switch", "wait 1");
        Assert.True(Shown("WinningRun") && Shown("Cam01"));
        Assert.False(Shown("DollyTrack2500") || Shown("Cam05") || Shown("nakayama2500switch"));
    }

    [Fact]
    public void GoalTalliesTheResultThenEnterGoesToTheNextStageWithTheScoreSaved()
    {
        StartCourse();
        Race();
        Run("touch Curry", "wait 1");
        Goal();
        Assert.True(Shown("Goal") && Shown("Result"));
        Run("wait 239");
        // SE09 is expected 48 times in 239 frames of the tally, and the next button only on the
        // 240th.
        Assert.Equal(48, Count(Printed(), "sound: SE09"));
        Assert.False(Shown("NextButton"));
        Assert.Equal("rankD", Picture("RankGrade"));
        int total = int.Parse(Text("ResultNum07"));
        Assert.Equal(total.ToString(), Text("ScoreNum"));
        Assert.Equal(total, Manager.score);
        Assert.Equal(("1000", "10000"), (Text("ResultNum01"), Text("ResultNum03")));
        Run("wait 1");
        Assert.True(Shown("NextButton"));
        Run("press enter");
        Until(() => Host.scene == "Stage02");
        Assert.Equal((2, total, total), (Saved("stage"), Saved("score"), Saved("hiScore")));
        Run("wait 1");
        Assert.Equal((total.ToString(), "img3"), (Text("ScoreNum"), Picture("TageImage")));
    }

    [Fact]
    public void AfterStageThreeTheResultIsPostedWithItsCaptureAndTheTitleFollows()
    {
        LoadStage("Stage03", 3, "mode", 1);
        Race();
        Goal();
        Run("wait 241", "press enter", "wait 1");
        Assert.True(Shown("TweetSelect"));
        Run("wait 30", "press enter", "wait 3");
        Assert.False(Shown("TweetSelect"));
        string url = Printed().Split('\n').Single(l => l.StartsWith("OpenURL: "));
        Assert.Equal("アルティメットコースを完走！スコア：" + Manager.score + "点", Uri.UnescapeDataString(url.Substring(url.IndexOf("text=") + 5)));
        // 0x89 followed by PNG opens the PNG file signature, so the capture must have been written
        // as a PNG under the save folder.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(Path.Combine(dir, "save/post.png")).Take(4));
        int score = Manager.score;
        // The title is expected 100 to 120 frames after the post. The save is wrapped back to
        // stage 1, with the run's score kept as hiScore.
        Assert.InRange(Until(() => Host.scene == "Title"), 100, 120);
        Assert.Equal((1, score), (Saved("stage"), Saved("hiScore")));
    }

    [Fact]
    public void SmartModeShowsTheButtonSteersByTheStickAndMovesOnByItself()
    {
        LoadStage("Stage01", 1, "smart", true);
        Run("wait 1");
        Assert.True(Shown("BtnObj") && !Shown("Mob02"));
        Run("wait 197", "pad 1 0", "wait 20");
        Assert.True(Runner.x > 1);
        Run("press enter");
        Assert.True(Manager.onEnter);
        Run("wait 16", "hold enter");
        int fired = 0;
        // With enter held for 20 frames, the smart button is expected to report onEnter on only 2
        // of them, so holding repeats it at an interval rather than on every frame.
        for (int i = 0; i < 20; i++) { Run("wait 1"); if (Get<smartEnter>("BtnObj").onEnter) { fired++; } }
        Run("release enter");
        Assert.Equal(2, fired);
        Goal();
        // Until returns the number of frames stepped, so the load counter is expected to start 359
        // frames after the goal, with only the smart next button shown.
        Assert.Equal(359, Until(() => Manager.loadCnt > 0));
        Assert.False(Shown("NextButton"));
        Assert.True(Shown("NextButtonSmart"));
    }

    [Fact]
    public void BuchigireModeShowsAndMultipliesSpeedAndBonuses()
    {
        LoadStage("Stage01", 1, "temaGire", 1);
        Race();
        Assert.True(Shown("Buchigire"));
        Run("wait 130");
        float z = Runner.z;
        Run("wait 30");
        // In Buchigire mode, 30 frames cover 5.2 to 5.7 units. The results show 1500 and 15000
        // where the goal test shows 1000 and 10000, that is 1.5 times as much.
        Assert.InRange(Runner.z - z, 5.2f, 5.7f);
        Run("touch Curry", "wait 1");
        Goal();
        Run("wait 240");
        Assert.Equal(("1500", "15000"), (Text("ResultNum01"), Text("ResultNum03")));
    }
}
