// Stand-in for the Unity engine core (UnityEngine.Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, coroutines): Unity's lifetime, hierarchy and message semantics in plain C#, driven
// frame by frame by Engine.Step, which the host calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { HideAndDontSave = 61 }

    public class Object
    {
        internal bool destroyed;
        string objName;
        public virtual string name { get => objName; set => objName = value; }
        public HideFlags hideFlags { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object o) => Destroy(o, 0f);
        public static void Destroy(Object o, float t)
        {
            if (IsNull(o)) return;
            if (t > 0) Engine.Later(Time.time + t, false, () => Destroy(o));
            else if (!Engine.destroyQueue.Contains(o)) Engine.destroyQueue.Add(o);
        }
        public static void DestroyObject(Object o) => Destroy(o);
        public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
        /// <summary>
        /// A Component argument throws InvalidCastException here, unlike Unity, where
        /// DontDestroyOnLoad also accepts a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).transform.root.gameObject.dontDestroyOnLoad = true;

        public static T Instantiate<T>(T original) where T : Object => (T)Clone.Of(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone.Of(original, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool asset;
        internal bool dontDestroyOnLoad;
        public Transform transform { get; private set; }
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Every GameObject gets a RectTransform here, even outside any UI; Unity gives a plain
            // Transform, and a RectTransform only to UI objects.
            transform = new RectTransform();
            Attach(transform);
            Engine.roots.Add(this);
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && activeSelfValue && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal void Attach(Component c)
        {
            c.gameObject = this; components.Add(c);
            if (c is Collider col) Physics.colliders.Add(col);
            if (c is Rigidbody rb) Physics.bodies.Add(rb);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            Attach(c);
            if (c is Behaviour b) Engine.Register(b);
            if (activeInHierarchy && !Engine.loading) Engine.Wake(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (Engine.loading) return;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault(c => !(c as Object).destroyed);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);

        public static GameObject Find(string path)
        {
            var parts = path.Trim('/').Split('/');
            foreach (var go in Engine.Scene())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform; bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
                if (ok && (!path.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// Any tag string is accepted here, so a tag nobody defined gives null (or an empty array
        /// below), unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Scene().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Scene().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal bool awoken;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => transform.FindAll<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.FindAll<T>(includeInactive).ToArray();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
        /// <summary>
        /// A message that no component handles is dropped without a word here, unlike Unity, whose
        /// default RequireReceiver option logs an error when nothing receives it.
        /// </summary>
        public void SendMessageUpwards(string method, object arg = null)
        {
            for (var t = transform; t != null; t = t.parent) Engine.Send(t.gameObject, method, arg);
        }
        internal virtual void Tick(float dt) { }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        /// <summary>
        /// localEulerAngles can only be read here; Unity's Transform also lets it be set.
        /// </summary>
        public Vector3 localEulerAngles => localRotation.eulerAngles;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentValue; set => SetParent(value, true); }
        public Transform root => parentValue == null ? this : parentValue.root;
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentValue != null) parentValue.children.Remove(this); else Engine.roots.Remove(gameObject);
            parentValue = p;
            if (p != null) p.children.Add(this); else Engine.roots.Add(gameObject);
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (Engine.loading) return;
            if (!was && gameObject.activeInHierarchy) Engine.Activate(gameObject);
            else if (was && !gameObject.activeInHierarchy) Engine.Deactivate(gameObject);
        }
        public void SetSiblingIndex(int i)
        {
            if (parentValue == null) return;
            var list = parentValue.children; list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(i, list.Count)), this);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }

        internal IEnumerable<T> FindAll<T>(bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeInHierarchy) yield break;
            foreach (var c in gameObject.components.OfType<T>()) if (!(c as Object).destroyed) yield return c;
            foreach (var ch in children.ToList()) foreach (var c in ch.FindAll<T>(includeInactive)) yield return c;
        }

        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
            set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }
        public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale; var q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : q.x / s.x, s.y == 0 ? 0 : q.y / s.y, s.z == 0 ? 0 : q.z / s.z);
        }
        public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Nothing here does any layout: anchoredPosition reads and writes localPosition directly,
        /// and sizeDelta, offsetMin and offsetMax move nothing. In Unity, anchoredPosition is
        /// measured from the anchors and pivot, and these values size and place the rectangle.
        /// </summary>
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 offsetMin, offsetMax;
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (!gameObject.activeInHierarchy || Engine.loading || !awoken) return;
                Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabledValue && gameObject.activeInHierarchy;
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float s) { seconds = s; } }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> waiting;
        internal bool done;

        // Runs the coroutine until its next yield; nested enumerators run inside it as Unity does.
        internal void Advance()
        {
            while (!done && stack.Count > 0)
            {
                if (waiting != null) { if (!waiting()) return; waiting = null; }
                if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return; }
                var top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                var y = top.Current;
                switch (y)
                {
                    case null: Wait(Time.frameCount); return;
                    case IEnumerator e: stack.Push(e); continue;
                    case WaitForSeconds w: { float end = Time.time + w.seconds; waiting = () => Time.time >= end - 1e-5f; return; }
                    case WaitForSecondsRealtime w: { float end = Time.unscaledTime + w.seconds; waiting = () => Time.unscaledTime >= end - 1e-5f; return; }
                    case Coroutine c: waiting = () => c.done; return;
                    case AsyncOperation a: waiting = () => a.isDone; return;
                    case WWW w: waiting = () => w.isDone; return;
                    default: Wait(Time.frameCount); return;
                }
            }
            done = true;
        }
        void Wait(int frame) => waiting = () => Time.frameCount > frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.Method(GetType(), methodName);
            var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return Engine.StartCoroutine(this, e, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.coroutines) if (c.owner == this && c.root == routine) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(string methodName) { foreach (var c in Engine.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true; }

        public void Invoke(string methodName, float time) => Engine.Later(Time.time + time, false, () => { if (this) Engine.Call(this, methodName); });
    }

    /// <summary>Deep copy of objects as Object.Instantiate does: children, components and serialized fields,
    /// with references inside the copied hierarchy pointed at the copy.</summary>
    static class Clone
    {
        internal static Object Of(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is ScriptableObject so)
            {
                var copy = ScriptableObject.CreateInstance(so.GetType());
                JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(so), copy);
                copy.name = so.name + "(Clone)";
                return copy;
            }
            var srcGo = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            bool wasLoading = Engine.loading;
            Engine.loading = true;
            var go = CopyTree(srcGo, map);
            go.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToList()) if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            foreach (var v in map.Values) if (v is Animator a) a.Remap(o => !ReferenceEquals(o, null) && map.TryGetValue(o, out var m) ? m : o);
            if (position.HasValue) go.transform.position = position.Value;
            if (rotation.HasValue) go.transform.rotation = rotation.Value;
            Engine.loading = wasLoading;
            if (!wasLoading && go.activeInHierarchy) Engine.Activate(go);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.activeSelfValue = src.activeSelfValue;
            map[src] = go; map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
                if (!(c is Transform) && !c.destroyed) map[c] = go.AddComponent(c.GetType());
            foreach (var ch in src.transform.children)
            {
                if (ch.destroyed) continue;
                var copy = CopyTree(ch.gameObject, map);
                copy.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).enabledValue = b.enabledValue;
            bool engineType = src.GetType().Assembly == typeof(Clone).Assembly;
            for (var t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return !ReferenceEquals(o, null) && map.TryGetValue(o, out var m) ? m : v;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) copy.Add(Remap(e, map));
                return copy;
            }
            // Any other value, such as an instance of a serializable class or a Dictionary, is
            // passed on as the same reference, so the copy shares it with the original. Unity's
            // Instantiate copies serializable classes by value and does not copy types its
            // serializer does not support.
            return v;
        }
    }
}
