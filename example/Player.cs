// Does the Unity player's part: builds each level's objects as its scene would, then runs frames in
// real time, with the keys pressed in the terminal, and shows what a player sees and hears.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// Keeps the running level as static state. Load swaps in a level's scripts and calls Awake then
/// Start on them. Frame sets Time and Input, calls Update, steps the coroutines and then applies
/// any level change asked for. Main drives Frame from the real clock and the console keyboard.
/// </summary>
public static class Player
{
    public static int level;

    public static MonoBehaviour[] scripts;

    static string shown;

    public static void Load(int index)
    {
        // Clearing the request stops Frame from loading this level again every frame; clearing the
        // coroutines keeps the old level's routines from running on.
        Application.levelToLoad = null;
        MonoBehaviour.coroutines.Clear();
        level = index;
        Console.WriteLine("level " + index);
        scripts = index == 0 ? new MonoBehaviour[] { new press1toplay(), new MovieTexturePlay { movieTexture = new MovieTexture { duration = 60 }, audio = new AudioSource { name = "title sound" } } }
            : index == 1 ? new MonoBehaviour[] { Quiz() }
            : new MonoBehaviour[0];
        Send("Awake");
        Send("Start");
    }

    static World Quiz() => new World
    {
        aud = new AudioSource { name = "movie sound" },
        mov = new MovieTexture { duration = 48 },
        textMeshes = new[] { new TextMesh { renderer = new Renderer { sharedMaterial = new Material() } } },
        colours = new[] { new Color(1, 1, 1), new Color(0, 1, 0), new Color(1, 0, 0) },
        sfxCorrect = new AudioClip { name = "correct" },
        sfxFail = new AudioClip { name = "fail" },
        audio = new AudioSource(),
        // Questions 0-1 add, 2-5 subtract, 6 divides; the movie runs on after the last.
        timeStamps = new float[] { 6, 12, 18, 24, 30, 36, 42 },
    };

    // Calls a message on each script; one that returns IEnumerator runs as a coroutine.
    static void Send(string message)
    {
        // A method that returns IEnumerator has only built its routine; StartCoroutine_Auto runs
        // it up to its first yield.
        foreach (var script in scripts)
            if (script.GetType().GetMethod(message)?.Invoke(script, null) is IEnumerator routine)
                script.StartCoroutine_Auto(routine);
    }

    public static void Frame(float deltaTime, params string[] keys)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Input.SetKeys(keys);
        // Copying the list before Update means a coroutine started during Update, already at its
        // first yield, is not stepped again this frame.
        var waiting = MonoBehaviour.coroutines.ToArray();
        Send("Update");
        // A routine yielding WaitForSeconds(2) at 1.0 s stays put until the first frame at or
        // after 3.0 s; any other yield resumes next frame.
        foreach (var routine in waiting)
            if (!(routine.Current is WaitForSeconds wait && wait.until > Time.time) && !routine.MoveNext())
                MonoBehaviour.coroutines.Remove(routine);
        if (Application.levelToLoad is int next)
            Load(next);
    }

    static void Show()
    {
        if (scripts.Length == 0 || !(scripts[0] is World world))
            return;
        var text = world.textMeshes[0];
        // Color is a record struct, so IndexOf matches the material's colour by value.
        var colour = new[] { "white", "green", "red" }[Array.IndexOf(world.colours, text.renderer.sharedMaterial.color)];
        var now = $"\"{text.text}\" in {colour}, lives {world.lives}";
        if (now != shown)
            Console.WriteLine(shown = now);
    }

    static void Main()
    {
        Load(0);
        var clock = Stopwatch.StartNew();
        var last = 0f;
        while (true)
        {
            Thread.Sleep(20);
            var keys = new List<string>();
            while (Console.KeyAvailable)
            {
                var key = Console.ReadKey(true);
                // Keypad digits become "[1]" to "[9]"; every other key, keypad 0 included, passes
                // its typed character, and it counts only in the frame it arrives.
                keys.Add(key.Key >= ConsoleKey.NumPad1 && key.Key <= ConsoleKey.NumPad9 ? "[" + (key.Key - ConsoleKey.NumPad0) + "]" : key.KeyChar.ToString());
            }
            var now = (float)clock.Elapsed.TotalSeconds;
            Frame(now - last, keys.ToArray());
            last = now;
            Show();
        }
    }
}
