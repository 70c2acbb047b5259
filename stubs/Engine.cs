// Stand-in for the Unity player loop: the frame loop, message calls by reflection, coroutines, timers,
// end-of-frame destruction and scene loading. Host-facing; not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;
        /// <summary>Builds the named scene in code; set by the host.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Whether the device is online: a web address completes, or fails, by this.</summary>
        public static bool Online = true;
        /// <summary>Where the stand-in prints what a player would see outside the game (opened addresses).</summary>
        public static Action<string> Output = Console.WriteLine;
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested;
        public static string ActiveScene = "";

        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Behaviour> behaviours = new List<Behaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<ScriptableObject> scriptables = new List<ScriptableObject>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool loading;
        static List<(float at, bool real, Action run)> timers = new List<(float, bool, Action)>();
        static string pendingScene;
        static AsyncOperation pendingOp;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Roots => roots.Where(r => !r.destroyed).ToList();

        public static void Reset(int seed = 1)
        {
            foreach (var r in roots.ToList()) DestroyNow(r);
            roots.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear(); scriptables.Clear();
            timers.Clear(); keysDown.Clear(); Errors.Clear();
            pendingScene = null; pendingOp = null; loading = false; QuitRequested = false; ActiveScene = "";
            Time.Reset(); Random.InitState(seed); AudioListener.volume = 1; Physics.Reset();
        }

        /// <summary>Loads a scene now, as the first scene of a start.</summary>
        public static void LoadScene(string name)
        {
            foreach (var r in roots.ToList()) if (!r.dontDestroyOnLoad) DestroyNow(r);
            ActiveScene = name;
            loading = true;
            var before = new HashSet<GameObject>(roots);
            try { SceneBuilder?.Invoke(name); }
            finally { loading = false; }
            foreach (var r in roots.ToList()) if (!before.Contains(r) && r.activeInHierarchy) Activate(r);
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            pendingScene = name;
            return pendingOp = new AsyncOperation();
        }

        public static void Press(KeyCode key) => keysDown.Add(key);

        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FixedStep));
            for (int i = 0; i < n && !QuitRequested; i++) Step();
        }

        /// <summary>
        /// Every frame lasts exactly FixedStep and steps physics once, and FixedUpdate is never
        /// sent, unlike Unity, which calls FixedUpdate at its own fixed rate apart from the frame
        /// rate.
        /// </summary>
        public static void Step()
        {
            Time.Advance(FixedStep);
            foreach (var b in behaviours.ToList())
                if (b is MonoBehaviour m && m.awoken && !m.started && !m.destroyed && m.isActiveAndEnabled) { m.started = true; Call(m, "Start"); }
            Physics.Step(Time.deltaTime);
            foreach (var b in behaviours.ToList())
                if (!b.destroyed && b.isActiveAndEnabled) { if (b is MonoBehaviour m) { if (m.started) Call(m, "Update"); } else Guard(() => b.Tick(Time.deltaTime)); }
            foreach (var c in coroutines.ToList()) if (!c.done) Guard(c.Advance);
            coroutines.RemoveAll(c => c.done);
            foreach (var t in timers.Where(t => (t.real ? Time.unscaledTime : Time.time) >= t.at - 1e-5f).ToList()) { timers.Remove(t); Guard(t.run); }
            foreach (var b in behaviours.ToList())
                if (b is MonoBehaviour m && m.started && !m.destroyed && m.isActiveAndEnabled) Call(m, "LateUpdate");
            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            behaviours.RemoveAll(b => b.destroyed);
            keysDown.Clear();
            if (pendingScene != null)
            {
                var name = pendingScene; var op = pendingOp; pendingScene = null;
                op.progress = 0.9f;
                LoadScene(name);
                op.progress = 1; op.isDone = true;
            }
            PlayerPrefs.Flush();
            Debug.Flush();
        }

        internal static void Later(float at, bool real, Action run) => timers.Add((at, real, run));

        internal static IEnumerable<GameObject> Scene()
        {
            foreach (var r in roots.ToList()) foreach (var g in Tree(r)) yield return g;
        }
        static IEnumerable<GameObject> Tree(GameObject g)
        {
            if (g.destroyed) yield break;
            yield return g;
            foreach (var c in g.transform.children.ToList()) foreach (var x in Tree(c.gameObject)) yield return x;
        }
        internal static IEnumerable<Component> AllComponents() => Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).Where(c => !c.destroyed);

        internal static void Register(Behaviour b) => behaviours.Add(b);

        /// <summary>Takes an object out of the scene as an asset (a prefab): it runs and is found only as a copy.</summary>
        public static void MakeAsset(GameObject go) { go.asset = true; roots.Remove(go); }

        internal static void Wake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            if (c is MonoBehaviour m) { Call(m, "Awake"); if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnEnable"); }
            else if (c is Animator a) a.Enter();
        }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (c.destroyed || !go.activeInHierarchy) continue;
                if (!c.awoken) Wake(c);
                else if (c is MonoBehaviour m && m.enabled) Call(m, "OnEnable");
                else if (c is Animator a) a.Enter();
            }
            foreach (var ch in go.transform.children.ToList()) if (ch.gameObject.activeSelf) Activate(ch.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour m && m.awoken && !m.destroyed)
                {
                    if (m.enabled) Call(m, "OnDisable");
                    foreach (var co in coroutines) if (co.owner == m) co.done = true;
                }
                else if (c is Animator a) a.Exit();
            foreach (var ch in go.transform.children.ToList()) if (ch.gameObject.activeSelf) Deactivate(ch.gameObject);
        }

        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var ch in go.transform.children.ToList()) DestroyNow(ch.gameObject);
                bool active = go.activeInHierarchy;
                foreach (var c in go.components.ToList()) Ending(c, active);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
                go.destroyed = true;
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component c) { Ending(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
            else { o.destroyed = true; if (o is ScriptableObject s) scriptables.Remove(s); }
        }

        static void Ending(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour m && m.awoken)
            {
                if (active && m.enabled) Call(m, "OnDisable");
                Call(m, "OnDestroy");
            }
            c.destroyed = true;
            foreach (var co in coroutines) if (co.owner == c) co.done = true;
        }

        internal static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var x = t; x != null && m == null; x = x.BaseType)
                m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(i => i.Name == name);
            return methods[(t, name)] = m;
        }

        /// <summary>Calls a message method by name, as Unity does (private ones too); an IEnumerator result runs as a coroutine.</summary>
        internal static void Call(Component c, string name, object arg = null)
        {
            var m = Method(c.GetType(), name);
            if (m == null) return;
            Guard(() =>
            {
                var ps = m.GetParameters();
                var r = m.Invoke(c, ps.Length == 0 ? null : new[] { arg });
                // Any message method that returns an IEnumerator, Update included, starts as a
                // coroutine here; Unity runs Start this way but reports an error for Update.
                if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, name);
            });
        }

        internal static void Send(GameObject go, string name, object arg)
        {
            foreach (var c in go.components.ToList()) if (c is MonoBehaviour m && !m.destroyed) Call(m, name, arg);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string name)
        {
            var c = new Coroutine { owner = owner, root = e, methodName = name };
            c.stack.Push(e);
            coroutines.Add(c);
            Guard(c.Advance);
            return c;
        }

        /// <summary>Runs game code as Unity does: an exception is logged, and the frame goes on.</summary>
        public static void Guard(Action a)
        {
            try { a?.Invoke(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Errors.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
                Debug.Log(e.ToString());
            }
        }
    }
}
