// The host's part: builds each scene with the objects, names, tags, components and inspector
// wiring that the game's scripts find or expect; art and sound are blank named placeholders.
using System;
using System.Linq;
using System.Reflection;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The index of each food becomes its Item number, which places it at z = 10 + 5 × number;
    /// Ramen, index 4, stands at z 30.
    /// </summary>
    static readonly string[] foods = { "Curry", "Pizza", "Tonkatsu", "Karaage", "Ramen", "Salad", "Suppli", "SSD" };
    static readonly string[] effects = { "StartEffect", "ItemGetBlue", "ItemGetGreen", "ItemGetRed", "DashEffect01", "DashEffect02", "DashEffect03", "DashEffect04", "DamageEffect" };

    /// <summary>
    /// foreach gives each pass a fresh name variable, so every stage lambda builds the scene it is
    /// registered under.
    /// </summary>
    public static void Register()
    {
        Host.scenes["Title"] = Title;
        foreach (string name in new[] { "Stage01", "Stage02", "Stage03" }) { Host.scenes[name] = () => Stage(name); }
    }

    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = parent?.transform;
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        // Returns the same object so a call can wrap Make or UI; a hidden object is skipped by
        // GameObject.Find but still reached through the references set here.
        go.SetActive(false);
        return go;
    }

    static T Part<T>(string name, GameObject parent = null) where T : Component => Make(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>();

    /// <summary>
    /// RectTransform and Image come first, so every UI object has an Image, which Show then lists
    /// while it is enabled.
    /// </summary>
    static GameObject UI(string name, GameObject parent, params Type[] components) =>
        Make(name, parent, new[] { typeof(RectTransform), typeof(Image) }.Concat(components).ToArray());

    static GameObject Trigger(string name, string tag, GameObject parent = null)
    {
        GameObject go = Make(name, parent, typeof(Collider));
        go.tag = tag;
        return go;
    }

    static GameObject Managers()
    {
        Make("SaveManager", null, typeof(SaveLoad));
        Make("BgmManager", null, typeof(AudioSource), typeof(BgmManager));
        // These names are what TitleManager.Start looks up with GameObject.Find; the SE manager is
        // returned because Title gives it to CreditScript.
        return Make("SEManager", null, typeof(AudioSource), typeof(SoundManager));
    }

    static void Title()
    {
        GameObject cam = Make("Main Camera", null, typeof(Camera));
        cam.tag = "MainCamera";
        GameObject se = Managers();
        GameObject title = Make("TitleManager", null, typeof(TitleManager));
        // The fade starts hidden; TitleManager.Loading shows it when loadCnt reaches 1.
        title.GetComponent<TitleManager>().fade = Hidden(UI("Fade", null, typeof(Fade))).GetComponent<Image>();
        GameObject cursor = UI("MenuCursor", null, typeof(PlayerInput), typeof(MenuCursor));
        MenuCursor menu = cursor.GetComponent<MenuCursor>();
        menu.playerInput = cursor.GetComponent<PlayerInput>();
        menu.disSet = UI("DisplaySet", null, typeof(Option));
        menu.quSet = UI("QualitySet", null, typeof(Option));
        CreditScript credit = UI("CreditButton", null, typeof(CreditScript)).GetComponent<CreditScript>();
        credit.creditWindow = Hidden(UI("CreditWindow", null));
        credit.titleManager = title;
        credit.menuCursor = cursor;
        credit.seManager = se;
        TapEffect tap = Make("TapEffect", null, typeof(ParticleSystem), typeof(TapEffect)).GetComponent<TapEffect>();
        // _camera is not public, so reflection sets it; TapEffect gets the title camera.
        typeof(TapEffect).GetField("_camera", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tap, cam.GetComponent<Camera>());
        // Placeholders runs last, after every component that may hold a Sprite or AudioClip field
        // exists.
        Placeholders();
    }

    static void Stage(string name)
    {
        GameObject cam = Make("Main Camera", null, typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 3, -8);
        Managers();
        // Each effect object stays in the scene and is also handed to Host.Prefab under a path
        // such as Effects/DashEffect01.
        foreach (string effect in effects) { Host.Prefab("Effects/" + effect, Make(effect, null, typeof(Effects))); }

        SystemManager sys = Make("SystemManager", null, typeof(SystemManager)).GetComponent<SystemManager>();
        sys.canvas = Make("Canvas", null, typeof(Canvas)).GetComponent<Canvas>();
        sys.fade = Hidden(UI("Fade", null, typeof(Fade))).GetComponent<Image>();
        sys.cam01 = Make("Cam01", null); sys.cam02 = Make("Cam02", null); sys.cam03 = Make("Cam03", null);
        sys.cam04 = Make("Cam04", null); sys.cam05 = Make("Cam05", null);
        // Part adds no Image, so these sliders print as sliders but not as images in Show.
        Part<Slider>("StaminaSlider"); Part<Slider>("ManpukuSlider");
        UI("KettouchiSlider", null, typeof(Slider), typeof(KetSliderScript));
        GameObject boost = Make("BoostGauge", null, typeof(RectTransform));
        Part<Slider>("BoostSlider", boost); UI("BoostWaku", boost); UI("BoostKasan", boost);
        Part<TextMeshProUGUI>("ScoreNum"); Part<TextMeshProUGUI>("LapNum"); Part<TextMeshProUGUI>("ShinsaTxt");
        sys.comboObj = Make("Combo", null, typeof(RectTransform));
        sys.comboNum = Part<TextMeshProUGUI>("ComboNum", sys.comboObj);
        sys.comboNum.gameObject.AddComponent<BigText>();
        sys.opMes01 = Hidden(UI("Ready", null, typeof(StartText)));
        sys.opMes02 = Hidden(UI("Go", null, typeof(StartText)));
        sys.opMes03 = Hidden(UI("Start", null, typeof(StartText)));
        sys.glMes = Hidden(UI("Goal", null, typeof(StartText)));
        // Go, Start and Goal get num 1, 2 and 3, while Ready keeps the field's default; all four
        // start hidden.
        sys.opMes02.GetComponent<StartText>().num = 1;
        sys.opMes03.GetComponent<StartText>().num = 2;
        sys.glMes.GetComponent<StartText>().num = 3;
        UI("TageImage", null, typeof(TagetItem));
        UI("FaceImage", null, typeof(FaceUI));
        UI("Shinsain", null, typeof(Shinsain));
        // MesWin carries the same Shinsain component as Shinsain, told apart by number 1.
        UI("MesWin", null, typeof(Shinsain)).GetComponent<Shinsain>().number = 1;
        sys.Result = Make("Result", null, typeof(RectTransform));
        // "0" + i gives ResultNum01 to ResultNum07, two digits only because i stays at or below 7.
        for (int i = 1; i <= 7; i++) { Part<TextMeshProUGUI>("ResultNum0" + i, sys.Result); }
        // RankGrade sits under the hidden RankObj, so it counts as inactive in the hierarchy until
        // RankObj is shown.
        sys.rankObj = Hidden(Make("RankObj", sys.Result, typeof(RectTransform)));
        sys.rankGrade = UI("RankGrade", sys.rankObj, typeof(RankScript));
        sys.nextBtn01 = UI("NextButton", null);
        sys.nextBtn02 = UI("NextButtonSmart", null);
        GameObject btn = UI("BtnObj", null, typeof(PlayerInput), typeof(smartEnter));
        btn.GetComponent<smartEnter>().playerInput = btn.GetComponent<PlayerInput>();
        sys.buchigire = UI("Buchigire", null);
        sys.postSystem = Make("PostSystem", null, typeof(ShareExample));
        sys.tweetSelect = Hidden(UI("TweetSelect", null));
        // The tweet cursor lives under the hidden TweetSelect; TweetCousor.Start reads its actions
        // from the PlayerInput wired on the next line.
        sys.selectCursor = UI("TweetCursor", sys.tweetSelect, typeof(PlayerInput), typeof(TweetCousor));
        sys.selectCursor.GetComponent<TweetCousor>().playerInput = sys.selectCursor.GetComponent<PlayerInput>();
        Make("Mob01", null, typeof(Animator), typeof(Mob), typeof(Billbord)).GetComponent<Mob>().num = 1;
        Make("Mob02", null, typeof(Animator), typeof(Mob), typeof(Billbord)).GetComponent<Mob>().num = 2;

        // Commands finds the runner by the name Temari.
        GameObject temari = Make("Temari", null, typeof(Animator), typeof(CharacterController), typeof(PlayerInput), typeof(CinemachineDollyCart), typeof(Temari));
        temari.tag = "Player";
        temari.GetComponent<CinemachineDollyCart>().enabled = false;
        temari.GetComponent<Temari>().playerInput = temari.GetComponent<PlayerInput>();
        foreach (string part in new[] { "head", "head.mayuge", "head.mabuta", "eye" }) { Make(part, temari, typeof(SkinnedMeshRenderer)); }
        // ForwardPoint sits one unit up and one ahead of the runner in its local frame.
        Make("ForwardPoint", temari).transform.localPosition = new Vector3(0, 1, 1);
        Make("FirstTarget", null, typeof(FirstTarget));
        // The runner and a StageGround-tagged object go to Host.Touch, as the touch command would
        // pass them.
        Host.Touch(temari, Trigger("Ground", "StageGround"));

        GameObject first = Make("Item1stHelf", null);
        for (int i = 0; i < foods.Length; i++) { Item(foods[i], i, first); }
        // Item2ndHelf and ItemZeroHelf hold one item each, reusing numbers 4 and 3, so Ramen2
        // stands where Ramen does, at z 30.
        Item("Ramen2", 4, Make("Item2ndHelf", null));
        Item("Karaage0", 3, Make("ItemZeroHelf", null));
        Trigger("1stPoint", "ItemSwitch01"); Trigger("2ndPoint", "ItemSwitch02"); Trigger("3rdPoint", "ItemSwitch03");
        sys.swPoint4 = Trigger("4thPoint", "ItemSwitch04");
        Trigger("GoalObject", "Goal");
        Trigger("Rock", "Iwa", Make("Obstacles", null));
        if (name == "Stage02")
        {
            Trigger("nakayama2500switch", "Point2500");
            Make("saku1stFadesOff", null); Make("saku1stFadesOn", null); Make("DollyTrack2500", null); Make("WinningRun", null);
        }
        Placeholders();
    }

    static void Item(string name, int number, GameObject parent)
    {
        GameObject go = Make(name, parent, typeof(Collider), typeof(MeshRenderer), typeof(Item));
        // Parents are made at the origin with no rotation, so this world position equals the
        // item's local one.
        go.transform.position = new Vector3(0, 1, 10 + 5 * number);
        Item item = go.GetComponent<Item>();
        item.number = number;
        Make("32x32yellow", go);
        item.effect = Make("Effect", go);
        item.efSSD01 = Make("EffectSSD01", go);
        item.efSSD02 = Make("EffectSSD02", go);
    }

    /// <summary>Fills every empty Sprite and AudioClip field with a blank placeholder named after the field (an Image's after its object).</summary>
    static void Placeholders()
    {
        // GetFields with no flags returns only public fields, so private fields keep their null;
        // every object in Host.objects is visited.
        foreach (Component c in Host.objects.SelectMany(o => o.GetComponents<Component>()))
        {
            foreach (FieldInfo f in c.GetType().GetFields())
            {
                // An Image's Sprite field is named after its object, so the Fade image shows
                // sprite Fade in Show; other components' placeholders take the field's name.
                if (f.FieldType == typeof(Sprite) && f.GetValue(c) == null) { f.SetValue(c, new Sprite { name = c is Image ? c.gameObject.name : f.Name }); }
                if (f.FieldType == typeof(AudioClip) && f.GetValue(c) == null) { f.SetValue(c, new AudioClip { name = f.Name }); }
                // A null array fails the is test and stays null; inside an array each empty slot
                // gets the field name plus its index, such as x0 and x1 for a field x.
                if (f.GetValue(c) is Sprite[] sprites)
                {
                    for (int i = 0; i < sprites.Length; i++) { sprites[i] ??= new Sprite { name = f.Name + i }; }
                }
            }
        }
    }
}
