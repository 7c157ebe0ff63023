/*
 * Gives the tests a shared way to start a scene and act on it, plus lookups by object name that
 * read text, sprites, audio and animator triggers. Open resets the engine, the random seed and
 * PlayerPrefs before any scene code runs, so each test starts from the same state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the example program does and drives it with the program's own commands.
/// </summary>
static class World
{
    public static void Open(string _Scene, int _StoryIndex = 0)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        PlayerPrefs.DeleteAll();
        // Zero leaves the StoryIndex key absent instead of storing 0.
        if (_StoryIndex > 0)
        {
            PlayerPrefs.SetInt("StoryIndex", _StoryIndex);
        }
        Program.Open(_Scene);
    }

    public static void Do(params string[] _Lines)
    {
        foreach (string line in _Lines)
        {
            Program.Run(line);
        }
    }

    // Frames until the condition holds, at most _Seconds
    public static void Until(Func<bool> _Done, float _Seconds = 10)
    {
        // Frames are stepped until the condition holds or _Seconds / Engine.Step frames have run;
        // the final assert fails a test that timed out.
        for (int i = 0; i < _Seconds / Engine.Step && !_Done(); i++)
        {
            Engine.Frame();
        }
        Assert.True(_Done());
    }

    public static T Get<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public static bool Shown(string _Name)
    {
        // GameObject converts to false when Find returns null, so both missing and inactive
        // objects read as not shown.
        return GameObject.Find(_Name);
    }

    public static string Text(string _Name)
    {
        return GameObject.Find(_Name).GetComponent<Text>().text;
    }

    public static string Sprite(string _Name)
    {
        GameObject obj = GameObject.Find(_Name);
        SpriteRenderer img = obj.GetComponent<SpriteRenderer>();
        // A SpriteRenderer takes priority, and the UI Image is read only when none is present.
        return img ? img.sprite.name : obj.GetComponent<Image>().sprite.name;
    }

    public static AudioSource Audio(string _Name)
    {
        return GameObject.Find(_Name).GetComponent<AudioSource>();
    }

    public static string Trigger(string _Name)
    {
        return GameObject.Find(_Name).GetComponent<Animator>().LastTrigger;
    }
}
