// Helpers for the host's scene code: what a Unity scene file would hold, made in code.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class SceneKit
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    public static Text Text(string name, GameObject parent, string text = "", bool active = true)
    {
        var t = Obj(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent, bool active = true) => Obj(name, parent, active).AddComponent<Image>();

    public static Button Button(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        var go = Obj(name, parent, active);
        go.AddComponent<Image>();
        var b = go.AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>Sets a field, private ones too, as the inspector would.</summary>
    public static void Set(object target, string field, object value)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null) { f.SetValue(target, value); return; }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    /// <summary>Makes an object a pointer target: hold presses it down, release lets it up.</summary>
    public static void Pointer(GameObject go, Action down, Action up) => Host.pointers[go] = (down, up);

    /// <summary>A prefab: kept out of the scene, so it neither runs nor is found, until it is instantiated.</summary>
    public static GameObject Prefab(GameObject go)
    {
        Engine.MakeAsset(go);
        return go;
    }

    /// <summary>A default data asset from Resources/ beside the program, as the scene references it.</summary>
    public static T Load<T>(string file) where T : ScriptableObject
    {
        var so = ScriptableObject.CreateInstance<T>();
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", file)), so);
        so.name = Path.GetFileNameWithoutExtension(file);
        return so;
    }

    /// <summary>The loading panel: a canvas of its own, tagged Loading, whose LoadingPanelScript loads the next scene
    /// when it is switched on and keeps the panel across the load.</summary>
    public static GameObject LoadingPanel(string name)
    {
        var loading = Obj(name, null, false);
        loading.tag = "Loading";
        Add<Canvas>(loading);
        Add<CanvasScaler>(loading);
        var loader = Add<LoadingPanelScript>(loading);
        loader.rotat_obj = Image("rotat_obj", loading).gameObject;
        loader.Sceneload_text = Text("Sceneload_text", loading, "0%");
        return loading;
    }

    public static Sprite Sprite(string name) => new Sprite { name = name };
    public static AudioClip Clip(string name) => new AudioClip { name = name };
}
