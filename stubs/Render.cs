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

        // The entry state's clip plays whenever the object becomes active; leaving stops what was pending,
        // and so does a move to another state: the events still ahead in the clip left never fire.
        internal void Enter() => Fire("Entry");
        internal void Exit() => due.Clear();

        void Fire(string name)
        {
            if (!enabled || !gameObject.activeInHierarchy) return;
            due.Clear();
            foreach (var e in events.Where(e => e.name == name)) due.Add((Time.time + e.delay / Math.Max(speed, 0.05f), e));
        }

        public void SetTrigger(string name) { triggers.Add(name); Fire(name); }
        public void Play(string name) { state = name; Fire(name); }
        public void Play(string name, int layer, float normalizedTime) => Play(name);
        public void SetFloat(string name, float v) { }

        internal override void Tick(float dt)
        {
            // Soonest first; one that an earlier event's move to another state dropped is gone from due.
            foreach (var d in due.Where(d => Time.time >= d.at - 1e-5f).OrderBy(d => d.at).ToList())
                if (due.Remove(d) && d.e.target) Engine.Call(d.e.target, d.e.method, d.e.arg);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip c) { }
    }

    public static class AudioListener { public static float volume = 1; }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(Shader shader) { }
        public void EnableKeyword(string k) { }
        public void DisableKeyword(string k) { }
        public void SetFloat(string n, float v) { }
        public void SetColor(string n, Color v) { }
        public void SetVector(string n, Vector4 v) { }
        public void SetTexture(string n, Texture v) { }
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        public Material[] materials { get => sharedMaterials; set => sharedMaterials = value; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public enum DepthTextureMode { Depth = 1 }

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
