/*
 * Plays a level through TestKit and drives its in-game actions: continuing after death, the bomb,
 * bullet time, the flamethrower, reward videos and the in-game shop. Each test starts a game with
 * Play, sometimes running setup on the home screen first. It then clicks buttons, advances
 * simulated time with Host.Wait, and checks objects, prefs and log lines. The save string that
 * Play returns is passed to Log, or back into Play(save:) to go on with the same save. Die is
 * shared by the death tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static TestKit;

/// <summary>Continue after death, bomb, bullet time, flamethrower, the in-game videos and shop.</summary>
public class ActionTests
{
    /// <summary>A zombie's blow that the player does not survive.</summary>
    static void Die()
    {
        // 1000 damage is well above the 100 health a revived player has, so one call kills. The
        // stage countdown appearing is the proof of death that callers rely on.
        PlayerObject().GetComponent<HealthManager>().ApplyDamage(1000);
        Host.Wait(1f);
        Assert.True(Shown("StageCountdown"));
    }

    [Fact]
    public void ContinueAfterDeathRevivesThePlayerAndTheWaveGoesOn()
    {
        string save = Play();
        // Waiting until k is 1 leaves a single zombie on the field, so Single below has exactly
        // one to take.
        WaitUntil(() => EnemySpawner.k == 1, 3);
        var survivor = Zombies().Single();
        var dead = PlayerObject();
        Die();
        // Death clears the field, yet the survivor object still exists, since it is active again
        // after the continue.
        Assert.Empty(Zombies());
        int diamonds = Pref("TotalDaimond");
        // Continuing shows a rewarded video and costs 5 diamonds; for example, 20 becomes 15.
        Click("ContinueButton");
        Assert.Contains("rewarded video shown", Log(save));
        Assert.Equal(diamonds - 5, Pref("TotalDaimond"));
        Assert.False(Shown("DeadScreen"));
        Click("TapToContinue");
        var player = PlayerObject();
        // The revived player is a new object. The old one is destroyed, which Unity's bool
        // conversion reports as false.
        Assert.False(dead);
        Assert.Equal(100, player.GetComponent<HealthManager>().health);
        // Full health shows as an indicator 250 wide.
        Assert.Equal(250, InputManager.instance.PlayerHealthIndicator.GetComponent<RectTransform>().sizeDelta.x);
        Assert.True(survivor.activeSelf);
        // The survivor chases the new player and must lose more than 0.5 in z within one second.
        Assert.Same(player, survivor.GetComponent<Chasing>().target);
        float z = survivor.transform.position.z;
        Host.Wait(1f);
        Assert.True(survivor.transform.position.z < z - 0.5f);
        // After the continue, k has gone from 1 to 2 and two zombies are up.
        Assert.Equal(2, EnemySpawner.k);
        Assert.Equal(2, Zombies().Length);

        // A second death clears the field again, and the countdown reads 10.
        Die();
        Assert.Empty(Zombies());
        Assert.Equal("10", Text("Countdown"));
        NoErrors();
    }

    [Fact]
    public void TheBombFallsLandsAndKillsTheZombiesInItsBlastThenTheStockIsGone()
    {
        // A stock of one bomb, so the count reads 1 and the second click finds none.
        Play(atHome: () => PlayerPrefs.SetInt("IncreaseBomb_Level", 1));
        Assert.Equal("1", Text("BombCount"));
        WaitUntil(() => Zombies().Length == 2, 3);
        var near = Zombies()[0];
        var far = Zombies()[1];
        // The near zombie is at z 9 and the far one at z 20, so only the near one lies in the
        // blast.
        near.transform.position = new Vector3(0, 0, 9);
        far.transform.position = new Vector3(0, 0, 20);
        Click("BombButton");
        var bomb = GameObject.FindGameObjectWithTag("Bomb");
        // The stock is spent at launch, not on impact, and the refill video button shows at once.
        Assert.Equal(0, Pref("IncreaseBomb_Level"));
        Assert.True(Shown("BombVideoButton"));
        Host.Wait(0.3f);
        // After 0.3 s the bomb is in flight: past z 3 and below a height of 1.7.
        Assert.True(bomb.transform.position.z > 3 && bomb.transform.position.y < 1.7f);
        WaitUntil(() => GameObject.FindGameObjectWithTag("Bomb_Area") != null, 2);
        Host.Wait(0.1f);
        // The near zombie stops updating while the far one still chases. One kill pays 100 fund
        // and shows as 1 / 2.
        Assert.False(near.GetComponent<Chasing>().shouldUpdate);
        Assert.True(far.GetComponent<Chasing>().shouldUpdate);
        Assert.Equal(1, InputManager.instance.kill_count);
        Assert.Equal(100, FundSystem.instance.fund);
        Assert.Equal("1 / 2", Text("ZombieCount"));
        Host.Wait(1f);
        // The bomb object is destroyed about a second after the blast.
        Assert.False(bomb);

        Click("BombButton");
        Assert.Null(GameObject.FindGameObjectWithTag("Bomb"));
        Assert.True(Shown("BombVideoButton"));
    }

    [Fact]
    public void BulletTimeSlowsTheZombiesAndPausesSpawningForTenSeconds()
    {
        Play(atHome: () => PlayerPrefs.SetInt("IncreaseBulletTime_Level", 1));
        WaitUntil(() => EnemySpawner.k == 1, 3);
        var zombie = Zombies().Single();
        Click("BulletTimeButton");
        // Bullet time drops agent speed to 0.3 and animation speed to half.
        Assert.Equal(0.3f, zombie.GetComponent<NavMeshAgent>().speed);
        Assert.Equal(0.5f, zombie.GetComponent<Animator>().speed);
        Assert.Equal(0, Pref("IncreaseBulletTime_Level"));
        Assert.True(Shown("BulletTimeVideoButton"));
        // The effect lasts ten seconds: k is still 1 at 9.5 s, and at 10.1 s it is 2 and speed is
        // back to 1.
        Host.Wait(9.5f);
        Assert.Equal(1, EnemySpawner.k);
        Host.Wait(0.6f);
        Assert.Equal(1, zombie.GetComponent<NavMeshAgent>().speed);
        Assert.Equal(2, EnemySpawner.k);

        // The stock is now 0, so the click neither pauses spawning nor slows the zombie.
        Click("BulletTimeButton");
        Assert.True(EnemySpawner.instance.Ready_4_Play);
        Assert.Equal(1, zombie.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void BulletTimeStillWorksInTheNextLevelAfterLeavingDuringIt()
    {
        string save = Play();
        // Leaving through the pause menu while bullet time runs must not break it for the next
        // level.
        Click("BulletTimeButton");
        Click("PauseButton");
        Click("MenuButton");
        Host.Wait(1.5f);
        Assert.Equal("Home", Engine.ActiveScene);
        Play(save: save);
        // The earlier use persists in the save: 2 are left, and one more click makes 1 and pauses
        // spawning again.
        Assert.Equal("2", Text("BulletTimeCount"));
        Click("BulletTimeButton");
        Assert.Equal("1", Text("BulletTimeCount"));
        Assert.False(EnemySpawner.instance.Ready_4_Play);
    }

    [Fact]
    public void TheFlamethrowerBurnsWhileHeldKillsWhatItTouchesAndRunsOutOfFuel()
    {
        // Unlocks and buys the flamethrower on the home screen before the level starts.
        Play(atHome: () => Click("btn_Weapons", "FIRE_FLAME_GUN", "UnlockBtn", "BuyBtn", "Weapons_back"));
        Click("ChangeGunButton");
        Host.Wait(0.3f);
        Assert.False(Shown("AmmoText"));
        // The flamethrower shows fuel seconds instead of ammo, 200 when full.
        Assert.Equal("200", Text("FlameSeconds"));
        var zombie = Zombies().First();
        // Firing waits until the zombie is within z 5, so the flame can reach it.
        WaitUntil(() => zombie.transform.position.z < 5, 8);
        Assert.True(Host.Hold("FireButton"));
        var flame = Host.Find("Flame");
        Assert.True(flame.activeSelf);
        WaitUntil(() => zombie.GetComponent<HealthManager>().IsDead, 2);
        Host.Wait(0.1f);
        // A burned zombie shows fire under Torso/FlameGate.
        Assert.True(zombie.transform.Find("Torso/FlameGate/Fire").gameObject.activeSelf);
        Assert.Equal(1, InputManager.instance.kill_count);
        Assert.Equal(100, FundSystem.instance.fund);
        // Fuel drains only while the button is held: the gauge fill dropped below 1, and after
        // release the fuel value stays the same for 0.5 s.
        Assert.True(InputManager.instance.fire_flame_gun_time_text.GetComponent<UnityEngine.UI.Image>().fillAmount < 1);
        Assert.True(Host.Release("FireButton"));
        Assert.False(flame.activeSelf);
        float fuel = WeaponManager.instance.fire_flame_gun_time;
        Host.Wait(0.5f);
        Assert.Equal(fuel, WeaponManager.instance.fire_flame_gun_time);

        // With 0.2 s of fuel, holding for 0.4 s empties the tank; the flame goes out by itself and
        // the counter reads 00.
        WeaponManager.instance.fire_flame_gun_time = 0.2f;
        Assert.True(Host.Hold("FireButton"));
        Host.Wait(0.4f);
        Assert.False(flame.activeSelf);
        Assert.Equal("00", Text("FlameSeconds"));
    }

    [Fact]
    public void VideosGiveTwoBombsTwoBulletTimesAndAThousandCoinsAfterTheLevel()
    {
        // Empty stocks make the video buttons usable, and each video grants two.
        Play(atHome: () => { PlayerPrefs.SetInt("IncreaseBomb_Level", 0); PlayerPrefs.SetInt("IncreaseBulletTime_Level", 0); });
        Click("BombVideoButton");
        Assert.Equal("2", Text("BombCount"));
        Assert.Equal(2, Pref("IncreaseBomb_Level"));
        Click("BulletTimeVideoButton");
        Assert.Equal("2", Text("BulletTimeCount"));
        Assert.Equal(2, Pref("IncreaseBulletTime_Level"));

        Assert.True(Host.Hold("FireButton"));
        // Fire is held until the level is complete, for at most 60 s.
        WaitUntil(() => Shown("Level_Complete_Panel"), 60);
        Host.Release("FireButton");
        Host.Wait(1.5f);
        int coins = Pref("TotalCoins");
        string before = Text("Coin");
        Click("WatchVideoButton");
        Host.Wait(1.5f);
        Assert.Equal(coins + 1000, Pref("TotalCoins"));
        // The label reads "Coin  :  N". int.Parse takes the part after the colon and allows its
        // surrounding spaces, and the label must then show N + 1000.
        Assert.Equal("Coin  :  " + (int.Parse(before.Split(':')[1]) + 1000), Text("Coin"));
        // The coin video button is gone once used.
        Assert.False(Shown("WatchVideoButton"));
    }

    [Fact]
    public void TheInGameShopBuysNothingUnpaidAndItsVideoGivesFiveDiamonds()
    {
        string save = Play();
        // The shop here is reached from the death screen.
        Die();
        int diamonds = Pref("TotalDaimond");
        Click("ShopButton");
        Assert.Equal(diamonds.ToString(), Text("Diamonds"));
        // An unpaid pack closes the panel, logs the product as unpaid and adds no diamonds.
        Click("Pack_500");
        Host.Wait(0.5f);
        Assert.False(Shown("IAP_panel"));
        Assert.Contains("com.zombie.500 unpaid", Log(save));
        Assert.Equal(diamonds, Pref("TotalDaimond"));

        Click("ShopButton");
        // The free-diamond video adds 5 and closes the panel.
        Click("FreeDiamondsButton");
        Assert.False(Shown("IAP_panel"));
        Assert.Equal(diamonds + 5, Pref("TotalDaimond"));
        NoErrors();
    }
}
