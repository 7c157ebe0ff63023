// Stand-in for the Unity engine: time, input, screen, resources, saved preferences, logging and
// scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    // The host sets the mouse through Engine.Mouse
    public static class Input
    {
        internal static bool Held;
        internal static bool WasHeld;
        internal static bool Down;
        internal static bool Up;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int _Button)
        {
            // Only button 0 is tracked; any other button always reads false here, unlike Unity.
            return _Button == 0 && Down;
        }

        public static bool GetMouseButtonUp(int _Button)
        {
            return _Button == 0 && Up;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 720;
        public static int height { get; private set; } = 1280;

        public static void SetResolution(int _Width, int _Height, bool _FullScreen)
        {
            // The full-screen flag is ignored here; in Unity it sets the window mode.
            width = _Width;
            height = _Height;
        }
    }

    // Reads the Resources folder beside the program
    public static class Resources
    {
        static string Path_Of(string _Path, string _Ext)
        {
            return Path.Combine(AppContext.BaseDirectory, "Resources", _Path + _Ext);
        }

        static string Ext<T>()
        {
            return typeof(T) == typeof(Sprite) ? ".png" : typeof(T) == typeof(AudioClip) ? ".wav" : ".json";
        }

        static T Make<T>(string _File) where T : Object
        {
            // Only a TextAsset gets the file's contents; any other type, Sprite and AudioClip
            // included, is a blank new instance named after the file, unlike Unity, which loads
            // the asset's data.
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset(File.ReadAllText(_File)) : (Object)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileNameWithoutExtension(_File);
            return (T)asset;
        }

        public static T Load<T>(string _Path) where T : Object
        {
            string file = Path_Of(_Path, Ext<T>());
            return File.Exists(file) ? Make<T>(file) : null;
        }

        // Sorted by name
        public static T[] LoadAll<T>(string _Folder) where T : Object
        {
            string dir = Path_Of(_Folder, string.Empty);
            if (!Directory.Exists(dir))
            {
                return new T[0];
            }
            return Directory.GetFiles(dir, "*" + Ext<T>()).OrderBy(f => f, StringComparer.Ordinal).Select(Make<T>).ToArray();
        }
    }

    // Kept in a plain text file once the host names one, else in memory
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> Values = new Dictionary<string, int>();
        static string FilePath;

        public static void Open(string _Path)
        {
            FilePath = _Path;
            Values.Clear();
            if (File.Exists(_Path))
            {
                foreach (string line in File.ReadAllLines(_Path))
                {
                    string[] pair = line.Split('=');
                    Values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static int GetInt(string _Key, int _Default = 0)
        {
            return Values.TryGetValue(_Key, out int value) ? value : _Default;
        }

        public static void SetInt(string _Key, int _Value)
        {
            Values[_Key] = _Value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            if (FilePath != null)
            {
                File.WriteAllLines(FilePath, Values.Select(v => v.Key + "=" + v.Value));
            }
        }
    }

    public static class Debug
    {
        public static void Log(object _Message)
        {
            Console.WriteLine(_Message);
        }

        public static void LogWarning(object _Message)
        {
            Console.WriteLine("Warning: " + _Message);
        }

        public static void LogError(object _Message)
        {
            Console.WriteLine("Error: " + _Message);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string _Name)
        {
            SceneManagement.SceneManager.LoadScene(_Name);
        }
    }

    public class WaitForSeconds
    {
        public readonly float Seconds;

        public WaitForSeconds(float _Seconds)
        {
            Seconds = _Seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float _Min, float _Max)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the frame
        public static void LoadScene(string _Name)
        {
            Engine.PendingScene = _Name;
        }
    }
}
