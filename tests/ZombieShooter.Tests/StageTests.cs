/*
 * Plays stage levels from Home on fresh saves and checks each part of a run: level start, firing,
 * reload, gun change, zombie attacks, death, laps, completion and pause. TestKit's Play picks the
 * level, and ClearLevel holds fire for up to 90 s until the completion panel shows. Numbers are
 * level 1's unless another level is passed.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using static TestKit;

public class StageTests
{
    static void ClearLevel()
    {
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => Shown("Level_Complete_Panel"), 90);
        Host.Release("FireButton");
    }

    [Fact]
    public void LevelStartReadsTheLevelAndRunsTheIntroAndTutorialOnFirstPlay()
    {
        // On a first play the tutorial is kept, and level 1 reads 3 laps of 2 zombies and a rank
        // total of 60.
        Play(firstPlay: true);
        Assert.Equal(3, LevelGenrator._TotalLap);
        Assert.Equal("1 / 3", Text("Lap"));
        Assert.Equal("0 / 2", Text("ZombieCount"));
        Assert.Equal(60, InputManager.instance.total_value_of_Rank);
        Assert.Single(GameObject.FindGameObjectsWithTag("Barrel"));
        Assert.True(Shown("Intro1"));
        Host.Wait(1.5f);
        Assert.True(Shown("Intro2"));
        Assert.Empty(Zombies());
        // By 14 s the intro is gone and one zombie walks in, its z falling by more than 2 in 4 s.
        Host.Wait(12.5f);
        Assert.False(Shown("Intro2"));
        var zombie = Zombies().Single();
        float z = zombie.transform.position.z;
        Host.Wait(4f);
        Assert.True(zombie.transform.position.z < z - 2);
        // The tutorial stops time until its ring is tapped. The tap fires once, leaving 11 of the
        // 12 rounds.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Tap fire to Shoot.", Text("Hint"));
        Click("TutorialRing");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(11, WeaponBase.instance.loadedBullets);
        Host.Wait(4f);
        Assert.Equal("Tap to reload current weapon.", Text("Hint"));
    }

    [Fact]
    public void HoldingFireKillsTheZombieAheadAndCountsTheKill()
    {
        Play();
        var zombie = Zombies().Single().GetComponent<HealthManager>();
        Assert.True(Host.Hold("FireButton"));
        // The first shot from holding fire takes 25 of the zombie's 40 health at once.
        Assert.Equal(40 - 25, zombie.health);
        Host.Wait(0.5f);
        Assert.True(zombie.IsDead);
        Host.Release("FireButton");
        Assert.Equal(1, InputManager.instance.kill_count);
        // The kill counts as a headshot and pays 100 into the fund.
        Assert.Equal(1, InputManager.instance.HeadShot_count);
        Assert.Equal(1, CustomCalculation.instance.Custom_Mission_Archiev.My_Achievs[9].Achiev_Point);
        Assert.Equal("1 / 2", Text("ZombieCount"));
        Assert.Equal(100, FundSystem.instance.fund);
        Assert.Equal("100", Text("Value"));
        Assert.Equal(1, CustomCalculation.instance.Custom_Mission_Archiev.My_Missions[0].Mission_Point);
        Host.Wait(2f);
        Assert.Equal(1, CustomCalculation.instance.Custom_Mission_Archiev.My_Achievs[23].Achiev_Point);
        Host.Wait(4f);
        // After six seconds of waits the dead zombie's object has been destroyed.
        Assert.False(zombie);
    }

    [Fact]
    public void ReloadRefillsTheMagazineFromTheReserveOnly()
    {
        Play();
        Host.Hold("FireButton");
        Host.Wait(0.5f);
        Host.Release("FireButton");
        // Half a second of fire spends two rounds. Reload draws only the two missing rounds from
        // the reserve, taking it from 60 to 58.
        Assert.Equal("10 / 60", Text("AmmoText"));
        Click("ReloadButton");
        Host.Wait(2f);
        Assert.Equal("12 / 58", Text("AmmoText"));

        // With the reserve emptied, one shot leaves 11, and the reload changes nothing and ends.
        WeaponBase.instance.bulletsLeft = 0;
        Host.Hold("FireButton");
        Host.Release("FireButton");
        Click("ReloadButton");
        Host.Wait(2.5f);
        Assert.Equal("11 / 0", Text("AmmoText"));
        Assert.False(WeaponBase.instance.isReloading);
    }

    [Fact]
    public void ChangeGunCyclesTheEquippedGunsWithTheirOwnAmmo()
    {
        // The Glock's 11 / 60 survives a round trip through the bought MP5K, since each gun keeps
        // its own count. With no second gun, changing leaves the Glock in hand.
        Play(atHome: () => Buy("MP5K"));
        Host.Hold("FireButton");
        Host.Release("FireButton");
        Assert.Equal("11 / 60", Text("AmmoText"));
        Click("ChangeGunButton");
        Host.Wait(0.2f);
        Assert.Equal("MP5K", WeaponManager.instance.currentWeaponGO.name);
        Assert.Equal("30 / 150", Text("AmmoText"));
        Click("ChangeGunButton");
        Host.Wait(0.2f);
        Assert.Equal("Glock", WeaponBase.instance.name);
        Assert.Equal("11 / 60", Text("AmmoText"));

        Play();
        Click("ChangeGunButton");
        Host.Wait(0.2f);
        Assert.Equal("Glock", WeaponBase.instance.name);
    }

    [Fact]
    public void ZombiesWalkUpAndTheirAttackLowersTheHealthBar()
    {
        Play();
        var bar = InputManager.instance.PlayerHealthIndicator.GetComponent<RectTransform>();
        Assert.Equal(250, bar.sizeDelta.x);
        WaitUntil(() => bar.sizeDelta.x < 250, 12);
        // One hit of 15 from 100 health shrinks the 250-wide bar to 85 × 250 / 100 = 212.5.
        Assert.Equal((100 - 15) * 250 / 100f, bar.sizeDelta.x);
        Assert.Equal("HP: 85", Text("HealthText"));
        // Killed mid-swing, it lands no hit.
        var attacker = Zombies().First(z => z.GetComponent<Chasing>().isAttacking).GetComponent<Chasing>();
        // A new animator trigger marks the start of a swing. Killing the zombie within 0.5 s of it
        // keeps HP at 85.
        int moves = attacker.animator.triggers.Count;
        WaitUntil(() => attacker.animator.triggers.Count > moves, 3);
        Assert.True(Host.Hold("FireButton"));
        WaitUntil(() => attacker.GetComponent<HealthManager>().IsDead, 0.5f);
        Host.Release("FireButton");
        Host.Wait(1f);
        Assert.Equal("HP: 85", Text("HealthText"));

        Assert.False(Shown("LeftArrow"));
        var side = Zombies().First(z => z.GetComponent<Chasing>().shouldUpdate);
        // A chaser moved to x -5, z 2 shows the left arrow within 0.2 s.
        side.transform.position = new Vector3(-5, 0, 2);
        Host.Wait(0.2f);
        Assert.True(Shown("LeftArrow"));
        // In view it clears; close behind on the right, where its point mirrors into the viewport, it alerts.
        side.transform.position = new Vector3(0, 0, 4);
        Host.Wait(0.2f);
        Assert.False(Shown("LeftArrow"));
        side.transform.position = new Vector3(1, 0, -3);
        Host.Wait(0.2f);
        Assert.True(Shown("RightArrow"));
    }

    [Fact]
    public void DeathInStageModeCountsDownThenGoesHome()
    {
        Play();
        // Without firing, the player dies within 40 s. The stage countdown starts at 10, reads 9
        // after 1.7 s and ends in Home within 15 s.
        WaitUntil(() => Shown("DeadScreen"), 40);
        Assert.True(Shown("StageCountdown"));
        Assert.Empty(Zombies());
        Assert.Equal("10", Text("Countdown"));
        Host.Wait(1.7f);
        Assert.Equal("9", Text("Countdown"));
        WaitUntil(() => Engine.ActiveScene == "Home", 15);
    }

    [Fact]
    public void ClearingALapWalksThePlayerOnAndStartsTheNextWave()
    {
        Play();
        Host.Hold("FireButton");
        WaitUntil(() => InputManager.instance.kill_count == 2, 15);
        Host.Release("FireButton");
        var player = PlayerObject();
        // The player stays at z 0 while the lap ends, then stands at z 20 by lap 2. The new chaser
        // spawns beyond z 25.
        Assert.Equal(0, player.transform.position.z, 1);
        WaitUntil(() => EnemySpawner.lap == 2, 15);
        Assert.Equal(20, player.transform.position.z, 1);
        Assert.Equal("2 / 3", Text("Lap"));
        Host.Wait(2f);
        Assert.Equal("0 / 2", Text("ZombieCount"));
        Assert.True(Zombies().Single(z => z.GetComponent<Chasing>().shouldUpdate).transform.position.z > 25);
    }

    [Fact]
    public void LevelCompleteRanksPaysUnlocksThenNextPlaysTheNextLevelAndMenuGoesHome()
    {
        // Level 4 is unlocked through the pref with index 3, so level N is stored under index N -
        // 1.
        string save = Play(4, atHome: () => PlayerPrefs.SetInt("Area1_LockLevel_3", 1));
        int coins = Pref("TotalCoins");
        ClearLevel();
        // Three laps of two zombies give 6 kills. The clear also saves an S rank under index 3,
        // unlocks index 4, opens only the first stone and pays 500 coins.
        Assert.Equal("Kill  :  6", Text("Kill"));
        Assert.Equal("S", PlayerPrefs.GetString("Area1_Rank_3"));
        Assert.Equal(1, Pref("Area1_LockLevel_4"));
        Assert.Equal(1, Pref("Area1_Lock_Stone_0"));
        Assert.Equal(0, Pref("Area1_Lock_Stone_1"));
        Assert.Equal(coins + 500, Pref("TotalCoins"));

        Click("NextButton");
        Host.Wait(1f);
        Assert.Equal("DemoScene 2", Engine.ActiveScene);
        // Level 5 is LevelID 4, so its zombie health is 40 + 2 × 4 = 48, where level 1's is 40.
        Assert.Equal(40 + 2 * 4, LevelGenrator._Zombie1_health);
        Assert.Equal(4, Pref("LevelID"));
        ClearLevel();
        Assert.Equal(1, Pref("Area1_LockLevel_5"));
        Click("MenuButton");
        Host.Wait(1f);
        Assert.Equal("Home", Engine.ActiveScene);
        // The save's log holds exactly two interstitial lines after the two completions.
        Assert.Equal(2, Log(save).Split('\n').Count(l => l.Contains("interstitial shown")));
    }

    [Fact]
    public void TheLastTwoZombiesDyingTogetherCompleteTheLevelOnce()
    {
        Play();
        int coins = Pref("TotalCoins");
        Host.Hold("FireButton");
        WaitUntil(() => EnemySpawner.lap == 3, 40);
        Host.Release("FireButton");
        WaitUntil(() => Zombies().Length == 2, 5);
        // Both last zombies are put at z 44 so one bomb kills them together. Three seconds later,
        // coins have risen by only 500.
        foreach (var z in Zombies()) z.transform.position = new Vector3(0, 0, 44);
        Click("BombButton");
        WaitUntil(() => Shown("Level_Complete_Panel"), 10);
        Host.Wait(3f);
        Assert.Equal(coins + 500, Pref("TotalCoins"));
        Assert.Equal(1, Pref("CurrentLevelID"));
    }

    [Fact]
    public void NextAfterAnAreasLastStagePlaysTheNextAreasFirstStage()
    {
        Play(20, atHome: () => PlayerPrefs.SetInt("Area1_LockLevel_19", 1));
        ClearLevel();
        // Clearing stage 20 sets Area_No to 1. Next then opens area 2 at LevelID 0, with zombie 2
        // health of 50 + 2 × 20 = 90.
        Assert.Equal(1, Pref("Area_No"));
        Click("NextButton");
        Host.Wait(1f);
        Assert.Equal("AreaScene_2", Engine.ActiveScene);
        Assert.Equal(50 + 2 * 20, LevelGenrator._Zombie2_health);
        Assert.Equal(0, Pref("LevelID"));
        Assert.Equal(20, Pref("LastCurrentLevel"));
    }

    [Fact]
    public void PauseFreezesAndResumeAppliesTheSoundSettingsAndBackKeyPauses()
    {
        Play();
        // Pausing through settings with sound and music toggled stops time, mutes the listener and
        // freezes the zombie. Resume restores time and listener volume but leaves the player,
        // music and zombie sources at 0, and escape pauses again.
        Click("PauseButton", "SettingButton", "SoundButton", "MusicButton", "BackButton");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Pause_panel"));
        Assert.Equal(0, AudioListener.volume);
        var zombie = Zombies().Single().transform;
        float z = zombie.position.z;
        Host.Wait(1f);
        Assert.Equal(z, zombie.position.z);
        Click("ResumeButton");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, FirstPersonController.instance.m_AudioSource.volume);
        Assert.Equal(0, InputManager.instance.bg_sound.volume);
        Assert.Equal(0, zombie.GetComponent<AudioSource>().volume);
        Host.Key("escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Pause_panel"));
    }
}
