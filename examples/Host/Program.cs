// The host's part: Unity is not here, so this console program does what Unity does for the game:
// it builds the scene, runs frames at a fixed step of game time, and turns typed lines into the
// player's input. Lines: tap [N] | click NAME | key NAME | hold NAME SECONDS | wait SECONDS |
// screen | quit. The end of input quits too; quitting saves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ClickerEngine;
using UnityEngine;

public static class Program
{
    public const float FrameTime = 1f / 30f;

    public static int Main(string[] args)
    {
        Start();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Run(line))
            {
                break;
            }
        }
        EngineHost.Quit();
        return 0;
    }

    /// <summary>
    /// Builds and activates the scene, then runs its first frame (every Start).
    /// </summary>
    public static void Start()
    {
        SceneBuilder.Build();
        EngineHost.Step(FrameTime);
    }

    /// <summary>
    /// Carries out one typed line; false for quit.
    /// </summary>
    public static bool Run(string line)
    {
        var words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        var rest = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0].ToLowerInvariant())
        {
            case "tap":
                var taps = rest.Length > 0 ? int.Parse(rest) : 1;
                for (var i = 0; i < taps; i++)
                {
                    EngineHost.MouseDown(SceneBuilder.Block);
                    EngineHost.Step(FrameTime);
                    EngineHost.MouseUp(SceneBuilder.Block);
                    EngineHost.Step(FrameTime);
                }
                break;
            case "click":
                Click(rest);
                EngineHost.Step(FrameTime);
                break;
            case "key":
                Hold(rest, FrameTime);
                break;
            case "hold":
                var parts = rest.Split(' ');
                Hold(parts[0], Seconds(parts[1]));
                break;
            case "wait":
                Wait(Seconds(rest));
                break;
            case "screen":
                PrintScreen();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("? lines: tap [N] | click NAME | key NAME | hold NAME SECONDS | wait SECONDS | screen | quit");
                break;
        }
        return true;
    }

    private static float Seconds(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static void Wait(float seconds)
    {
        for (var t = 0f; t < seconds && !EngineHost.QuitRequested; t += FrameTime)
        {
            EngineHost.Step(FrameTime);
        }
    }

    private static void Hold(string keyName, float seconds)
    {
        var key = (KeyCode)Enum.Parse(typeof(KeyCode), keyName, true);
        EngineHost.KeyDown(key);
        Wait(Math.Max(seconds, FrameTime));
        EngineHost.KeyUp(key);
        EngineHost.Step(FrameTime);
    }

    /// <summary>
    /// Clicks the first active button whose path ends with the name: a 2D Toolkit item, or an
    /// NGUI-style object that takes the OnClick message.
    /// </summary>
    public static bool Click(string name)
    {
        var item = ActiveButtons().FirstOrDefault(b => PathOf(b.gameObject).EndsWith(name, StringComparison.OrdinalIgnoreCase));
        if (item != null)
        {
            item.SimulateClick();
            return true;
        }
        var target = EngineHost.AllGameObjects.FirstOrDefault(go => go.activeInHierarchy && PathOf(go).EndsWith(name, StringComparison.OrdinalIgnoreCase));
        if (target == null)
        {
            Console.WriteLine("no active button " + name);
            return false;
        }
        target.SendMessage("OnClick");
        return true;
    }

    private static IEnumerable<tk2dUIItem> ActiveButtons()
    {
        return EngineHost.AllGameObjects.Where(go => go.activeInHierarchy)
            .Select(go => go.GetComponent<tk2dUIItem>()).Where(item => item != null);
    }

    /// <summary>
    /// Active objects that take NGUI's OnClick message (ShopButton, IAPButton, ButtonEventHandler).
    /// </summary>
    private static IEnumerable<GameObject> ActiveMessageButtons()
    {
        return EngineHost.AllGameObjects.Where(go => go.activeInHierarchy && go.GetComponents<Component>()
            .Any(c => c.GetType().GetMethod("OnClick", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null));
    }

    private static string PathOf(GameObject go)
    {
        var path = go.name;
        for (var t = go.transform.parent; t != null; t = t.parent)
        {
            path = t.gameObject.name + "/" + path;
        }
        return path;
    }

    /// <summary>
    /// Prints the top screen, every active label's text, the block's skin and the active buttons.
    /// </summary>
    public static void PrintScreen()
    {
        Console.WriteLine("== screen: " + MenuManager.Instance.TopMenu + (QuatenixMsgBox.IsShowingDialog() ? " (dialog open)" : string.Empty));
        var labels = EngineHost.AllGameObjects.Where(go => go.activeInHierarchy)
            .Select(go => new { go, label = go.GetComponent<tk2dTextMesh>() })
            .Where(x => x.label != null && !string.IsNullOrEmpty(x.label.text))
            .Select(x => ShortPath(x.go) + ": " + x.label.text.Replace(Environment.NewLine, " ").Replace("\n", " "));
        foreach (var group in labels.GroupBy(text => text))
        {
            Console.WriteLine("  " + group.Key + (group.Count() > 1 ? " (x" + group.Count() + ")" : string.Empty));
        }
        var skin = ClickGameMainBehaviour.Instance.ClickerRenderer.material.mainTexture;
        Console.WriteLine("  block skin: " + (skin != null ? skin.name : "none") + (SceneBuilder.Block.activeInHierarchy ? string.Empty : " (block hidden)"));
        Console.WriteLine("  buttons: " + string.Join(" | ", ActiveButtons().Select(b => ShortPath(b.gameObject)).Concat(ActiveMessageButtons().Select(ShortPath))));
    }

    private static string ShortPath(GameObject go)
    {
        var parent = go.transform.parent;
        return parent != null ? parent.gameObject.name + "/" + go.name : go.name;
    }
}
