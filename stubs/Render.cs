// Stand-in for Unity's animation, audio and rendering types. Rendering and audio types only hold their data;
// the Animator records triggers and states and sends the animation events the host's scene code attaches
// to them (a clip calling a script method after a while).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        class AnimEvent { public string name; public float delay; public Component target; public string method; public object arg; }
        List<AnimEvent> events = new List<AnimEvent>();
        readonly List<(float at, AnimEvent e)> due = new List<(float, AnimEvent)>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;
        public List<string> triggers = new List<string>();
        public string state;

        /// <summary>Host only: when <paramref name="name"/> is triggered or played, <paramref name="method"/> is sent to
        /// <paramref name="target"/> after <paramref name="delay"/> seconds, as a clip's animation event.</summary>
        public void AddEvent(string name, float delay, Component target, string method, object arg = null) =>
            events.Add(new AnimEvent { name = name, delay = delay, target = target, method = method, arg = arg });

        internal void Remap(Func<Object, Object> map)
        {
            events = events.Select(e => new AnimEvent { name = e.name, delay = e.delay, target = (Component)map(e.target), method = e.method, arg = e.arg }).ToList();
        }

        // The entry state's clip plays whenever the object becomes active; leaving stops what was pending.
        internal void Enter() => Fire("Entry");
        internal void Exit() => due.Clear();

        void Fire(string name)
        {
            if (!enabled || !gameObject.activeInHierarchy) return;
            foreach (var e in events.Where(e => e.name == name)) due.Add((Time.time + e.delay / Math.Max(speed, 0.05f), e));
        }

        public void SetTrigger(string name) { triggers.Add(name); Fire(name); }
        public void ResetTrigger(string name) { }
        public void Play(string name) { state = name; Fire(name); }
        public void Play(string name, int layer, float normalizedTime) => Play(name);
        public void SetFloat(string name, float v) => floats[name] = v;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetBool(string name, bool v) => bools[name] = v;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        internal override void Tick(float dt)
        {
            foreach (var d in due.Where(d => Time.time >= d.at - 1e-5f).ToList())
            {
                due.Remove(d);
                if (d.e.target) Engine.Call(d.e.target, d.e.method, d.e.arg);
            }
        }
    }

    public class AudioClip : Object { public float length = 1; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, mute, playOnAwake;
        public bool isPlaying { get; private set; }
        public AudioClip lastPlayed;
        public void Play() { isPlaying = true; lastPlayed = clip; }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => lastPlayed = c;
        public void PlayOneShot(AudioClip c, float volumeScale) => lastPlayed = c;
    }

    public static class AudioListener { public static float volume = 1; }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        readonly HashSet<string> keywords = new HashSet<string>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material m) { shader = m.shader; color = m.color; keywords = new HashSet<string>(m.keywords); values = new Dictionary<string, object>(m.values); }
        public void EnableKeyword(string k) => keywords.Add(k);
        public void DisableKeyword(string k) => keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => keywords.Contains(k);
        public void SetFloat(string n, float v) => values[n] = v;
        public float GetFloat(string n) => values.TryGetValue(n, out var v) ? (float)v : 0;
        public void SetColor(string n, Color v) => values[n] = v;
        public void SetVector(string n, Vector4 v) => values[n] = v;
        public void SetTexture(string n, Texture v) => values[n] = v;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        public Material sharedMaterial { get => sharedMaterials.FirstOrDefault(); set => sharedMaterials = new[] { value }; }
        public Material[] materials { get => sharedMaterials; set => sharedMaterials = value; }
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public DepthTextureMode depthTextureMode;
        public static Camera main => Engine.AllComponents().OfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float half = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
            float z = Math.Abs(local.z) < 1e-5f ? 1e-5f : local.z;
            return new Vector3(0.5f + local.x / (z * half * aspect) / 2, 0.5f + local.y / (z * half) / 2, local.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
        public static Material skybox = new Material((Shader)null);
    }

    public class Canvas : Behaviour { }
}
