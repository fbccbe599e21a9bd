/*
 * Checks the scoring and judging rules by writing values straight into the runner and the manager
 * in the middle of a run, then reading the result screen, the judge pictures and the save. Result
 * plays stage 1 up to just before the goal, overwrites bonus counts, time and score, touches the
 * goal and waits for the tally.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    /// <summary>A stage 1 run that reaches the goal with these bonus counts, time and score; the tallied result.</summary>
    static string[] Result(int score, int food = 3, int target = 1, int combo = 5, int remarks = 2)
    {
        LoadStage("Stage01", 1);
        Race();
        Run("touch 2ndPoint", "wait 1", "touch 3rdPoint", "wait 1");
        (Temari.foodB, Temari.tageB, Temari.maxCombo, Temari.scoB) = (food, target, combo, remarks);
        (Manager.time, Manager.score) = (3600, score);
        Run("touch GoalObject", "wait 240");
        return new[] { Text("ResultNum01"), Text("ResultNum02"), Text("ResultNum03"), Text("ResultNum04"), Text("ResultNum05"), Text("ResultNum06"), Text("ResultNum07"), Picture("RankGrade") };
    }

    [Fact]
    public void BonusesAreFixedAtTheGoalAndTheRankFollowsTheTotal()
    {
        // The five bonus lines sum to 3000 + 144000 + 10000 + 5000 - 20000 = 142000. A score of
        // 257999 therefore totals 399999 and gets rankD, 258000 totals 400000 and gets rankDp, and
        // 4358000 totals 4500000 and gets rankSSp.
        Assert.Equal(new[] { "3000", "144000", "10000", "5000", "-20000", "142000", "399999", "rankD" }, Result(257999));
        Assert.Equal("rankDp", Result(258000)[7]);
        Assert.Equal("rankSSp", Result(4500000 - 142000)[7]);
    }

    [Fact]
    public void JudgesPutSugarBeforeOverfullBeforeLowStaminaAndTheFaceIgnoresLowStamina()
    {
        StartCourse();
        Race();
        var cases = new (float ket, float man, float sta, string judge, string face)[]
        {
            (3500, 3500, 500, "pic03", "face03"), (0, 3500, 500, "pic02", "face03"), (0, 2000, 500, "pic01", "face02"), (0, 500, 4000, "pic00", "face03"),
        };
        for (int i = 0; i < cases.Length; i++)
        {
            var c = cases[i];
            (Temari.ket, Temari.man, Temari.sta, Temari.mesCnt, Temari.combo) = (c.ket, c.man, c.sta, 0, 3);
            Run("wait 1");
            // For every case, both judge pictures are expected to show c.judge and the face
            // c.face, the combo to fall from 3 to 0, and scoB to rise by one per case.
            Assert.Equal((c.judge, c.judge, c.face, 0, i + 1), (Picture("Shinsain"), Picture("MesWin"), Picture("FaceImage"), Temari.combo, Temari.scoB));
        }
        Assert.Equal("", Text("ShinsaTxt"));
    }

    [Fact]
    public void AnUnexpectedStageWrapsToAFreshStageOne()
    {
        LoadStage("Stage01", 0);
        Race();
        Goal();
        Run("wait 240", "press enter");
        int score = Manager.score;
        var before = Host.objects;
        // Host.Load swaps in a new objects list, so a changed reference marks the reload even
        // though the scene name stays Stage01.
        Until(() => Host.objects != before);
        Run("wait 1");
        Assert.Equal(("Stage01", 1, score), (Host.scene, Saved("stage"), Saved("score")));
        Assert.Equal("0", Text("ScoreNum"));
    }

    [Fact]
    public void SaveWithoutTheFirstMarkIsReplacedByTheDefaultsAndAMissingKeyFailsTheLoad()
    {
        ES3.Save("display", 0, SaveFile);
        Run("wait 1");
        Assert.Equal((1, "sprite1"), (Saved("display"), Picture("DisplaySet")));

        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, SaveFile), "{\"first\": \"x\", \"stage\": 1}");
        Host.Load("Title");
        // Printed clears the output, so the next assert sees only what the first frame after the
        // reload printed; Host's exception printer writes the type name and the message.
        Printed();
        Run("wait 1");
        Assert.Contains("KeyNotFoundException: Key \"score\" was not found", Printed());
    }
}
