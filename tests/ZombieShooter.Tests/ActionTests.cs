using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>Continue after death, bomb, bullet time, flamethrower, the in-game videos and shop.</summary>
public class ActionTests
{
    static string save;
    static string Txt(string name) => Host.Find(name).GetComponent<Text>().text;
    static bool Shown(string name) => Host.Find(name).activeInHierarchy;
    static GameObject[] Zombies() => GameObject.FindGameObjectsWithTag("Enemy");
    static GameObject PlayerObj() => GameObject.FindGameObjectWithTag("Player");
    static InputManager Im => InputManager.instance;
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    static string Log() => File.ReadAllText(Path.Combine(save, "log.txt"));

    /// <summary>Level 1 from Home, tutorial skipped; atHome may change the save first.</summary>
    static void Play(Action atHome = null, bool newSave = true)
    {
        if (newSave)
        {
            save = Path.Combine(Path.GetTempPath(), "zs-" + Guid.NewGuid().ToString("N"));
            Host.Start(save, scene: "Home");
            Assert.True(Host.Click("Tutorial_Skip"));
        }
        atHome?.Invoke();
        Assert.True(Host.Click("btn_StageMode"));
        Assert.True(Host.Click("btn_Play"));
        Assert.True(Host.Click("Level_1"));
        Host.Wait(1.5f);
        Assert.Equal("DemoScene 2", Engine.ActiveScene);
    }

    static void WaitUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.1f) Host.Wait(0.1f);
        Assert.True(done());
    }

    /// <summary>A zombie's blow that the player does not survive.</summary>
    static void Die()
    {
        PlayerObj().GetComponent<HealthManager>().ApplyDamage(1000);
        Host.Wait(1f);
        Assert.True(Shown("StageCountdown"));
    }

    [Fact]
    public void ContinueAfterDeathRevivesThePlayerAndTheWaveGoesOn()
    {
        Play();
        WaitUntil(() => EnemySpawner.k == 1, 3);
        var survivor = Zombies().Single();
        var dead = PlayerObj();
        Die();
        Assert.Empty(Zombies());
        int diamonds = Pref("TotalDaimond");
        Assert.True(Host.Click("ContinueButton"));
        Assert.Contains("rewarded video shown", Log());
        Assert.Equal(diamonds - 5, Pref("TotalDaimond"));
        Assert.False(Shown("DeadScreen"));
        Assert.True(Host.Click("TapToContinue"));
        var player = PlayerObj();
        Assert.False(dead);
        Assert.Equal(100, player.GetComponent<HealthManager>().health);
        Assert.Equal(250, Im.PlayerHealthIndicator.GetComponent<RectTransform>().sizeDelta.x);
        Assert.True(survivor.activeSelf);
        Assert.Same(player, survivor.GetComponent<Chasing>().target);
        float z = survivor.transform.position.z;
        Host.Wait(1f);
        Assert.True(survivor.transform.position.z < z - 0.5f);
        Assert.Equal(2, EnemySpawner.k);
        Assert.Equal(2, Zombies().Length);

        Die();
        Assert.Empty(Zombies());
        Assert.Equal("10", Txt("Countdown"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ContinueInALaterLapRevivesThePlayerWhereTheLapIs()
    {
        Play();
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => EnemySpawner.lap == 2, 20);
        Host.Release("FireButton");
        Die();
        Assert.True(Host.Click("ContinueButton"));
        Assert.Equal(20, PlayerObj().transform.position.z, 1);
    }

    [Fact]
    public void TheBombFallsLandsAndKillsTheZombiesInItsBlastThenTheStockIsGone()
    {
        Play(() => PlayerPrefs.SetInt("IncreaseBomb_Level", 1));
        Assert.Equal("1", Txt("BombCount"));
        WaitUntil(() => Zombies().Length == 2, 3);
        var near = Zombies()[0];
        var far = Zombies()[1];
        near.transform.position = new Vector3(0, 0, 9);
        far.transform.position = new Vector3(0, 0, 20);
        Assert.True(Host.Click("BombButton"));
        var bomb = GameObject.FindGameObjectWithTag("Bomb");
        Assert.Equal(0, Pref("IncreaseBomb_Level"));
        Assert.True(Shown("BombVideoButton"));
        Host.Wait(0.3f);
        Assert.True(bomb.transform.position.z > 3 && bomb.transform.position.y < 1.7f);
        WaitUntil(() => GameObject.FindGameObjectWithTag("Bomb_Area") != null, 2);
        Host.Wait(0.1f);
        Assert.False(near.GetComponent<Chasing>().shouldUpdate);
        Assert.True(far.GetComponent<Chasing>().shouldUpdate);
        Assert.Equal(1, Im.kill_count);
        Assert.Equal(100, FundSystem.instance.fund);
        Assert.Equal("1 / 2", Txt("ZombieCount"));
        Host.Wait(1f);
        Assert.False(bomb);

        Assert.True(Host.Click("BombButton"));
        Assert.Null(GameObject.FindGameObjectWithTag("Bomb"));
        Assert.True(Shown("BombVideoButton"));
    }

    [Fact]
    public void BulletTimeSlowsTheZombiesAndPausesSpawningForTenSeconds()
    {
        Play(() => PlayerPrefs.SetInt("IncreaseBulletTime_Level", 1));
        WaitUntil(() => EnemySpawner.k == 1, 3);
        var zombie = Zombies().Single();
        Assert.True(Host.Click("BulletTimeButton"));
        Assert.Equal(0.3f, zombie.GetComponent<NavMeshAgent>().speed);
        Assert.Equal(0.5f, zombie.GetComponent<Animator>().speed);
        Assert.Equal(0, Pref("IncreaseBulletTime_Level"));
        Assert.True(Shown("BulletTimeVideoButton"));
        Host.Wait(9.5f);
        Assert.Equal(1, EnemySpawner.k);
        Host.Wait(0.6f);
        Assert.Equal(1, zombie.GetComponent<NavMeshAgent>().speed);
        Assert.Equal(2, EnemySpawner.k);

        Assert.True(Host.Click("BulletTimeButton"));
        Assert.True(EnemySpawner.instance.Ready_4_Play);
        Assert.Equal(1, zombie.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void BulletTimeStillWorksInTheNextLevelAfterLeavingDuringIt()
    {
        Play();
        Assert.True(Host.Click("BulletTimeButton"));
        Assert.True(Host.Click("PauseButton"));
        Assert.True(Host.Click("MenuButton"));
        Host.Wait(1.5f);
        Assert.Equal("Home", Engine.ActiveScene);
        Play(newSave: false);
        Assert.Equal("2", Txt("BulletTimeCount"));
        Assert.True(Host.Click("BulletTimeButton"));
        Assert.Equal("1", Txt("BulletTimeCount"));
        Assert.False(EnemySpawner.instance.Ready_4_Play);
    }

    [Fact]
    public void TheFlamethrowerBurnsWhileHeldKillsWhatItTouchesAndRunsOutOfFuel()
    {
        Play(() =>
        {
            Assert.True(Host.Click("btn_Weapons"));
            Assert.True(Host.Click("FIRE_FLAME_GUN"));
            Assert.True(Host.Click("UnlockBtn"));
            Assert.True(Host.Click("BuyBtn"));
            Assert.True(Host.Click("Weapons_back"));
        });
        Assert.True(Host.Click("ChangeGunButton"));
        Host.Wait(0.3f);
        Assert.False(Shown("AmmoText"));
        Assert.Equal("200", Txt("FlameSeconds"));
        var zombie = Zombies().First();
        WaitUntil(() => zombie.transform.position.z < 5, 8);
        Assert.True(Host.Hold("FireButton"));
        var flame = Host.Find("Flame");
        Assert.True(flame.activeSelf);
        WaitUntil(() => zombie.GetComponent<HealthManager>().IsDead, 2);
        Host.Wait(0.1f);
        Assert.True(zombie.transform.Find("Torso/FlameGate/Fire").gameObject.activeSelf);
        Assert.Equal(1, Im.kill_count);
        Assert.True(Im.fire_flame_gun_time_text.GetComponent<Image>().fillAmount < 1);
        Assert.True(Host.Release("FireButton"));
        Assert.False(flame.activeSelf);
        float fuel = WeaponManager.instance.fire_flame_gun_time;
        Host.Wait(0.5f);
        Assert.Equal(fuel, WeaponManager.instance.fire_flame_gun_time);

        WeaponManager.instance.fire_flame_gun_time = 0.2f;
        Assert.True(Host.Hold("FireButton"));
        Host.Wait(0.4f);
        Assert.False(flame.activeSelf);
        Assert.Equal("00", Txt("FlameSeconds"));
    }

    [Fact]
    public void VideosGiveTwoBombsTwoBulletTimesAndAThousandCoinsAfterTheLevel()
    {
        Play(() => { PlayerPrefs.SetInt("IncreaseBomb_Level", 0); PlayerPrefs.SetInt("IncreaseBulletTime_Level", 0); });
        Assert.True(Host.Click("BombVideoButton"));
        Assert.Equal("2", Txt("BombCount"));
        Assert.Equal(2, Pref("IncreaseBomb_Level"));
        Assert.True(Host.Click("BulletTimeVideoButton"));
        Assert.Equal("2", Txt("BulletTimeCount"));
        Assert.Equal(2, Pref("IncreaseBulletTime_Level"));

        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => Shown("Level_Complete_Panel"), 60);
        Host.Release("FireButton");
        Host.Wait(1.5f);
        int coins = Pref("TotalCoins");
        string before = Txt("Coin");
        Assert.True(Host.Click("WatchVideoButton"));
        Host.Wait(1.5f);
        Assert.Equal(coins + 1000, Pref("TotalCoins"));
        Assert.Equal("Coin  :  " + (int.Parse(before.Split(':')[1]) + 1000), Txt("Coin"));
        Assert.False(Shown("WatchVideoButton"));
    }

    [Fact]
    public void TheInGameShopBuysNothingUnpaidAndItsVideoGivesFiveDiamonds()
    {
        Play();
        Die();
        int diamonds = Pref("TotalDaimond");
        Assert.True(Host.Click("ShopButton"));
        Assert.Equal(diamonds.ToString(), Txt("Diamonds"));
        Assert.True(Host.Click("Pack_500"));
        Host.Wait(0.5f);
        Assert.False(Shown("IAP_panel"));
        Assert.Contains("com.zombie.500 unpaid", Log());
        Assert.Equal(diamonds, Pref("TotalDaimond"));

        Assert.True(Host.Click("ShopButton"));
        Assert.True(Host.Click("FreeDiamondsButton"));
        Assert.False(Shown("IAP_panel"));
        Assert.Equal(diamonds + 5, Pref("TotalDaimond"));
        Assert.Empty(Engine.Errors);
    }
}
