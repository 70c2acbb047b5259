using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModeTests
{
    static bool Shown(string name) => Host.Find(name).activeInHierarchy;
    static string Txt(GameObject panel, string name) => panel.transform.Find(name).GetComponent<Text>().text;
    static GameObject[] Zombies() => GameObject.FindGameObjectsWithTag("Enemy");

    static void WaitUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.5f) Host.Wait(0.5f);
        Assert.True(done());
    }

    /// <summary>Home on a save with some progress (prefs, or the saved gun list for the Glock), then the
    /// mode's button.</summary>
    static void PlayMode(string button, int glockDamage = 0, int glockBullets = 0, params (string key, int value)[] prefs)
    {
        string save = Path.Combine(Path.GetTempPath(), "zs-mode-" + Guid.NewGuid().ToString("N"));
        Host.Start(save, scene: "Home");
        Assert.True(Host.Click("Tutorial_Skip"));
        foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
        Host.Start(save, scene: "Home");
        var glock = HomeManager.instance.GunDetail.Gun_Details[0];
        if (glockDamage > 0) glock.Damage_power[0] = glockDamage;
        if (glockBullets > 0) glock.Magazine_power[0] = glockBullets;
        HomeManager.instance.Play();
        Assert.True(Host.Click(button));
        if (button == "btn_SurvivalMode") Assert.True(Host.Click("btn_Play"));
        Host.Wait(1.5f);
        Assert.Equal("DemoScene 2", Engine.ActiveScene);
    }

    [Fact]
    public void BossComesWithMinionsTakesBombsAndShotsDiesAndTheFinaleClearsTheRest()
    {
        PlayMode("btn_Boss", glockDamage: 1000, prefs: ("Boos_open_Level", 25));
        var boss = GameObject.FindGameObjectWithTag("Boss_Enemy").GetComponent<HealthManager>();
        var anim = boss.GetComponent<Animator>();
        Assert.Equal(9000, boss.health);
        Host.Wait(7f);
        Assert.NotEmpty(Zombies());
        Assert.True(Host.Click("BombButton"));
        Host.Wait(1f);
        Assert.Equal(8500, boss.health);
        Assert.Contains("boss2_hit", anim.triggers);
        Assert.True(Host.Click("BulletTimeButton"));
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => boss.IsDead, 10);
        Host.Release("FireButton");
        Assert.Contains("boss2_dead", anim.triggers);
        Assert.Contains(Zombies(), z => !z.GetComponent<HealthManager>().IsDead);
        WaitUntil(() => Shown("cong_boss_complete"), 10);
        Assert.False(boss);
        Assert.All(Zombies(), z => Assert.True(z.GetComponent<HealthManager>().IsDead));
        Assert.Equal(15, PlayerPrefs.GetInt("Boos_open_Level"));
        Assert.Equal(1, CustomCalculation.instance.Custom_Mission_Archiev.My_Missions[8].Mission_Point);
        Assert.False(Shown("fail_boss"));
        Host.Wait(12f);
        Assert.Empty(Zombies());
        Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));

        PlayMode("btn_Boss", prefs: ("Boos_open_Level", 10));
        WaitUntil(() => Shown("fail_boss"), 60);
        Assert.False(Shown("cong_boss_complete"));
        Assert.Equal(10, PlayerPrefs.GetInt("Boos_open_Level"));
        Host.Wait(10f);
        Assert.Null(GameObject.FindGameObjectWithTag("Boss_Enemy"));
        Assert.Empty(Zombies());
    }

    [Fact]
    public void SurvivalWavesFollowOneAnotherAndDeathAddsTheScoreToServivalPoints()
    {
        PlayMode("btn_SurvivalMode", prefs: ("Servival_Points", 500));
        Assert.Equal(4, EnemySpawner.temp_no_of_zombie_created_1);
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => EnemySpawner.temp_no_of_zombie_created_1 == 8, 60);
        Host.Release("FireButton");
        int score = FundSystem.instance.fund;
        Assert.True(score > 0);
        WaitUntil(() => Shown("ServivalStats"), 60);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(500 + score, PlayerPrefs.GetInt("Servival_Points"));
        Assert.Equal("" + score, Txt(Host.Find("ServivalStats"), "Score"));
        Assert.Equal("" + InputManager.instance.kill_count, Txt(Host.Find("ServivalStats"), "Kills"));
        Assert.True(InputManager.instance.kill_count >= 10);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BonusBatsFlyInShotOnesCountMissedOnesGoAndTheLastOpensTheReward()
    {
        PlayMode("btn_BonusMode", glockBullets: 300, prefs: ("Bonus_open_Level", 10));
        int coins = PlayerPrefs.GetInt("TotalCoins");
        var bat = GameObject.Find("Bat(Clone)").transform;
        float z = bat.position.z;
        Host.Wait(1f);
        Assert.True(bat.position.z < z - 3);
        WaitUntil(() => InputManager.No_of_Bat_bird == 98, 10);
        Assert.Equal(0, InputManager.No_of_Bat_Count);
        Assert.True(Host.Click("BombButton"));
        WaitUntil(() => InputManager.No_of_Bat_Count == 1, 3);
        Assert.Equal(97, InputManager.No_of_Bat_bird);
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => Shown("Bonus_complete_Panel"), 120);
        Host.Release("FireButton");
        Assert.Equal(0, InputManager.No_of_Bat_bird);
        int killed = InputManager.No_of_Bat_Count;
        Assert.Equal(98, killed);
        Assert.Equal("Kill  :  " + killed, Txt(Host.Find("Bonus_complete_Panel"), "Kill"));
        Assert.Equal(coins + 10 * killed, PlayerPrefs.GetInt("TotalCoins"));
        Host.Wait(3.5f);
        Assert.Null(GameObject.Find("Bat(Clone)"));
        Assert.Empty(Engine.Errors);
    }
}
