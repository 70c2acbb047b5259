// What the test classes share: a new save, Home and a stage level reached as a player reaches them,
// clicks by name, what the screen shows, the prefs and the saved missions.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public static class TestKit
{
    public static string NewSave() => Path.Combine(Path.GetTempPath(), "zs-" + Guid.NewGuid().ToString("N"));

    /// <summary>Home on a seeded save (a first start, then the given prefs, then a second start); the tutorial
    /// is done unless the prefs say otherwise.</summary>
    public static void Home(string save, params (string key, int value)[] prefs)
    {
        Host.Start(save, scene: "Home");
        foreach (var (k, v) in new[] { ("TuTorial_Status", 1) }.Concat(prefs)) PlayerPrefs.SetInt(k, v);
        PlayerPrefs.Save();
        Restart(save);
    }

    public static void Restart(string save, bool offline = false) { Host.Start(save, offline, "Home"); Host.Wait(0.1f); }

    /// <summary>A stage level from Home: on a new save (the tutorial skipped unless this is the first play), or
    /// from the Home already shown when a save is given; atHome may change the save first.</summary>
    public static string Play(int level = 1, bool firstPlay = false, Action atHome = null, string save = null)
    {
        if (save == null)
        {
            save = NewSave();
            Host.Start(save, scene: "Home");
            if (!firstPlay) Click("Tutorial_Skip");
        }
        atHome?.Invoke();
        Click("btn_StageMode", "btn_Play", "Level_" + level);
        Host.Wait(1.5f);
        Assert.Equal("DemoScene 2", Engine.ActiveScene);
        return save;
    }

    /// <summary>Buys the guns with coins in the weapons panel and closes it.</summary>
    public static void Buy(params string[] guns)
    {
        Click("btn_Weapons");
        foreach (var g in guns) Click(g, "BuyBtn");
        Click("Weapons_back");
    }

    public static void Click(params string[] names) { foreach (var n in names) Assert.True(Host.Click(n), "click " + n); }

    public static void WaitUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.1f) Host.Wait(0.1f);
        Assert.True(done());
    }

    public static string Text(string name) => Host.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    public static string Text(string parent, string child) => Host.Find(parent).transform.Find(child).GetComponent<UnityEngine.UI.Text>().text;
    public static bool Shown(string name) => Host.Find(name).activeInHierarchy;
    public static int Pref(string key) => PlayerPrefs.GetInt(key);
    public static GameObject[] Zombies() => GameObject.FindGameObjectsWithTag("Enemy");
    public static GameObject PlayerObject() => GameObject.FindGameObjectWithTag("Player");
    public static string Log(string save) => File.ReadAllText(Path.Combine(save, "log.txt"));
    public static void NoErrors() => Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));

    public static CustomMission Missions(string save)
    {
        var m = ScriptableObject.CreateInstance<CustomMission>();
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(save, "Mission_Data.json")), m);
        return m;
    }
}
