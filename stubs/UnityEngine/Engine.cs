// Stand-in for the Unity engine: the frame loop that the host calls, with the lifecycle calls,
// the mouse, coroutines and scene loading. Not part of Unity's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // One frame, and the fixed step
        public const float Step = 0.02f;

        // Every live object and component, in creation order
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Component> Components = new List<Component>();

        // Scene builders by name, registered by the host
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal static int FrameCount;
        internal static string PendingScene;
        static bool Building;
        static readonly List<Routine> Routines = new List<Routine>();
        static readonly Dictionary<string, MethodInfo> Methods = new Dictionary<string, MethodInfo>();

        class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public int Frame;
            public float Wake;
        }

        public static void Frame()
        {
            FrameCount++;
            // Each frame advances game time by exactly one Step, so deltaTime is always 0.02 and
            // FixedUpdate below runs once per frame; in Unity frame time varies and FixedUpdate
            // can run zero or several times in one frame.
            Time.time = FrameCount * Step;
            Time.deltaTime = Step;
            Input.Down = Input.Held && !Input.WasHeld;
            Input.Up = !Input.Held && Input.WasHeld;
            Input.WasHeld = Input.Held;
            foreach (Component c in Components)
            {
                if (c is AudioSource a && a.isPlaying && a.enabled && a.gameObject.activeInHierarchy)
                {
                    a.time += Step;
                }
            }
            Call("FixedUpdate", null);
            // OnMouseDown fires only on a button-down frame and only for the one BoxCollider2D
            // with the lowest z whose box holds the cursor's world point; Unity instead casts a
            // ray from the camera and also accepts other kinds of collider.
            GameObject hit = Input.Down && Camera.main ? Hit(Camera.main.ScreenToWorldPoint(Input.mousePosition)) : null;
            if (hit)
            {
                Call("OnMouseDown", hit);
            }
            Call("Update", null);
            foreach (Routine r in Routines.ToArray())
            {
                if (r.Frame < FrameCount && Time.time >= r.Wake - 0.001f && Routines.Contains(r))
                {
                    Advance(r);
                }
            }
            if (PendingScene != null)
            {
                Load(PendingScene);
            }
        }

        // Frames for that many seconds of game time
        public static void Run(float _Seconds)
        {
            for (int i = 0; i < Math.Round(_Seconds / Step); i++)
            {
                Frame();
            }
        }

        // The mouse as the host sees it, in screen pixels
        public static void Mouse(Vector3 _ScreenPos, bool _Held)
        {
            Input.mousePosition = _ScreenPos;
            Input.Held = _Held;
        }

        // Destroys every object not kept, then builds the named scene
        public static void Load(string _Name)
        {
            PendingScene = null;
            foreach (GameObject obj in Objects.ToArray())
            {
                if (obj.transform.parent == null && !obj.Kept)
                {
                    Object.Destroy(obj);
                }
            }
            Application.loadedLevelName = _Name;
            Building = true;
            if (Scenes.TryGetValue(_Name, out Action build))
            {
                build();
            }
            else
            {
                Debug.Log("Scene " + _Name + " has no builder: empty scene");
            }
            Building = false;
            foreach (GameObject obj in Objects.ToArray())
            {
                if (obj.transform.parent == null)
                {
                    Wake(obj);
                }
            }
            Starts();
        }

        // A new world: no objects, clocks and input back at zero
        public static void Reset()
        {
            Objects.Clear();
            Components.Clear();
            Routines.Clear();
            FrameCount = 0;
            Time.time = Time.deltaTime = 0;
            PendingScene = null;
            Input.Held = Input.WasHeld = Input.Down = Input.Up = false;
        }

        // Awake once for each component of an active object, deferred while a scene builds
        internal static void Wake(GameObject _Obj)
        {
            if (Building || !_Obj.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in _Obj.Parts.ToArray())
            {
                if (!c.Awoken)
                {
                    c.Awoken = true;
                    Invoke(c, "Awake");
                }
            }
            foreach (Transform child in _Obj.transform.Children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        static bool Live(Component _Part)
        {
            return _Part is MonoBehaviour m && m.enabled && m.Awoken && m.gameObject.activeInHierarchy;
        }

        // Pending Starts in creation order, until no more are pending
        static void Starts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (Component c in Components.ToArray())
                {
                    if (!c.Started && Live(c))
                    {
                        c.Started = again = true;
                        Invoke(c, "Start");
                    }
                }
            }
        }

        // The method on every live behaviour (of one object if given), after pending Starts
        static void Call(string _Method, GameObject _Only)
        {
            Starts();
            foreach (Component c in (_Only == null ? Components : _Only.Parts).ToArray())
            {
                if (Live(c) && c.Started)
                {
                    Invoke(c, _Method);
                }
            }
        }

        // The nearest active collider under the point
        static GameObject Hit(Vector3 _Point)
        {
            BoxCollider2D hit = null;
            foreach (Component c in Components)
            {
                if (c is BoxCollider2D box && box.enabled && box.gameObject.activeInHierarchy
                    && Math.Abs(_Point.x - box.transform.position.x) <= box.size.x / 2
                    && Math.Abs(_Point.y - box.transform.position.y) <= box.size.y / 2
                    && (hit == null || box.transform.position.z < hit.transform.position.z))
                {
                    hit = box;
                }
            }
            return hit ? hit.gameObject : null;
        }

        static void Invoke(Component _Part, string _Method)
        {
            string key = _Part.GetType().FullName + "." + _Method;
            if (!Methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = _Part.GetType(); method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethod(_Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Methods[key] = method;
            }
            if (method != null)
            {
                Safe(() => method.Invoke(_Part, null));
            }
        }

        // An exception is logged and the frame goes on
        static void Safe(Action _Action)
        {
            try
            {
                _Action();
            }
            catch (Exception e)
            {
                Debug.LogError((e is TargetInvocationException t ? t.InnerException : e).ToString());
            }
        }

        internal static void StartCoroutine(MonoBehaviour _Owner, IEnumerator _Body)
        {
            Routine r = new Routine { Owner = _Owner, Body = _Body };
            Routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine _Routine)
        {
            bool more = false;
            Safe(() => more = _Routine.Body.MoveNext());
            if (!more)
            {
                Routines.Remove(_Routine);
                return;
            }
            _Routine.Frame = FrameCount;
            // Any yielded value other than WaitForSeconds resumes on the next frame, unlike Unity,
            // where waits such as WaitUntil or WaitForEndOfFrame are honoured.
            _Routine.Wake = _Routine.Body.Current is WaitForSeconds w ? Time.time + w.Seconds : 0;
        }

        // Coroutines of inactive or destroyed objects stop
        internal static void StopRoutines()
        {
            Routines.RemoveAll(r => !r.Owner.gameObject.activeInHierarchy);
        }
    }
}
