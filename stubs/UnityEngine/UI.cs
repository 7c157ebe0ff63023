// Stand-in for the Unity engine: UI components, events and the sprite atlas.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    // Invoke calls the listeners present when it starts, in order
    public class UnityEvent
    {
        readonly List<UnityAction> Listeners = new List<UnityAction>();

        public void AddListener(UnityAction _Action)
        {
            Listeners.Add(_Action);
        }

        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction action in Listeners.ToArray())
            {
                action();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
        public bool raycastTarget = true;
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color disabledColor;
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = Color.white, disabledColor = Color.grey };

        // The Image on the button's object
        public Image image { get { return GetComponent<Image>(); } }
    }
}

namespace UnityEngine.U2D
{
    // The host fills it with sprites
    public class SpriteAtlas : Object
    {
        readonly Sprite[] Sprites;

        public SpriteAtlas(params Sprite[] _Sprites)
        {
            Sprites = _Sprites;
        }

        public Sprite GetSprite(string _Name)
        {
            // Returns the stored sprite itself, or null if no name matches; Unity's atlas returns
            // a clone of the match.
            return System.Array.Find(Sprites, s => s.name == _Name);
        }
    }
}
