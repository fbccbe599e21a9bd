// The host's typed commands: frames, held keys, the mouse, a gamepad, the runner's overlaps,
// clicks and a look at the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Each direction word sets one axis of Host.axes: hold writes the value and release writes 0,
    /// so "release up" also clears a held "down", since both share the Vertical axis.
    /// </summary>
    static readonly Dictionary<string, (string axis, float value)> directions = new Dictionary<string, (string, float)>
    {
        ["up"] = ("Vertical", 1), ["down"] = ("Vertical", -1), ["left"] = ("Horizontal", -1), ["right"] = ("Horizontal", 1),
    };
    /// <summary>
    /// Button words map to the names put into and removed from Host.held; a key found in neither
    /// table is only reported on the console.
    /// </summary>
    static readonly Dictionary<string, string> buttons = new Dictionary<string, string>
    {
        ["enter"] = "OnEnter", ["cancel"] = "OnCansel", ["run"] = "OnRun", ["jump"] = "OnJump", ["mouse"] = "mouse0",
    };

    public static void Run(string line)
    {
        // Splitting drops empty entries, so repeated spaces are harmless, and a blank line or one
        // starting with # does nothing. A missing argument or a non-number raises an exception
        // from the indexing or parsing, which nothing here catches.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) { return; }
        switch (w[0])
        {
            case "wait": Wait(int.Parse(w[1])); break;
            // press holds the key, steps the given number of frames (1 when none is given) and
            // releases it, so "press jump 5" keeps OnJump held for five steps.
            case "press": Hold(w[1], true); Wait(w.Length > 2 ? int.Parse(w[2]) : 1); Hold(w[1], false); break;
            case "hold": Hold(w[1], true); break;
            case "release": Hold(w[1], false); break;
            case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0); break;
            case "pad": Pad(w); break;
            case "touch": Overlap(w[1], Host.Touch); break;
            case "leave": Overlap(w[1], Host.Leave); break;
            case "click": Named(w[1], Host.Click); break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>
    /// Steps end early once Host.quit is set, such as by Application.Quit; a count of zero or less
    /// steps nothing.
    /// </summary>
    static void Wait(int frames)
    {
        for (int i = 0; i < frames && !Host.quit; i++) { Host.Step(); }
    }

    static void Hold(string key, bool down)
    {
        if (directions.TryGetValue(key, out var d)) { Host.axes[d.axis] = down ? d.value : 0; }
        else if (!buttons.TryGetValue(key, out string b)) { Console.WriteLine("unknown key: " + key); }
        else if (down) { Host.held.Add(b); }
        else { Host.held.Remove(b); }
    }

    /// <summary>A gamepad whose d-pad and left stick are held at x, y; "pad off" takes it away.</summary>
    static void Pad(string[] w)
    {
        if (w[1] == "off") { Gamepad.current = null; return; }
        var v = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
        // A gamepad is made only when none exists, so later pad commands move the same one, and
        // its d-pad and left stick get the same vector.
        Gamepad.current ??= new Gamepad();
        Gamepad.current.dpad.value = Gamepad.current.leftStick.value = v;
    }

    static void Overlap(string name, Action<GameObject, GameObject> action)
    {
        GameObject runner = GameObject.Find("Temari");
        if (runner == null) { Console.WriteLine("no runner in this scene"); return; }
        // The runner goes first and the named object second to Host.Touch or Host.Leave.
        Named(name, o => action(runner, o));
    }

    static void Named(string name, Action<GameObject> action)
    {
        // Unlike GameObject.Find, this searches every object, active or not, so click can reach a
        // hidden one; the first match by name wins.
        GameObject go = Host.objects.Find(o => o.name == name);
        if (go == null) { Console.WriteLine("no object " + name); }
        else { action(go); }
    }

    static void Show()
    {
        Console.WriteLine($"scene {Host.scene}, frame {Host.frame}");
        foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy))
        {
            TextMeshProUGUI text = o.GetComponent<TextMeshProUGUI>();
            // Newlines become spaces so each text stays on one output line.
            if (text != null) { Console.WriteLine($"  text {o.name}: {text.text.Replace("\n", " ")}"); }
            Slider slider = o.GetComponent<Slider>();
            if (slider != null) { Console.WriteLine($"  slider {o.name}: {slider.value}/{slider.maxValue}"); }
            Image image = o.GetComponent<Image>();
            if (image != null && image.enabled)
            {
                // Alpha is printed only below 1 and the local position only when it is not zero;
                // an alpha of 0.5, for example, prints as "alpha 0.50".
                Console.WriteLine($"  image {o.name}: {image.sprite?.name ?? "-"}" + (image.color.a < 1 ? $" alpha {image.color.a:0.00}" : "")
                    + (o.transform.localPosition.magnitude > 0 ? " at " + o.transform.localPosition : ""));
            }
        }
        GameObject runner = GameObject.Find("Temari");
        if (runner != null) { Console.WriteLine("  runner at " + runner.transform.position); }
    }
}
