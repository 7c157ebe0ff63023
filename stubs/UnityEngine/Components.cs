// Stand-in for the Unity engine: the components and assets the scripts use. Nothing is drawn or
// heard; each keeps the state that the scripts set and read.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string _Text)
        {
            text = _Text;
        }
    }

    // An orthographic camera
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        float Unit { get { return 2 * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 _Pos)
        {
            Vector3 cam = transform.position;
            return new Vector3(cam.x + (_Pos.x - Screen.width / 2f) * Unit, cam.y + (_Pos.y - Screen.height / 2f) * Unit, cam.z + _Pos.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 _Pos)
        {
            Vector3 cam = transform.position;
            return new Vector3((_Pos.x - cam.x) / Unit + Screen.width / 2f, (_Pos.y - cam.y) / Unit + Screen.height / 2f, _Pos.z - cam.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    // Remembers the last trigger set
    public class Animator : Behaviour
    {
        public string LastTrigger;

        public void SetTrigger(string _Name)
        {
            LastTrigger = _Name;
        }
    }

    // time runs while it plays; the engine moves it on each frame
    public class AudioSource : Behaviour
    {
        float Volume = 1;

        public AudioClip clip;
        public bool mute;
        public float panStereo;
        public float time;
        public AudioClip LastOneShot;

        public bool isPlaying { get; private set; }

        // Kept within 0..1
        public float volume
        {
            get { return Volume; }
            set { Volume = Mathf.Clamp(value, 0f, 1f); }
        }

        public void Play()
        {
            time = 0;
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip _Clip, float _Volume = 1)
        {
            LastOneShot = _Clip;
        }
    }
}
