/*
 * Drives the title scene with frame-stepped input commands, then checks saved values, sprites,
 * printed log lines and the current scene. Steps inside each test depend on the frames and input
 * that came before them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
    [Fact]
    public void StartUpWritesTheDefaultsShowsTheSavedOptionsAndPlaysTheTitleMusic()
    {
        Run("wait 1");
        // After one frame the defaults are written: display 1, quality 2, stage 1 and hiScore
        // 10000.
        Assert.Equal((1, 2, 1, 10000), (Saved("display"), Saved("quality"), Saved("stage"), Saved("hiScore")));
        Assert.Equal(("sprite1", "sprite2"), (Picture("DisplaySet"), Picture("QualitySet")));
        Assert.Contains("sound: audioClip00 (loop)", Printed());

        // Stored values are written before Title is reloaded, so the sprites then follow them:
        // display 2 shows sprite2 and quality 0 shows sprite0.
        ES3.Save("display", 2, SaveFile);
        ES3.Save("quality", 0, SaveFile);
        Host.Load("Title");
        Run("wait 1");
        Assert.Equal(("sprite2", "sprite0"), (Picture("DisplaySet"), Picture("QualitySet")));
    }

    [Fact]
    public void CursorWaitsThirtyFramesThenMovesOverFiveRowsEverySixteenFramesWithoutWrapping()
    {
        // A press after only 30 frames leaves the cursor on row 0.
        Run("wait 30", "press down");
        Assert.Equal(0, Get<MenuCursor>("MenuCursor").Y);
        // Pressing up on row 0 does not wrap, so no SE02 is counted for it.
        Run("press up");
        Run("hold down", "wait 15");
        Assert.Equal(1, Count(Printed(), "sound: SE02"));
        Run("wait 60", "release down");
        Assert.Equal(3, Count(Printed(), "sound: SE02"));
        Assert.Equal(-175f, Obj("MenuCursor").transform.localPosition.y);
    }

    [Fact]
    public void DisplayRowReachesEveryResolutionAndSavesIt()
    {
        // Waiting 31 frames gets past the start lockout, and two downs reach the display row.
        Run("wait 31", "press down", "wait 1", "press down", "wait 1");
        Run("press right", "wait 1");
        Assert.Contains("screen: 1920x1080 full screen", Printed());
        // Two lefts from full screen step through both window sizes, and the saved display ends at
        // 0.
        Run("press left", "wait 1", "press left", "wait 1");
        Assert.Equal("screen: 1920x1080 window\nscreen: 1600x900 window", Lines("screen:"));
        Assert.Equal("sprite0", Picture("DisplaySet"));
        Assert.Equal(0, Saved("display"));
    }

    [Fact]
    public void QualityRowSetsTheLevelSavesItAndThinsOutTheCrowd()
    {
        // Three downs reach the quality row, and one left moves the saved value from 2 to 1.
        Run("wait 31", "press down", "wait 1", "press down", "wait 1", "press down", "wait 1");
        Run("press left", "wait 1");
        Assert.Contains("quality level: 4", Printed());
        Assert.Equal(1, Saved("quality"));
        // Three ups return to the top row, so enter starts the course.
        for (int i = 0; i < 3; i++) { Run("press up", "wait 1"); }
        Run("press enter");
        Until(() => Host.scene == "Stage01");
        Run("wait 1");
        Assert.True(Shown("Mob01"));
        Assert.False(Shown("Mob02"));

        // Quality 0 hides both mobs, while quality 1 left Mob01 shown.
        LoadStage("Stage01", 1, "quality", 0);
        Run("wait 1");
        Assert.False(Shown("Mob01") || Shown("Mob02"));
    }

    [Fact]
    public void NormalCourseFadesOutPlaysTheSoundAndStartsStageOneSixtyFramesLater()
    {
        Run("wait 31", "press enter", "wait 1");
        Assert.True(Shown("Fade"));
        Assert.Contains("sound: SE00", Printed());
        // The frame waited before this call plus the 59 counted by Until give the sixty frames.
        Assert.Equal(59, Until(() => Host.scene == "Stage01"));
        Assert.Equal((1, 0), (Saved("stage"), Saved("mode")));
        Run("wait 1");
        Assert.False(Shown("Rock"));
    }

    [Fact]
    public void UltimateCourseSavesModeOneAndPutsTheRocksOnTheCourse()
    {
        StartCourse(1);
        Assert.Equal(1, Saved("mode"));
        Run("wait 1");
        Assert.True(Shown("Rock"));
    }

    [Fact]
    public void QuitRowQuits()
    {
        StartCourse(4);
        Assert.Contains("Application.Quit", Printed());
        Assert.True(Host.quit);
    }

    [Fact]
    public void CreditsOpenAndCloseOnClickStopTheCursorAndIgnoreClicksOnceLoading()
    {
        // While the credit window is open, down does not move the cursor.
        Run("wait 31", "click CreditButton", "wait 1", "press down", "wait 1");
        Assert.True(Shown("CreditWindow"));
        Assert.Equal(0, Get<MenuCursor>("MenuCursor").Y);
        Run("click CreditButton", "wait 1");
        Assert.False(Shown("CreditWindow"));
        // Opening plays SE00 and closing plays SE01.
        Assert.Equal("sound: SE00\nsound: SE01", Lines("sound: SE0"));

        // Once enter has started loading, clicks no longer open the window.
        Run("press enter", "wait 2", "click CreditButton");
        Assert.False(Shown("CreditWindow"));
    }

    /// <summary>
    /// Keeps only trimmed printed lines that start with the prefix, joined by newlines in their
    /// printed order.
    /// </summary>
    string Lines(string start) => string.Join("\n", Printed().Split('\n', StringSplitOptions.TrimEntries).Where(l => l.StartsWith(start)));
}
