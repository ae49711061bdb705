// The start: a console program that does the engine's part. It loads the scene with the save folder
// as Application.persistentDataPath, runs frames, reads commands from standard input and prints the
// shown screens after each.
using System;
using System.Globalization;
using System.Linq;
using Assets.Main.src.app.model;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private const string Usage = "commands: click <object path> | back | wait <seconds> | show <ScreenName> [args...] | quit";

    public static void Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.WriteLine("usage: dotnet run --project host -- <save folder>");
            return;
        }

        Engine.LoadScene(args[0], typeof(MainContext).Assembly);
        Engine.Frame();
        Console.WriteLine(Usage);
        Print();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            try
            {
                switch (words[0])
                {
                    case "click":
                        Engine.Click(words[1]);
                        break;
                    case "back":
                        Engine.Back();
                        break;
                    case "wait":
                        Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                        break;
                    case "show":
                        ScreenHolder.Instance.ShowScreen(words[1], words.Skip(2).ToArray<object>());
                        Engine.Frame();
                        break;
                    case "quit":
                        return;
                    default:
                        Console.WriteLine(Usage);
                        continue;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot: " + e.Message);
            }
            Print();
        }
    }

    /// <summary>
    /// The screen stack, then the text of every active Text and the sprite of every active Image
    /// under the shown views, then the log lines since the last command.
    /// </summary>
    private static void Print()
    {
        Transform holder = GameObject.Find("ScreenHolder").transform;
        Transform[] shown = Enumerable.Range(0, holder.childCount).Select(holder.GetChild).Where(v => v.gameObject.activeSelf).ToArray();
        Console.WriteLine("screens: " + string.Join(" > ", shown.Select(v => v.gameObject.name)));
        foreach (Component component in shown.SelectMany(v => v.GetComponentsInChildren<Component>()))
        {
            if (component is Text text)
            {
                Console.WriteLine("  " + PathOf(component.transform) + ": \"" + text.text + "\"");
            }
            else if (component is Image image)
            {
                Console.WriteLine("  " + PathOf(component.transform) + ": [" + (image.sprite == null ? "none" : image.sprite.name) + "]");
            }
        }
        foreach (string entry in Engine.TakeLog())
        {
            Console.WriteLine("  log: " + entry);
        }
    }

    private static string PathOf(Transform t)
    {
        return t.parent.gameObject.name == "ScreenHolder" ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
    }
}
