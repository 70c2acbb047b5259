// The host's part of a player's session: starts the game at a scene, passes on clicks, held pointers, keys
// and waits, runs frames, and tells what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    internal static Dictionary<GameObject, (Action down, Action up)> pointers = new Dictionary<GameObject, (Action, Action)>();

    static List<(System.Reflection.FieldInfo field, object value)> statics;

    /// <summary>Starts the game as a new process would: the game's static fields at their first values, and
    /// <c>Random</c> from <paramref name="seed"/> (a player's run passes a new one on each launch, tests keep 1).</summary>
    public static void Start(string dataDir, bool offline = false, string scene = "Splash", int seed = 1)
    {
        if (statics == null) statics = Statics().Select(f => (f, Copy(f.GetValue(null)))).ToList();
        else foreach (var (f, v) in statics) f.SetValue(null, Copy(v));
        Engine.Reset(seed);
        pointers.Clear();
        Application.persistentDataPath = Path.GetFullPath(dataDir);
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Engine.Online = !offline;
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(scene);
        Engine.Step();
    }

    static IEnumerable<System.Reflection.FieldInfo> Statics() =>
        new[] { typeof(HomeManager).Assembly, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes())
            .Where(t => t.Namespace != "UnityEngine" && !t.IsGenericTypeDefinition && !t.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false))
            .SelectMany(t => t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false) || f.Name.EndsWith("k__BackingField") && !f.IsInitOnly);

    static object Copy(object v) => v is Array a ? a.Clone() : v is System.Collections.IList l && v.GetType().IsGenericType ? Activator.CreateInstance(v.GetType(), l) : v;

    /// <summary>Any object of the loaded scenes by name, inactive ones too.</summary>
    public static GameObject Find(string name) => All().FirstOrDefault(g => g.name == name);

    static IEnumerable<GameObject> All() => Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject);

    static GameObject Shown(string name) => All().FirstOrDefault(g => g.name == name && Visible(g.transform)
        && (g.GetComponent<Button>() is Button b && b.enabled && b.interactable || pointers.ContainsKey(g)));

    /// <summary>Active, and not shrunk to nothing by a scale of zero on the way up.</summary>
    static bool Visible(Transform t)
    {
        if (!t.gameObject.activeInHierarchy) return false;
        for (; t != null; t = t.parent) if (t.localScale.x == 0 || t.localScale.y == 0) return false;
        return true;
    }

    /// <summary>Presses the shown button, or taps the pointer target, of that name; false when none is shown.</summary>
    public static bool Click(string name)
    {
        var go = Shown(name);
        if (go == null) return false;
        if (pointers.TryGetValue(go, out var p)) { Engine.Guard(p.down); Engine.Guard(p.up); }
        else Engine.Guard(go.GetComponent<Button>().onClick.Invoke);
        Engine.Step();
        return true;
    }

    public static bool Hold(string name) => Pointer(name, true);
    public static bool Release(string name) => Pointer(name, false);
    static bool Pointer(string name, bool down)
    {
        var go = Shown(name);
        if (go == null || !pointers.TryGetValue(go, out var p)) return false;
        Engine.Guard(down ? p.down : p.up);
        Engine.Step();
        return true;
    }

    public static void Key(string key)
    {
        if (key == "escape") Engine.Press(KeyCode.Escape);
        Engine.Step();
    }

    public static void Wait(float seconds) => Engine.Run(seconds);

    /// <summary>The screen: the active scene, then each shown panel with its texts and buttons.</summary>
    public static string Screen()
    {
        var sb = new StringBuilder();
        sb.AppendLine($"== {Engine.ActiveScene} ==" + (Time.timeScale == 0 ? "  (paused)" : ""));
        foreach (var root in Engine.Roots.Where(r => r.activeInHierarchy && r.GetComponent<Canvas>() != null))
            Print(root.transform, 0, sb);
        return sb.ToString();
    }

    static bool Print(Transform t, int depth, StringBuilder sb)
    {
        if (!Visible(t)) return false;
        var text = t.GetComponent<Text>();
        var button = t.GetComponent<Button>();
        var own = new StringBuilder();
        if (button != null && button.enabled && button.interactable || pointers.ContainsKey(t.gameObject)) own.Append("[" + t.name + "]");
        if (text != null && text.enabled && text.text.Trim() != "") own.Append((own.Length > 0 ? " " : t.name + ": ") + "\"" + text.text.Trim().Replace("\n", " / ") + "\"");
        var inner = new StringBuilder();
        foreach (Transform c in t) Print(c, depth + 1, inner);
        if (own.Length == 0 && inner.Length == 0) return false;
        sb.Append(new string(' ', depth * 2)).AppendLine(own.Length > 0 ? own.ToString() : t.name + "/");
        sb.Append(inner);
        return true;
    }
}
