// The start: does the engine's part for the intro and the main menu. It builds the intro scene (which loads the
// menu), runs frames at a fixed step in real time, clicks the shown buttons and taps the keys typed on standard
// input, and prints the log. It ends when the game quits, at the end of the input, or after the number of frames
// given as the first argument.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : -1;
        EngineHost.Reset("Intro");
        EngineHost.LogWriter = Console.Out;
        Console.WriteLine("Type a key name and Enter to tap it (a KeyCode: DownArrow, UpArrow, E, Escape ...), or a shown button's name to click it.");

        ConcurrentQueue<string> typed = new ConcurrentQueue<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                typed.Enqueue(line.Trim());
            }
        });
        reader.IsBackground = true;
        reader.Start();

        // The menu scene holds the menu each time it loads (the intro loads it, deleting the saves loads it again);
        // other scenes are empty.
        EngineHost.SceneContent += name =>
        {
            if (name == "Menu")
            {
                AddModelPlaceholders(MenuScene.Build());
            }
        };
        IntroScene.Build();

        Stopwatch clock = Stopwatch.StartNew();
        KeyCode? held = null;
        for (int frame = 0; frames < 0 || frame < frames; frame++)
        {
            string name;
            if (held.HasValue)
            {
                EngineHost.KeyUp(held.Value);
                held = null;
            }
            else if (typed.TryDequeue(out name) && name.Length > 0)
            {
                KeyCode key;
                Button button = Array.Find(UnityEngine.Object.FindObjectsOfType<Button>(), b => string.Equals(b.name, name, StringComparison.OrdinalIgnoreCase));
                if (button != null)
                {
                    button.onClick.Invoke();
                }
                else if (Enum.TryParse(name, true, out key) && !int.TryParse(name, out _))
                {
                    EngineHost.KeyDown(key);
                    held = key;
                }
                else
                {
                    Console.WriteLine("Not a key or a shown button: " + name);
                }
            }
            else if (frames < 0 && !reader.IsAlive && typed.IsEmpty)
            {
                break;
            }
            EngineHost.Step();
            if (EngineHost.QuitRequested)
            {
                break;
            }
            int wait = (int)((frame + 1) * EngineHost.FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0)
            {
                Thread.Sleep(wait);
            }
        }
        // Closing the program quits the game as closing its window would (OnApplicationQuit, PlayerPrefs saved).
        Application.Quit();
        return 0;
    }

    // The models museum loads its models from Resources by name; the art is not here, so each is a blank placeholder,
    // put there once.
    static void AddModelPlaceholders(MenuScriptMain menu)
    {
        foreach (GameObject model in menu.Rotation_Models.Model_PrefabList)
        {
            if (Resources.Load("Models_For_MenuMusey/" + model.name) != null)
            {
                continue;
            }
            GameObject placeholder = new GameObject(model.name);
            UnityEngine.Object.DontDestroyOnLoad(placeholder);
            EngineHost.AddResource("Models_For_MenuMusey/" + model.name, placeholder);
        }
    }
}
