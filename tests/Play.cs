using System;
using System.IO;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh game on the title screen with its own save folder, played through the example's commands.</summary>
public abstract class Play : IDisposable
{
    protected const string SaveFile = "save/savedata.es3";
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected readonly string dir = Directory.CreateTempSubdirectory().FullName;

    protected Play()
    {
        Application.persistentDataPath = dir;
        Host.held.Clear();
        Host.axes.Clear();
        Host.quit = false;
        Gamepad.current = null;
        Console.SetOut(output);
        Scenes.Register();
        Host.Load("Title");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(dir, true);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string c in commands) { Commands.Run(c); }
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string s = output.ToString();
        output.GetStringBuilder().Clear();
        return s;
    }

    protected static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;
    protected static GameObject Obj(string name) => Host.objects.Find(o => o.name == name);
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
    protected static string Text(string name) => Get<TextMeshProUGUI>(name).text;
    protected static string Picture(string name) => Get<Image>(name).sprite.name;
    protected static Vector3 Runner => Obj("Temari").transform.position;
    protected static Temari Temari => Get<Temari>("Temari");
    protected static SystemManager Manager => Get<SystemManager>("SystemManager");
    protected static int Saved(string key) => ES3.Load<int>(key, SaveFile);

    /// <summary>Frames until the condition holds; how many it took.</summary>
    protected static int Until(Func<bool> done, int most = 400)
    {
        int n = 0;
        while (!done() && n++ < most) { Host.Step(); }
        return n;
    }

    /// <summary>On the title, once the menu takes input: the row chosen and confirmed, until the stage is loaded.</summary>
    protected static void StartCourse(int row = 0)
    {
        Run("wait 31");
        for (int i = 0; i < row; i++) { Run("press down", "wait 1"); }
        Run("press enter");
        Until(() => Host.scene == "Stage01");
    }

    /// <summary>Through the countdown of a freshly loaded stage: the next frame is the first of the run.</summary>
    protected static void Race() => Run("wait 198");

    /// <summary>From the course's start through the switches that open the goal, and through the goal.</summary>
    protected static void Goal() => Run("touch 2ndPoint", "wait 1", "touch 3rdPoint", "wait 1", "touch GoalObject", "wait 1");

    /// <summary>Edits the save, as a player may, then loads that stage.</summary>
    protected static void LoadStage(string scene, int stage, string key = null, object value = null)
    {
        Run("wait 1");
        ES3.Save("stage", stage, SaveFile);
        if (key != null) { ES3.Save(key, value, SaveFile); }
        Host.Load(scene);
    }
}
