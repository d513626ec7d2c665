// The host's part of a running game: the frame loop and the touch screen, driven by typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Length of one frame, in seconds.</summary>
    public const float FrameTime = 0.05f;

    /// <summary>Fresh engine, the build settings and prefab assets, then the "Level" scene up and started.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Install();
        SceneManager.LoadScene("Level");
        Step();
    }

    /// <summary>Two frames: a scene load requested in the first is built at its end and started in the second.</summary>
    public static void Step()
    {
        Engine.Frame(FrameTime);
        Engine.Frame(FrameTime);
    }

    /// <summary>Runs one command line; false on quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "tap":
                    Tap(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                    break;
                case "wait":
                    Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "aim":
                    Aim(int.Parse(words[1]), words.Length > 2 ? words[2] : null, words.Length > 3 ? words[3] : null);
                    break;
                case "fire":
                    Fire();
                    break;
                case "show":
                    Console.WriteLine(Show());
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is InvalidOperationException || e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine(e.Message);
        }
        return true;
    }

    /// <summary>Taps the Nth (from 1) active button of that name.</summary>
    public static void Tap(string name, int n = 1)
    {
        Button button = Engine.AllObjects()
            .Where(go => go.name == name && go.activeInHierarchy)
            .Select(go => go.GetComponent<Button>())
            .Where(b => b != null)
            .Skip(n - 1).FirstOrDefault();
        if (button == null)
        {
            throw new InvalidOperationException("no active button " + name + (n > 1 ? " " + n : ""));
        }
        button.onClick.Invoke();
        Step();
    }

    /// <summary>Lets the game run for that many seconds of real time.</summary>
    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds - 0.0001f; t += FrameTime)
        {
            Engine.Frame(FrameTime);
        }
        Step();
    }

    /// <summary>What the camera's ray would find under the sight: a ring, a target and the organ hit.</summary>
    public static void Aim(int ring, string target = null, string organ = null)
    {
        ShootingFireData data = new ShootingFireData { ring = ring };
        if (target != null)
        {
            GameObject go = GameObject.Find(target);
            if (go == null || go.GetComponent<ShootingTarget>() == null)
            {
                throw new InvalidOperationException("no target " + target);
            }
            data.targets.Add(go.GetComponent<ShootingTarget>());
        }
        if (organ != null)
        {
            data.organ = (ShootingTarget.Organ)Enum.Parse(typeof(ShootingTarget.Organ), organ, true);
        }
        Player().Aim(data);
        Step();
    }

    public static void Fire()
    {
        Player().Fire();
        Step();
    }

    private static ShootingPlayerController Player()
    {
        ShootingPlayerController player = Jun_ComponentSingletonObject<ShootingPlayerController>.instance;
        if (player == null)
        {
            throw new InvalidOperationException("no player in scene " + SceneManager.GetActiveScene().name);
        }
        return player;
    }

    /// <summary>The active texts, buttons and pictures, indented by depth.</summary>
    public static string Show()
    {
        List<string> lines = new List<string> { "scene " + SceneManager.GetActiveScene().name };
        foreach (GameObject go in Engine.AllObjects().Where(o => o.activeInHierarchy))
        {
            int depth = 0;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                depth++;
            }
            string indent = new string(' ', 2 * depth);
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Graphic graphic = (Graphic)text ?? image;
            string grey = graphic != null && graphic.material != null ? " (grey)" : "";
            if (go.GetComponent<Button>() != null)
            {
                Transform label = go.transform.Find("Text");
                lines.Add(indent + "[" + go.name + "]" + (label != null ? " " + label.GetComponent<Text>().text : "") + grey);
            }
            else if (text != null && !string.IsNullOrEmpty(text.text) && !(go.name == "Text" && go.transform.parent.GetComponent<Button>() != null))
            {
                lines.Add(indent + go.name + ": " + text.text + grey);
            }
            else if (image != null && image.sprite != null)
            {
                lines.Add(indent + go.name + " <" + image.sprite.name + ">" + grey);
            }
        }
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>The text of the first active Text object of that name.</summary>
    public static string Text(string name)
    {
        GameObject go = Engine.AllObjects().FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<Text>() != null);
        return go == null ? null : go.GetComponent<Text>().text;
    }
}
