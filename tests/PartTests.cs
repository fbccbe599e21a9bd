/*
 * Exercises single scripts on their own inside the fresh Title scene that Play sets up: the two
 * capture coroutines, the Spine animation switcher, the fade and tap effect, the stage's crowd,
 * billboard and start effects, and the fixed frame-rate switch. Most tests build the object they
 * need, advance with Play.Run and read results back by object name through Play's lookups.
 */
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartTests : Play
{
    [Fact]
    public void CaptureHelpersGiveTheCameraAtOnceAndTheScreenAtTheEndOfTheFrame()
    {
        FirstTarget owner = new GameObject("Owner", typeof(FirstTarget)).GetComponent<FirstTarget>();
        Camera cam = new GameObject("Cam", typeof(Camera)).GetComponent<Camera>();
        var own = new RenderTexture(64, 32, 24);
        cam.targetTexture = own;
        Texture2D post = null, capturer = null, postScreen = null, capturerScreen = null;
        owner.StartCoroutine(PostX.Capture(cam, t => post = t));
        owner.StartCoroutine(ScreenCapturer.Capture(cam, t => capturer = t));
        owner.StartCoroutine(PostX.Capture(null, t => postScreen = t));
        owner.StartCoroutine(ScreenCapturer.Capture(null, t => capturerScreen = t));
        // No frame passes before these asserts, and Host.StartCoroutine runs each routine to its
        // first yield at once. So the camera captures must already be done, sized 64 by 32 from
        // the camera's own target.
        Assert.Equal((64, 32, 64, 32), (post.width, post.height, capturer.width, capturer.height));
        Assert.Same(own, cam.targetTexture);
        Assert.Null(RenderTexture.active);
        // Captures with no camera are expected to be missing until a frame is stepped and then to
        // have the screen's size. Only one dimension of each is checked: the width of one and the
        // height of the other.
        Assert.True(postScreen == null && capturerScreen == null);
        Run("wait 1");
        Assert.Equal((Screen.width, Screen.height), (postScreen.width, capturerScreen.height));
    }

    [Fact]
    public void SpineAnimationsReplaceTrackZeroAndLoop()
    {
        GameObject go = new GameObject("SpineTemari", typeof(SkeletonAnimation), typeof(SpineTemari));
        // One frame first, so that Host has called Awake and Start on the new script before any
        // message reaches it.
        Run("wait 1");
        foreach ((string method, string animation) in new[] { ("BaseAnim01", "baseLoop"), ("BaseAnim02", "baseLoop2"), ("MimiTap", "TapAnim") })
        {
            go.SendMessage(method);
            Spine.TrackEntry entry = go.GetComponent<SkeletonAnimation>().AnimationState.GetCurrent(0);
            Assert.Equal((animation, true), (entry.animationName, entry.loop));
        }
        // The stub AnimationState prints every SetAnimation, so the last printed line is the final
        // message's animation with its loop flag.
        Assert.EndsWith("animation: TapAnim (loop)\n", Printed());
    }

    [Fact]
    public void FadeDarkensAndTapEffectPlaysWhereTheMouseIs()
    {
        Run("wait 31", "press enter", "wait 11");
        Assert.Equal(0.5f, Get<Image>("Fade").color.a, 2);
        Run("wait 15");
        Assert.Equal(1f, Get<Image>("Fade").color.a);

        Run($"mouse {Screen.width / 2} {Screen.height / 2}", "hold mouse", "wait 1");
        Assert.True(Get<ParticleSystem>("TapEffect").isPlaying);
        Assert.Equal(new Vector3(0, 0, 10), Obj("TapEffect").transform.position);
    }

    [Fact]
    public void StageEffectsMessagesCrowdAndBillboardsBehaveAsWritten()
    {
        StartCourse();
        Run("wait 11");
        Assert.Equal(-40f, Obj("Ready").transform.position.y);
        Run("wait 50");
        Assert.False(Shown("Ready"));
        Assert.True(Get<Animator>("Mob01").GetBool("Ouen02") && Get<Animator>("Mob02").GetBool("Ouen03"));
        Vector3 facing = Obj("Mob01").transform.forward;
        Assert.Equal((0f, -1f), (facing.y, facing.z));

        Run("wait 138");
        Assert.True(Shown("StartEffect(Clone)"));
        Assert.Equal(1.1f, Obj("Start").transform.localScale.x, 3);
        Run("wait 119");
        Assert.False(Shown("StartEffect(Clone)") || Shown("Start"));

        Effects spin = new GameObject("Spin", typeof(Effects)).GetComponent<Effects>();
        spin.num = 1;
        Run("wait 1");
        Assert.Equal(10f, spin.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void FixedFpsSetsTheFrameRateOnlyWhileEnabled()
    {
        JP_Anime_FixedFPS fps = new GameObject("Fps", typeof(JP_Anime_FixedFPS)).GetComponent<JP_Anime_FixedFPS>();
        Application.targetFrameRate = 60;
        Run("wait 1");
        Assert.Equal(60, Application.targetFrameRate);
        // Enable is private, so the test sets it by reflection; until then, the 60 the test wrote
        // stays in place.
        typeof(JP_Anime_FixedFPS).GetField("Enable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fps, true);
        Run("wait 1");
        Assert.Equal(12, Application.targetFrameRate);
    }
}
