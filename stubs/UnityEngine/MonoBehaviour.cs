// Stand-in for the Unity engine: MonoBehaviour (messages found by reflection, Invoke, coroutines),
// the yield instructions, and the host side EngineHost that runs the frame loop in place of the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of the scripts; the engine calls their messages (Awake, OnEnable, Start, Update ...).</summary>
    public class MonoBehaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        internal bool awoken, live, started;

        /// <summary>Changing it calls OnEnable/OnDisable (when its object is active).</summary>
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                RefreshEnabled();
            }
        }

        /// <summary>Calls OnEnable or OnDisable when the "awake, enabled and active" state changes.</summary>
        internal void RefreshEnabled()
        {
            bool should = awoken && enabled && !destroyed && go.activeInHierarchy;
            if (should == live) return;
            live = should;
            EngineHost.Send(this, should ? "OnEnable" : "OnDisable");
        }

        public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }

        public void CancelInvoke(string methodName) { EngineHost.CancelInvokes(this, methodName); }

        /// <summary>Runs the routine up to its first yield now, then each frame as its yields allow.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineHost.StartRoutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            foreach (var c in EngineHost.coroutines)
                if (c.owner == this) c.done = true;
        }
    }

    /// <summary>Waits the given seconds of game time.</summary>
    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Something that finishes later; a coroutine yielding it resumes when isDone.</summary>
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    /// <summary>A running coroutine (it may yield WaitForSeconds, an AsyncOperation, or anything else for one frame).</summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        AsyncOperation wait;
        int resumeFrame;
        double resumeAt;

        internal Coroutine() { }

        internal bool Ready()
        {
            if (wait != null) return wait.isDone;
            return EngineHost.frameCount >= resumeFrame && EngineHost.time >= resumeAt - 1e-6;
        }

        internal void Step()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more)
            {
                done = true;
                return;
            }
            object y = routine.Current;
            // Only AsyncOperation and WaitForSeconds are waited on. Yielding another Coroutine or
            // an IEnumerator resumes after one frame, not after that routine ends as it would in
            // Unity.
            wait = y as AsyncOperation;
            resumeFrame = EngineHost.frameCount + 1;
            resumeAt = y is WaitForSeconds w ? EngineHost.time + w.seconds : 0;
        }
    }

    /// <summary>The host's side of the stand-in engine (not Unity API): the scene's roots and the frame loop.</summary>
    public static class EngineHost
    {
        /// <summary>
        /// Every Frame advances game time by exactly this step, whatever the wall-clock time,
        /// unlike the Unity player, whose frame time varies.
        /// </summary>
        internal const float DeltaTime = 1f / 30f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static List<Action> nextFrame = new List<Action>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static double time;
        internal static int frameCount;
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        internal class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public bool cancelled;
        }

        /// <summary>A new, active scene-root placeholder object (stands for a prefab the project does not have).</summary>
        public static GameObject CreatePlaceholder(string name)
        {
            var go = new GameObject(name);
            go.placeholder = true;
            return go;
        }

        /// <summary>One frame of 1/30 s game time.</summary>
        public static void Frame()
        {
            frameCount++;
            time += DeltaTime;
            keysDown = pressed;
            pressed = new HashSet<KeyCode>();
            var actions = nextFrame;
            nextFrame = new List<Action>();
            foreach (var a in actions)
            {
                try { a(); }
                catch (Exception e) { Debug.LogException(e); }
            }
            var all = new List<MonoBehaviour>();
            foreach (var go in AllObjects())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is MonoBehaviour mb) all.Add(mb);
            foreach (var mb in all)
                if (!mb.started && Runs(mb)) { mb.started = true; Send(mb, "Start"); }
            // FixedUpdate is sent once per frame here, while Unity runs it on its own fixed
            // timestep, which can mean zero or several calls in one frame.
            foreach (var mb in all) if (mb.started && Runs(mb)) Send(mb, "FixedUpdate");
            foreach (var mb in all) if (mb.started && Runs(mb)) Send(mb, "Update");
            RunInvokes();
            RunCoroutines();
            RunDestroys();
            keysDown.Clear();
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.go.activeInHierarchy; }

        /// <summary>Frames for that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / DeltaTime);
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Runs the action at the start of the next frame.</summary>
        public static void NextFrame(Action action) { nextFrame.Add(action); }

        /// <summary>Input.GetKeyDown(key) is true during the next frame.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        public static void Pause(bool paused)
        {
            foreach (var mb in Behaviours()) Send(mb, "OnApplicationPause", paused, true);
        }

        public static void Quit()
        {
            Pause(true);
            foreach (var mb in Behaviours()) Send(mb, "OnApplicationQuit");
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in AllObjects())
                foreach (var c in go.components)
                    if (c is MonoBehaviour mb && mb.awoken) list.Add(mb);
            return list;
        }

        public static IEnumerable<GameObject> Roots() { return roots.ToArray(); }

        /// <summary>The object at "Root/Child/Child" (active ones preferred when names repeat), or null.</summary>
        public static GameObject FindPath(string path)
        {
            var t = FindIn(roots.Select(r => r.transform), path.Split('/'), 0);
            return t == null ? null : t.gameObject;
        }

        static Transform FindIn(IEnumerable<Transform> level, string[] parts, int i)
        {
            foreach (var t in level.Where(t => t.go.name == parts[i] && !t.destroyed).OrderBy(t => t.go.activeInHierarchy ? 0 : 1))
            {
                if (i == parts.Length - 1) return t;
                var found = FindIn(t.children, parts, i + 1);
                if (found != null) return found;
            }
            return null;
        }

        public static string PathOf(GameObject go)
        {
            string p = go.name;
            for (Transform t = go.transform.parentTf; t != null; t = t.parentTf) p = t.go.name + "/" + p;
            return p;
        }

        /// <summary>Every object of the scene, depth first in creation order.</summary>
        internal static List<GameObject> AllObjects()
        {
            var list = new List<GameObject>();
            foreach (var r in roots.ToArray()) AddTree(r.transform, list);
            return list;
        }

        static void AddTree(Transform t, List<GameObject> list)
        {
            list.Add(t.go);
            foreach (var c in t.children) AddTree(c, list);
        }

        /// <summary>Calls a message on the behaviour if its class (or a base class) declares it; false if none.</summary>
        internal static bool Send(MonoBehaviour mb, string message, object value = null, bool withArg = false)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, withArg);
            if (m == null) return false;
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type pt = m.GetParameters()[0].ParameterType;
                args = new[] { value == null && pt.IsValueType ? Activator.CreateInstance(pt) : value };
            }
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            var key = (type, name, withArg);
            if (methods.TryGetValue(key, out var found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= (withArg ? 1 : 0))
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            methods[key] = found;
            return found;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) c.done = true;
                else if (c.Ready()) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add(new InvokeEntry { owner = mb, method = method, due = time + delay });
        }

        internal static void CancelInvokes(MonoBehaviour mb, string method)
        {
            foreach (var i in invokes)
                if (i.owner == mb && (method == null || i.method == method)) i.cancelled = true;
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.cancelled || i.due > time + 1e-6) continue;
                i.cancelled = true;
                if (i.owner.destroyed) continue;
                if (!Send(i.owner, i.method))
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, time + delay));
        }

        static void RunDestroys()
        {
            var due = destroys.Where(d => d.Value <= time + 1e-6).ToList();
            destroys.RemoveAll(d => d.Value <= time + 1e-6);
            foreach (var d in due) DestroyNow(d.Key);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                Transform p = go.transform.parentTf;
                if (p != null) p.children.Remove(go.transform);
                else roots.Remove(go);
                KillTree(go);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                Kill(c);
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void KillTree(GameObject go)
        {
            foreach (var c in go.components.ToArray()) Kill(c);
            go.destroyed = true;
            foreach (var child in go.transform.children.ToArray()) KillTree(child.go);
        }

        static void Kill(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.live) { mb.live = false; Send(mb, "OnDisable"); }
                if (mb.awoken) Send(mb, "OnDestroy");
                mb.StopAllCoroutines();
                CancelInvokes(mb, null);
            }
            c.destroyed = true;
        }
    }
}
