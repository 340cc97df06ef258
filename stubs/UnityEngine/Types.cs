// A stand-in for the Unity engine, not the engine: values, settings and the plain components that
// the game's scripts use. Nothing here renders, plays sound or reads a device; components only
// remember what they were told, for the host to show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Ints kept in a small file, read back after a restart; PLAYERPREFS_PATH or path moves it.</summary>
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "PlayerPrefs.txt");

        static Dictionary<string, int> Read()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        public static bool HasKey(string key) => Read().ContainsKey(key);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to, never including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Min(float a, float b) => Math.Min(a, b);
    }

    public static class Application
    {
        /// <summary>The folder that holds StreamingAssets; the program's own folder unless set.</summary>
        public static string dataPath { get; set; } = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>The assets packed into the build: here the Resources folder beside the program.</summary>
    public static class Resources
    {
        /// <summary>The text asset of that name, without its .json extension; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class Display
    {
        public static Display main = new Display();
        public int systemWidth => Screen.width;
        public int systemHeight => Screen.height;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
    }

    public class Canvas : Component
    {
        public bool overrideSorting;
        public int sortingOrder;
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        /// <summary>Plays after a delay in samples.</summary>
        public void Play(ulong delay) => isPlaying = true;

        public void Pause() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool loop;
        public float emissionRate;
        public float startDelay;
        public float startLifetime = 5;
        public float duration = 5;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;
    }

    /// <summary>What a host hands to OnCollisionEnter2D: the other object of the collision.</summary>
    public class Collision2D
    {
        public Transform transform { get; }

        public Collision2D(Transform other)
        {
            transform = other;
        }
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}
