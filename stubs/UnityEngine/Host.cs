// A stand-in for the Unity engine: the host's side (not Unity API). It runs the frames in Unity's
// order, feeds input, clicks GUI buttons, reads what was drawn and logged, and builds a scene when
// one loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly HashSet<string> released = new HashSet<string>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedTime;
        internal static float levelLoadedAt;
        internal static string pendingLevel;
        internal static List<string> drawn = new List<string>();
        internal static string clicked;
        internal static HashSet<string> clickTaken = new HashSet<string>();

        /// <summary>Builds the objects of a scene when it loads, given its name.</summary>
        public static Action<string> SceneBuilder = name => { };
        /// <summary>Debug.Log lines not yet read.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>What OnGUI drew in the last frame: labels, and buttons in brackets.</summary>
        public static IReadOnlyList<string> Drawn { get { return drawn; } }

        internal static void Print(string line) { Log.Add(line); }

        /// <summary>Starts anew: an empty scene, time at zero, no input.</summary>
        public static void Reset()
        {
            foreach (var o in Object.all) o.destroyed = true;
            Object.all.Clear(); objects.Clear(); toDestroy.Clear(); kept.Clear(); methods.Clear();
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.axes.Clear(); released.Clear();
            Physics.Reset();
            Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0; Time.realtimeSinceStartup = 0;
            fixedTime = 0; levelLoadedAt = 0; pendingLevel = null; clicked = null;
            drawn = new List<string>(); Log.Clear();
            Application.loadedLevelName = "";
            SceneBuilder = name => { };
        }

        /// <summary>Loads a scene at once, as the first scene of a run.</summary>
        public static void Load(string name) { pendingLevel = name; FinishLoad(); }

        /// <summary>An event of a clip's art: the message sent to the animated object when the clip passes that time.</summary>
        public static void AddEvent(AnimationClip clip, float time, string function) { clip.events.Add((time, function)); }

        /// <summary>An object kept out of the running scene, to be cloned with Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name, false);
            g.prefab = true;
            return g;
        }

        public static void Hold(string key) { if (Input.held.Add(key)) Input.down.Add(key); }
        public static void Release(string key) { if (Input.held.Remove(key)) released.Add(key); }
        /// <summary>Held for the next frame only.</summary>
        public static void Press(string key) { Hold(key); pressed.Add(key); }
        static readonly HashSet<string> pressed = new HashSet<string>();
        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
        /// <summary>The GUI button with this text answers true in the next frame.</summary>
        public static void Click(string text) { clicked = text; }

        /// <summary>Runs frames of the given real length each.</summary>
        public static void Step(int frames = 1, float delta = 0.02f)
        {
            for (int i = 0; i < frames; i++) Frame(delta);
        }

        static void Frame(float delta)
        {
            foreach (var k in released) Input.up.Add(k);
            released.Clear();
            Time.realtimeSinceStartup += delta;
            Time.deltaTime = delta * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (var b in Scripts().Where(b => !b.started).ToList())
                if (Runs(b)) { b.started = true; Call(b, "Start"); }
            while (fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                fixedTime += Time.fixedDeltaTime;
                foreach (var b in Scripts().ToList()) if (Runs(b)) Call(b, "FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            foreach (var b in Scripts().ToList()) if (Runs(b)) Call(b, "Update");
            foreach (var b in Scripts().ToList())
                if (Runs(b)) foreach (var c in b.coroutines.ToList()) { if (!b.destroyed) c.Step(); }
            foreach (var b in Scripts().ToList()) b.coroutines.RemoveAll(c => c.done);
            foreach (var a in Live().SelectMany(g => g.GetComponents<Animation>()).ToList()) a.Advance(Time.deltaTime);
            foreach (var b in Scripts().ToList()) if (Runs(b)) Call(b, "LateUpdate");
            drawn = new List<string>();
            clickTaken.Clear();
            foreach (var b in Scripts().ToList()) if (Runs(b)) Call(b, "OnGUI");
            clicked = null;

            foreach (var d in toDestroy.Where(d => d.at <= Time.time).ToList()) { toDestroy.Remove(d); DestroyNow(d.obj); }
            if (pendingLevel != null) FinishLoad();
            Input.down.Clear(); Input.up.Clear();
            foreach (var k in pressed) Release(k);
            pressed.Clear();
        }

        static void FinishLoad()
        {
            string name = pendingLevel;
            pendingLevel = null;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.prefab && !kept.Contains(g)).ToList()) DestroyNow(g);
            toDestroy.RemoveAll(d => d.obj.destroyed);
            Application.loadedLevelName = name;
            levelLoadedAt = Time.time;
            SceneBuilder(name);
            foreach (var b in Scripts().ToList()) if (Runs(b)) Call(b, "OnLevelWasLoaded", 0);
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeSelf && g.inScene); }
        static IEnumerable<MonoBehaviour> Scripts() { return Live().SelectMany(g => g.GetComponents<MonoBehaviour>()); }
        static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeSelf && b.gameObject.inScene; }

        internal static void ScheduleDestroy(Object o, float at) { toDestroy.Add((o, at)); }
        internal static void KeepOnLoad(Object o) { kept.Add(o is Component c ? c.gameObject : (GameObject)o); }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in g.components.Where(c => !(c is Transform)).ToList()) DestroyNow(c);
                g.transform.destroyed = true;
                g.transform.SetParentLocal(null);
                objects.Remove(g);
                kept.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is Behaviour b && b.enabled && c.gameObject.activeSelf && c.awoken) Call(c, "OnDisable");
                if (c.awoken) Call(c, "OnDestroy");
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
            Object.all.Remove(o);
        }

        /// <summary>Calls a script method by name, as the engine does, private ones too. The argument
        /// is passed only where it fits the parameter; a parameterless method takes the call anyway.
        /// An IEnumerator method runs as a coroutine. False when nothing took the call.</summary>
        internal static bool Call(Component target, string name, object arg = null)
        {
            if (!(target is MonoBehaviour b)) return false;
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (Type t = target.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                methods[key] = m;
            }
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                if (arg == null || !ps[0].ParameterType.IsInstanceOfType(arg)) return false;
                args = new[] { arg };
            }
            try
            {
                var result = m.Invoke(target, args);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        /// <summary>An exception in a script is logged, not fatal.</summary>
        internal static void Report(Exception e)
        {
            Print("Exception: " + e.GetType().Name + ": " + e.Message + " at " + e.StackTrace?.Split('\n')[0].Trim());
        }
    }
}
