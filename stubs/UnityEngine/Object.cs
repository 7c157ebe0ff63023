// Stand-in for the Unity engine: objects, game objects, components and transforms.
// Nothing is rendered; this keeps the scene graph and the lifecycle that the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool Destroyed;

        // False when null or destroyed
        public static implicit operator bool(Object _Obj)
        {
            // A destroyed object is false only through this conversion: there is no == overload,
            // so it still compares unequal to null, unlike Unity, where it equals null.
            return !ReferenceEquals(_Obj, null) && !_Obj.Destroyed;
        }

        // The first T on an active object, in creation order
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component c in Engine.Components)
            {
                if (c is T t && c.gameObject.activeInHierarchy)
                {
                    return t;
                }
            }
            return null;
        }

        public static GameObject Instantiate(GameObject _Original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(_Original, null, map);
            // References into the copied hierarchy point at their copies
            foreach (Component made in map.Values.OfType<Component>())
            {
                for (Type t = made.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(made) is Object o && map.TryGetValue(o, out Object to))
                        {
                            f.SetValue(made, to);
                        }
                    }
                }
            }
            copy.SetActive(_Original.activeSelf);
            return copy;
        }

        static GameObject Copy(GameObject _Src, Transform _Parent, Dictionary<Object, Object> _Map)
        {
            // The root copy stays inactive until its references are mended
            GameObject obj = new GameObject(_Src.name);
            obj.Active = _Parent != null && _Src.Active;
            obj.transform.SetParent(_Parent);
            obj.transform.Local = _Src.transform.Local;
            obj.transform.localScale = _Src.transform.localScale;
            _Map[_Src] = obj;
            _Map[_Src.transform] = obj.transform;
            foreach (Component c in _Src.Parts)
            {
                if (!(c is Transform))
                {
                    _Map[c] = obj.Attach(c.Clone());
                }
            }
            foreach (Transform child in _Src.transform.Children.ToArray())
            {
                Copy(child.gameObject, obj.transform, _Map);
            }
            return obj;
        }

        // Coroutines are checked once for the whole tree
        public static void Destroy(GameObject _Obj)
        {
            // Removal happens at once, unlike Unity's Destroy, which waits for the end of the
            // frame, so later code in the same frame no longer finds the object or its components.
            Remove(_Obj);
            Engine.StopRoutines();
        }

        static void Remove(GameObject _Obj)
        {
            foreach (Transform child in _Obj.transform.Children.ToArray())
            {
                Remove(child.gameObject);
            }
            _Obj.transform.SetParent(null);
            _Obj.Destroyed = true;
            foreach (Component c in _Obj.Parts)
            {
                c.Destroyed = true;
                Engine.Components.Remove(c);
            }
            Engine.Objects.Remove(_Obj);
        }

        // Kept across scene loads
        public static void DontDestroyOnLoad(Object _Target)
        {
            GameObject obj = _Target as GameObject ?? ((Component)_Target).gameObject;
            obj.Kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Parts = new List<Component>();
        internal bool Active = true;
        internal bool Kept;

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return Active; } }
        public bool activeInHierarchy
        {
            get { return Active && !Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string _Name)
        {
            name = _Name;
            Engine.Objects.Add(this);
            transform = Attach(new Transform());
        }

        // The first active object of that name
        public static GameObject Find(string _Name)
        {
            return Engine.Objects.Find(o => o.name == _Name && o.activeInHierarchy);
        }

        public void SetActive(bool _Value)
        {
            Active = _Value;
            Engine.Wake(this);
            Engine.StopRoutines();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Attach(new T());
            Engine.Wake(this);
            return c;
        }

        internal T Attach<T>(T _Part) where T : Component
        {
            _Part.gameObject = this;
            Parts.Add(_Part);
            Engine.Components.Add(_Part);
            return _Part;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in Parts)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        // This object first, then its children depth first
        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too, unlike Unity's default, which returns a
            // component only from an active object.
            T found = GetComponent<T>();
            foreach (Transform child in transform.Children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }
    }

    public class Component : Object
    {
        internal bool Awoken;
        internal bool Started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal Component Clone()
        {
            Component c = (Component)MemberwiseClone();
            c.Awoken = c.Started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs to the first yield now; stops when the object goes inactive
        public void StartCoroutine(IEnumerator _Routine)
        {
            Engine.StartCoroutine(this, _Routine);
        }

        public static void print(object _Message)
        {
            Debug.Log(_Message);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        internal Vector3 Local;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // World position is the plain sum of local offsets up the parent chain; parent scale
            // and rotation do not apply as they would in Unity.
            get { return parent == null ? Local : parent.position + Local; }
            set { Local = parent == null ? value : value - parent.position; }
        }

        // Keeps the world position
        public void SetParent(Transform _Parent)
        {
            Vector3 world = position;
            parent?.Children.Remove(this);
            parent = _Parent;
            _Parent?.Children.Add(this);
            position = world;
        }
    }
}
