// Stand-in of the Unity engine (not Unity itself): the player loop that the host drives frame by
// frame, scene loading through builders the host registers, and the host's input, overlaps and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Builders by scene name; each creates the objects of its scene.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Axis values ("Horizontal", "Vertical") and held buttons (action names, "mouse0").</summary>
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> held = new HashSet<string>();
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static int frame;
        public static bool quit;
        internal static string pendingScene;
        internal static readonly Dictionary<GameObject, int> destroyAt = new Dictionary<GameObject, int>();
        static readonly List<Overlap> overlaps = new List<Overlap>();
        static readonly List<Routine> routines = new List<Routine>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        class Overlap { public Collider a, b; public bool inside, ended; }
        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public int frame; }

        /// <summary>Every object goes and the builder of that scene runs.</summary>
        public static void Load(string name)
        {
            objects = new List<GameObject>();
            overlaps.Clear(); routines.Clear(); destroyAt.Clear();
            pendingScene = null;
            scene = name;
            Console.WriteLine("scene: " + name);
            scenes[name]();
        }

        /// <summary>Takes the object out of the scene and keeps it as a prefab under that path.</summary>
        public static void Prefab(string path, GameObject go)
        {
            Remove(go);
            Resources.assets[path] = go;
        }

        /// <summary>One frame: Awake/Start, FixedUpdate, trigger messages, Update, coroutines, end of frame.</summary>
        public static void Step()
        {
            frame++;
            for (bool any = true; any;)
            {
                any = false;
                // Awake and Start run back to back here, one behaviour after another, and only for
                // a script that is enabled on an active object. Unity calls Awake on an active
                // object even while its script is disabled, and for the objects of a newly loaded
                // scene it calls every Awake before any Start.
                foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
                {
                    b.started = any = true;
                    Invoke(b, "Awake");
                    Invoke(b, "Start");
                }
            }
            // FixedUpdate runs exactly once per Step here, while Unity runs it zero or more times
            // in a frame, as often as the fixed timestep fits.
            Call("FixedUpdate");
            Triggers();
            Call("Update");
            Resume(false);
            Resume(true);
            foreach (GameObject go in destroyAt.Where(d => d.Value <= frame).Select(d => d.Key).ToList())
            {
                destroyAt.Remove(go);
                Remove(go);
                go.activeSelf = false;
                go.transform.parent = null;
            }
            if (pendingScene != null) { Load(pendingScene); }
        }

        public static void Touch(GameObject a, GameObject b)
        {
            overlaps.Add(new Overlap { a = a.GetComponent<Collider>(), b = b.GetComponent<Collider>() });
        }

        public static void Leave(GameObject a, GameObject b)
        {
            foreach (Overlap o in overlaps.Where(o => o.a.gameObject == a && o.b.gameObject == b)) { o.ended = true; }
        }

        /// <summary>A pointer click on an active object, delivered to its IPointerClickHandlers.</summary>
        public static void Click(GameObject go)
        {
            if (!go.activeInHierarchy) { return; }
            foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>())
            {
                Guard(() => h.OnPointerClick(new PointerEventData()));
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Call(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) { Invoke(b, method); }
            }
        }

        /// <summary>Calls a message method by name, as the engine does; an exception is printed and the frame goes on.</summary>
        internal static void Invoke(object target, string method, params object[] args)
        {
            if (!messages.TryGetValue((target.GetType(), method), out MethodInfo m))
            {
                m = messages[(target.GetType(), method)] = target.GetType().GetMethod(method, Flags, null, args.Length == 0 ? Type.EmptyTypes : new[] { typeof(Collider) }, null);
            }
            if (m != null) { Guard(() => m.Invoke(target, args)); }
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Print(e is TargetInvocationException t ? t.InnerException : e); }
        }

        static void Print(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }

        static void Triggers()
        {
            var now = overlaps.Select(o => (o, on: !o.ended && o.a.gameObject.activeInHierarchy && o.b.gameObject.activeInHierarchy)).ToList();
            foreach ((Overlap o, bool on) in now)
            {
                string message = on ? (o.inside ? "OnTriggerStay" : "OnTriggerEnter") : (o.inside ? "OnTriggerExit" : null);
                o.inside = on;
                if (message == null) { continue; }
                Send(o.a.gameObject, message, o.b);
                Send(o.b.gameObject, message, o.a);
            }
            overlaps.RemoveAll(o => o.ended);
        }

        static void Send(GameObject go, string message, Collider other)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.started).ToList()) { Invoke(b, message, other); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            if (Advance(r)) { routines.Add(r); }
            return new Coroutine();
        }

        /// <summary>Runs the routine to its next yield; nested IEnumerators run inside it. False when it has ended.</summary>
        static bool Advance(Routine r)
        {
            r.frame = frame;
            try
            {
                while (r.stack.Count > 0)
                {
                    IEnumerator top = r.stack.Peek();
                    if (!top.MoveNext()) { r.stack.Pop(); continue; }
                    if (top.Current is IEnumerator inner) { r.stack.Push(inner); continue; }
                    r.wait = top.Current;
                    return true;
                }
            }
            catch (Exception e) { Print(e); }
            return false;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                // Only WaitForEndOfFrame is told apart here: every other yielded value resumes the
                // routine on the next Step. In Unity a yielded WaitForSeconds holds the routine
                // for that time, and a yielded Coroutine holds it until that routine ends.
                if ((r.wait is WaitForEndOfFrame) != endOfFrame || (!endOfFrame && r.frame == frame)) { continue; }
                if (!Advance(r)) { routines.Remove(r); }
            }
        }

        static void Remove(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) { Remove(child.gameObject); }
        }
    }
}
