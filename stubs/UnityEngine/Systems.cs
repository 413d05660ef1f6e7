// Stand-in for Unity's engine services: time, input, physics parts, audio, rendering, screen, saved prefs, resources, URLs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1f;
    }

    public enum KeyCode { Space, LeftArrow, RightArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 acceleration;
        public static int touchCount;
        public static bool GetKey(KeyCode key) => keys.Contains(key);

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
                keys.Add(key);
            else
                keys.Remove(key);
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Only velocity moves a body here: there is no gravity, drag or mass, though Unity applies
        /// gravity to a Rigidbody by default.
        /// </summary>
        public Vector3 velocity;
        public Vector3 position { get => transform.position; set => transform.position = value; }
    }

    // A sphere of the given radius about the object's position.
    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only raises the flag and nothing is heard. isPlaying stays true until Stop, while
        /// in Unity it turns false when a clip that does not loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var offset) ? offset : new Vector2(0f, 0f);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
        public float aspect = 1f;
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    // Keeps its ints as key=value lines in a file in the working directory.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            File.WriteAllLines(FileName, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> served = new Dictionary<string, Object>();

        public static Object Load(string path) => served.TryGetValue(path, out var prefab) ? prefab : null;
        public static Object Load(string path, Type systemTypeInstance) => Load(path);

        // A prefab sits outside the scene until it is cloned; a served one is loaded by its name.
        public static GameObject Prefab(string name, bool serve)
        {
            var prefab = new GameObject(name);
            Engine.scene.Remove(prefab);
            if (serve)
                served[name] = prefab;
            return prefab;
        }
    }

    public static class Application
    {
        // No browser here: the address is written out.
        public static void OpenURL(string url) => Console.WriteLine(url);
    }
}
