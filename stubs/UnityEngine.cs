// Stand-in for the UnityEngine members that src/ calls: Unity is the host and is not rebuilt.
// The example (example/Player.cs) does the Unity player's part: it sets Time and Input, runs
// Update and the coroutines each frame and loads the level that Application.LoadLevel asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component
    {
        public AudioSource audio;

        public Renderer renderer;
    }

    public class MonoBehaviour : Component
    {
        // The level's coroutines, each standing at its last yield.
        public static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public void StartCoroutine_Auto(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }
    }

    public class WaitForSeconds
    {
        public readonly float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Input
    {
        static string[] keys = { }, lastKeys = { };

        // Takes the keys of a new frame, under Unity's names: "0" to "9", "[1]" to "[9]" on the keypad.
        public static void SetKeys(string[] pressed)
        {
            lastKeys = keys;
            keys = pressed;
        }

        public static bool anyKey => keys.Length > 0;

        public static bool GetKey(string name) => keys.Contains(name);

        public static bool GetKey(KeyCode key) => GetKey(Name(key));

        public static bool GetKeyDown(string name) => GetKey(name) && !lastKeys.Contains(name);

        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));

        static string Name(KeyCode key) => "[" + (key - KeyCode.Keypad1 + 1) + "]";
    }

    public enum KeyCode { Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9 }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        // The level asked for; the player loads it at the end of the frame.
        public static int? levelToLoad;

        public static void LoadLevel(int index) => levelToLoad = index;
    }

    // Debug.Log and AudioSource stand in for the console and the sound device: each writes a line.
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource
    {
        public string name;

        public void Play() => Console.WriteLine("sound: " + name + " plays");

        public void Pause() => Console.WriteLine("sound: " + name + " pauses");

        public void Stop() { }

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    // Plays over game time: Pause keeps its place, Stop rewinds, and it stops playing at its end.
    public class MovieTexture
    {
        public float duration;

        float start, place;

        bool playing;

        public bool isPlaying => playing && Time.time - start < duration;

        public void Play()
        {
            if (!playing)
                start = Time.time - place;
            playing = true;
            Console.WriteLine("movie plays");
        }

        public void Pause()
        {
            if (playing)
                place = Time.time - start;
            playing = false;
            Console.WriteLine("movie pauses");
        }

        public void Stop()
        {
            place = 0;
            playing = false;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Renderer
    {
        public Material sharedMaterial;
    }

    public class Material
    {
        public Color color;
    }

    public record struct Color(float r, float g, float b);
}
