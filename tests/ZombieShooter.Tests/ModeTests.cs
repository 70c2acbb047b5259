/*
 * Plays the boss, survival and bonus modes from Home on fresh saves, then checks the health,
 * counters, panels and prefs each run leaves. PlayMode seeds a save and presses the mode's button.
 * The tests then press the fire, bomb and bullet-time buttons and poll with WaitUntil in 0.1 s
 * steps, reading the static counters on EnemySpawner and InputManager after each wait.
 */
using UnityEngine;
using Xunit;
using static TestKit;

public class ModeTests
{
    /// <summary>Home on a save with some progress (prefs, clicks at Home, or the saved gun list for the
    /// Glock), then the mode's button.</summary>
    static void PlayMode(string button, int glockDamage = 0, int glockBullets = 0, System.Action atHome = null, params (string key, int value)[] prefs)
    {
        // The first start and skip only create the save. The prefs are then written and Home is
        // started again on the same save, so the run begins with them in place.
        string save = NewSave();
        Host.Start(save, scene: "Home");
        Click("Tutorial_Skip");
        foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
        Host.Start(save, scene: "Home");
        atHome?.Invoke();
        // Only level 0 of the damage and magazine arrays is overwritten, and a zero argument keeps
        // the saved value.
        var glock = HomeManager.instance.GunDetail.Gun_Details[0];
        if (glockDamage > 0) glock.Damage_power[0] = glockDamage;
        if (glockBullets > 0) glock.Magazine_power[0] = glockBullets;
        HomeManager.instance.Play();
        Click(button);
        // Survival mode needs one more Play click before the level loads.
        if (button == "btn_SurvivalMode") Click("btn_Play");
        Host.Wait(1.5f);
        Assert.Equal("DemoScene 2", Engine.ActiveScene);
    }

    [Fact]
    public void BossComesWithMinionsTakesBombsAndShotsDiesAndTheFinaleClearsTheRest()
    {
        // A damage of 1000 per shot lets held fire finish the 9000-health boss within the
        // 10-second wait below.
        PlayMode("btn_Boss", glockDamage: 1000, prefs: ("Boos_open_Level", 25));
        var boss = GameObject.FindGameObjectWithTag("Boss_Enemy").GetComponent<HealthManager>();
        var anim = boss.GetComponent<Animator>();
        Assert.Equal(9000, boss.health);
        Host.Wait(7f);
        Assert.NotEmpty(Zombies());
        Click("BombButton");
        Host.Wait(1f);
        // One bomb takes 500, so 9000 becomes 8500.
        Assert.Equal(8500, boss.health);
        Assert.Contains("boss2_hit", anim.triggers);
        Click("BulletTimeButton");
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => boss.IsDead, 10);
        Host.Release("FireButton");
        Assert.Contains("boss2_dead", anim.triggers);
        Assert.Contains(Zombies(), z => !z.GetComponent<HealthManager>().IsDead);
        WaitUntil(() => Shown("cong_boss_complete"), 10);
        Assert.False(boss);
        Assert.All(Zombies(), z => Assert.True(z.GetComponent<HealthManager>().IsDead));
        // Winning lowers Boos_open_Level by 10, from 25 to 15.
        Assert.Equal(15, Pref("Boos_open_Level"));
        Assert.Equal(1, CustomCalculation.instance.Custom_Mission_Archiev.My_Missions[8].Mission_Point);
        Assert.False(Shown("fail_boss"));
        Host.Wait(12f);
        Assert.Empty(Zombies());
        NoErrors();

        // Past level 20 the boss is stronger.
        PlayMode("btn_Boss", prefs: new[] { ("Boos_open_Level", 10), ("LastCurrentLevel", 25) });
        // With no damage raise and no firing, the boss wins. LastCurrentLevel 25 gives it 27000
        // health, three times the first run's 9000, and Boos_open_Level stays at 10.
        Assert.Equal(27000, GameObject.FindGameObjectWithTag("Boss_Enemy").GetComponent<HealthManager>().health);
        WaitUntil(() => Shown("fail_boss"), 60);
        Assert.False(Shown("cong_boss_complete"));
        Assert.Equal(10, Pref("Boos_open_Level"));
        Host.Wait(10f);
        Assert.Null(GameObject.FindGameObjectWithTag("Boss_Enemy"));
        Assert.Empty(Zombies());
    }

    [Fact]
    public void SurvivalWavesFollowOneAnotherAndDeathAddsTheScoreToServivalPoints()
    {
        // Survival starts with 4 zombies created, and held fire runs until the created count
        // reaches 8.
        PlayMode("btn_SurvivalMode", prefs: ("Servival_Points", 500));
        Assert.Equal(4, EnemySpawner.temp_no_of_zombie_created_1);
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => EnemySpawner.temp_no_of_zombie_created_1 == 8, 60);
        Host.Release("FireButton");
        // The fund at this point is the run's score. Death adds it to the saved 500 and stops time
        // at 0.
        int score = FundSystem.instance.fund;
        Assert.True(score > 0);
        WaitUntil(() => Shown("ServivalStats"), 60);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(500 + score, Pref("Servival_Points"));
        Assert.Equal("" + score, Text("ServivalStats", "Score"));
        Assert.Equal("" + InputManager.instance.kill_count, Text("ServivalStats", "Kills"));
        Assert.True(InputManager.instance.kill_count >= 10);
        NoErrors();
    }

    [Fact]
    public void BonusBatsFlyInShotOnesCountMissedOnesGoAndTheLastOpensTheReward()
    {
        // The Glock gets a 300-round magazine, and TotalCoins is read before any bat is shot.
        PlayMode("btn_BonusMode", glockBullets: 300, prefs: ("Bonus_open_Level", 10));
        int coins = Pref("TotalCoins");
        var bat = GameObject.Find("Bat(Clone)").transform;
        float z = bat.position.z;
        Host.Wait(1f);
        Assert.True(bat.position.z < z - 3);
        // Three bombs into the flock as it comes in: a bat is counted once, bombed or missed.
        for (int i = 0; i < 3; i++) { Host.Wait(i == 0 ? 2.5f : 4f); Click("BombButton"); }
        Host.Wait(2f);
        // Bats still flying and bats counted are both subtracted from 100, so with 60 flying and
        // 30 counted, 10 were missed.
        int missed = 100 - InputManager.No_of_Bat_bird - InputManager.No_of_Bat_Count;
        Assert.True(missed > 0 && InputManager.No_of_Bat_Count > 0);
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => Shown("Bonus_complete_Panel"), 120);
        Host.Release("FireButton");
        int killed = InputManager.No_of_Bat_Count;
        // Every bat not missed by the time the panel shows has been shot, and each pays 10 coins,
        // so 40 kills add 400.
        Assert.Equal(100 - missed, killed);
        Assert.Equal("Kill  :  " + killed, Text("Bonus_complete_Panel", "Kill"));
        Assert.Equal(coins + 10 * killed, Pref("TotalCoins"));
        Host.Wait(3.5f);
        Assert.Equal(0, InputManager.No_of_Bat_bird);
        Assert.Null(GameObject.Find("Bat(Clone)"));
        NoErrors();
    }

    [Fact]
    public void TheFlamethrowerPaysForADeadBossOnceAndCountsABatOnce()
    {
        // Bought and moved ahead of the Glock: bonus levels have no gun change.
        void Flame() => Click("btn_Weapons", "FIRE_FLAME_GUN", "UnlockBtn", "BuyBtn", "order_left", "Weapons_back");
        // Flame buys the flamethrower and moves it left in the gun order before the mode is
        // picked.
        PlayMode("btn_Boss", atHome: Flame, prefs: ("Boos_open_Level", 10));
        var boss = GameObject.FindGameObjectWithTag("Boss_Enemy").GetComponent<HealthManager>();
        // Health 50 lets the flame kill the boss quickly. The fund half a second after death still
        // equals the fund at death, so the kill pays once.
        boss.health = 50;
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => boss.IsDead, 30);
        int fund = FundSystem.instance.fund;
        Assert.True(fund > 0);
        Host.Wait(0.5f);
        Assert.Equal(fund, FundSystem.instance.fund);

        // A near bat, still in the flame as it is knocked away, is counted once.
        PlayMode("btn_BonusMode", atHome: Flame, prefs: ("Bonus_open_Level", 10));
        var bat = GameObject.Find("Bat(Clone)").transform;
        // The bat must first come within z 3. After 0.3 s of flame, exactly one bat is counted and
        // 99 still fly.
        WaitUntil(() => bat.position.z < 3, 10);
        Assert.True(Host.Hold("FireButton"));
        Host.Wait(0.3f);
        Assert.Equal(1, InputManager.No_of_Bat_Count);
        Assert.Equal(99, InputManager.No_of_Bat_bird);
        NoErrors();
    }
}
