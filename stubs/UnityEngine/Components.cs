// Stand-in for the Unity engine: the components, UI and services that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            // Here isPlaying stays true once set; in Unity it turns false when the clip ends.
            isPlaying = true;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public bool isStopped;

        public void SetDestination(Vector3 target)
        {
            // Only stores the target, and nothing moves, unlike Unity, which plans a path and
            // moves the agent.
            destination = target;
        }

        public void Stop()
        {
            isStopped = true;
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return value < 0 ? 0 : value > 1 ? 1 : value;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // max excluded
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept in a file in the working folder, so saved progress outlives a run
    public static class PlayerPrefs
    {
        const string Path = "PlayerPrefs.txt";
        static Dictionary<string, int> values = Load();

        static Dictionary<string, int> Load()
        {
            var loaded = new Dictionary<string, int>();
            if (File.Exists(Path))
                foreach (var line in File.ReadAllLines(Path))
                {
                    var pair = line.Split('=');
                    loaded[pair[0]] = int.Parse(pair[1]);
                }
            return loaded;
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            // Rewrites the whole file on each call, unlike Unity, which keeps changes in memory
            // until Save or a normal quit.
            values[key] = value;
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(Path, lines);
        }
    }

    public static class Application
    {
        public static string loadedLevelName => SceneManager.GetActiveScene().name;

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opening " + url);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}
