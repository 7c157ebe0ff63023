/*
 * Drives the game from text commands. Main opens PlayerPrefs, seeds Random when a second argument
 * is given and builds the start scene, then runs each stdin line until input ends. Run splits a
 * line into a command and its numbers and sends it to Engine (a wait or simulated mouse frames),
 * to a button's onClick, or to Show, which prints the visible state of the active objects. Open
 * must come before any command, because it creates the cross-scene StoryManager and LocalData,
 * registers the scene builders and loads the first scene.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the scenes, runs the frames and feeds the player's input from stdin.
/// </summary>
public static class Program
{
    public static void Main(string[] _Args)
    {
        PlayerPrefs.Open("PlayerPrefs.txt");
        // The seed is parsed outside the try below, so a second argument that is not an integer
        // ends the program with an exception.
        if (_Args.Length > 1)
        {
            UnityEngine.Random.InitState(int.Parse(_Args[1]));
        }
        Open(_Args.Length > 0 ? _Args[0] : "Main");
        string line;
        // ReadLine gives null at the end of input, which ends the loop and the program.
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // A failing command, such as 'tap 1' with too few words (IndexOutOfRangeException)
                // or a number that cannot be parsed, is reported here, and the loop goes on with
                // the next line.
                Console.WriteLine("Error: " + e.Message);
            }
        }
    }

    /// <summary>
    /// The objects that live across scenes, then the named scene.
    /// </summary>
    public static void Open(string _Scene)
    {
        Screen.SetResolution(720, 1280, false);
        new GameObject("StoryManager").AddComponent<StoryManager>();
        new GameObject("LocalData").AddComponent<LocalData>();
        Scenes.Register();
        Engine.Load(_Scene);
    }

    public static void Run(string _Line)
    {
        string[] word = _Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // An empty or all-space line has no words, so it falls through to the help text.
        switch (word.Length > 0 ? word[0] : string.Empty)
        {
            case "wait":
                Engine.Run(Num(word[1]));
                break;
            case "press":
                Press(word[1]);
                break;
            case "tap":
                // A tap is a swipe that starts and ends at the same world point.
                Swipe(Num(word[1]), Num(word[2]), Num(word[1]), Num(word[2]));
                break;
            case "swipe":
                Swipe(Num(word[1]), Num(word[2]), Num(word[3]), Num(word[4]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Commands: wait S | press NAME | tap X Y | swipe X1 Y1 X2 Y2 | show");
                break;
        }
    }

    static float Num(string _Str)
    {
        // Invariant culture makes '.' the decimal point whatever the machine's locale.
        return float.Parse(_Str, CultureInfo.InvariantCulture);
    }

    // Only an active, interactable button can be pressed
    static void Press(string _Name)
    {
        GameObject obj = GameObject.Find(_Name);
        // A missing object gives null, so btn stays null and the else branch reports the name.
        Button btn = obj ? obj.GetComponent<Button>() : null;
        if (btn && btn.interactable)
        {
            btn.onClick.Invoke();
        }
        else
        {
            Console.WriteLine(_Name + " cannot be pressed");
        }
    }

    // Down at the first world point for a frame, up at the second for the next
    static void Swipe(float _X1, float _Y1, float _X2, float _Y2)
    {
        Camera cam = Camera.main;
        if (!cam)
        {
            Console.WriteLine("No camera in this scene");
            return;
        }
        // WorldToScreenPoint turns world units into pixels. With the 720x1280 screen set in Open
        // and a camera of orthographicSize 5 at (0,0,-10), one unit is 1280/10 = 128 px, so world
        // (0,-2) becomes (360, 384).
        Engine.Mouse(cam.WorldToScreenPoint(new Vector3(_X1, _Y1, 0)), true);
        // Each mouse state gets its own frame, so scripts see the press and the release in
        // different frames.
        Engine.Frame();
        Engine.Mouse(cam.WorldToScreenPoint(new Vector3(_X2, _Y2, 0)), false);
        Engine.Frame();
    }

    // One line for each active object that shows something
    static void Show()
    {
        Console.WriteLine("Scene " + Application.loadedLevelName);
        foreach (GameObject obj in Engine.Objects)
        {
            if (!obj.activeInHierarchy)
            {
                continue;
            }
            string line = string.Empty;
            SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
            // Position is printed only for objects that have a sprite or a 2D collider.
            if (sprite || obj.GetComponent<BoxCollider2D>())
            {
                line += " at " + obj.transform.position;
            }
            if (sprite)
            {
                line += string.Format(CultureInfo.InvariantCulture, " sprite={0} alpha={1:0.00}", Name(sprite.sprite), sprite.color.a);
            }
            Text txt = obj.GetComponent<Text>();
            TextMesh mesh = obj.GetComponent<TextMesh>();
            if (txt || mesh)
            {
                // When an object has both, the UI Text is printed rather than the TextMesh.
                line += " text=\"" + (txt ? txt.text : mesh.text) + "\"";
            }
            Image img = obj.GetComponent<Image>();
            if (img)
            {
                line += string.Format(CultureInfo.InvariantCulture, " image={0} fill={1:0.00} alpha={2:0.00}", Name(img.sprite), img.fillAmount, img.color.a);
            }
            Button btn = obj.GetComponent<Button>();
            if (btn)
            {
                line += " interactable=" + btn.interactable;
            }
            Animator anim = obj.GetComponent<Animator>();
            if (anim && anim.LastTrigger != null)
            {
                line += " trigger=" + anim.LastTrigger;
            }
            AudioSource audio = obj.GetComponent<AudioSource>();
            if (audio)
            {
                line += " clip=" + Name(audio.clip) + " playing=" + audio.isPlaying + " mute=" + audio.mute + " oneshot=" + Name(audio.LastOneShot);
            }
            // Objects that have none of these components print nothing.
            if (line.Length > 0)
            {
                Console.WriteLine(obj.name + ":" + line);
            }
        }
    }

    static string Name(UnityEngine.Object _Asset)
    {
        // Unity's bool conversion treats a null asset as false, which prints '-'.
        return _Asset ? _Asset.name : "-";
    }
}
