/*
 * Tests the home scene: first-start seeding, the menu tutorial, the first-screen gun picker, and
 * the weapons, abilities and settings panels. Guns reads gun state straight from
 * ZombieShooter.json in the save folder. Every Gun and Order call reads it again, so assertions
 * see what was last written to disk. Tests preset prefs through Home, act through Click and Buy,
 * and use Restart to check that changes persist across a reload.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class HomeTests
{
    /// <summary>
    /// A fresh save folder for each test instance.
    /// </summary>
    string save = NewSave();

    ScriptableObj Guns()
    {
        // FromJsonOverwrite fills an existing object, so a new ScriptableObj is created and loaded
        // from the saved JSON.
        var s = ScriptableObject.CreateInstance<ScriptableObj>();
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(save, "ZombieShooter.json")), s);
        return s;
    }
    /// <summary>
    /// First throws if no saved gun has this name.
    /// </summary>
    ScriptableObj.GunDetails Gun(string name) => Guns().Gun_Details.First(g => g._Gun_Name == name);
    string[] Order() => Guns().Gun_Details.Select(g => g._Gun_Name).ToArray();

    [Fact]
    public void FirstStartSeedsTheSaveAndASecondStartKeepsIt()
    {
        Host.Start(save, scene: "Home");
        Host.Wait(0.1f);
        Assert.True(File.Exists(Path.Combine(save, "ZombieShooter.json")));
        // A new save is seeded with 18 missions, 32 achievements, 14 guns and totals of 111111111.
        Assert.Equal(18, Missions(save).My_Missions.Count);
        Assert.Equal(32, Missions(save).My_Achievs.Count);
        Assert.Equal(14, Guns().Gun_Details.Length);
        Assert.Equal("111111111", Text("total_coin"));
        Assert.Equal("111111111", Text("total_daimond"));
        Assert.Equal("Glock", Text("gun_name_1Screen"));
        Assert.Equal(0, Pref("TuTorial_Status"));
        Click("Tutorial_Skip");
        // MP5K costs 2000 coins, so after restart the total reads 111109111 and MP5K is equipped
        // behind Glock.
        Buy("MP5K");

        Restart(save);
        Assert.Equal("111109111", Text("total_coin"));
        Assert.Equal(new[] { "Glock", "MP5K" }, HomeManager.instance.Equipped_Guns.Select(g => g.name));
        Assert.True(Shown("gun_dot_2"));
        // The skip persisted, so the tutorial text stays hidden.
        Assert.False(Shown("Tuto_discription"));
        NoErrors();
    }

    [Fact]
    public void MenuTutorialPlaysThroughTheRingOrIsSkipped()
    {
        Home(save, ("TuTorial_Status", 0));
        // Escape doesn't open the exit panel while the tutorial runs.
        Host.Key("escape");
        Assert.False(Shown("Exit_Panel"));
        Click("Tutorial_Play");
        Host.Wait(1.1f);
        Click("Tutorial_ring", "Tutorial_ring");
        Assert.True(Shown("LevelPanel"));
        Assert.Equal("STAGE_LEVEL", PlayerPrefs.GetString("GameModeName"));
        // The third point starts the first stage; on its way back the game marks the tutorial as coming
        // from play, and the menu resumes at the fourth point: weapons, upgrade, confirm.
        PlayerPrefs.SetInt("TuTorial_Status_from_play", 1);
        Restart(save);
        Click("Tutorial_ring", "Tutorial_ring", "Tutorial_ring");
        Host.Wait(0.6f);
        // After three rings the tutorial is done: status is 1, the finish shows and Glock's
        // upgrade level is 1.
        Assert.Equal(1, Pref("TuTorial_Status"));
        Assert.True(Shown("Tuto_finish"));
        Assert.Equal(1, Gun("Glock")._Upgrade_Level);
        Host.Wait(3.5f);
        Assert.False(Shown("Tuto_discription"));

        // A new folder, so the skip path starts from a fresh first run.
        save += "-skip";
        Host.Start(save, scene: "Home");
        Click("Tutorial_Skip");
        // Skipping sets both tutorial flags.
        Assert.Equal(1, Pref("TuTorial_Status"));
        Assert.Equal(1, Pref("TuTorial_Status_for_bomb"));
        Assert.False(Shown("Tuto_discription"));
        NoErrors();
    }

    [Fact]
    public void FirstScreenPickerStepsThroughEquippedGunsAndWraps()
    {
        Home(save);
        // The equipped order is Glock, MP5K, AKM, and the picker shows the gun bought last.
        Buy("MP5K", "AKM");
        Assert.Equal("AKM", Text("gun_name_1Screen"));
        // Right from AKM wraps to Glock, left from Glock wraps back to AKM, and the next left
        // gives MP5K at index 1.
        Click("gun_right");
        Assert.Equal("Glock", Text("gun_name_1Screen"));
        Click("gun_left");
        Assert.Equal("AKM", Text("gun_name_1Screen"));
        Click("gun_left");
        Assert.Equal("MP5K", Text("gun_name_1Screen"));
        Assert.Equal(1, Pref("current_gun_in_indicator"));
        // Dot 1 goes to index 0 and activates Glock's model.
        Click("gun_dot_1");
        Assert.Equal("Glock", Text("gun_name_1Screen"));
        Assert.Equal(0, HomeManager.instance.GunDetail._Current_Gun);
        Assert.True(Host.Find("Glock").activeSelf);
        NoErrors();
    }

    [Fact]
    public void WeaponsPanelShowsAGunsBarsAndStatus()
    {
        Home(save);
        Click("btn_Weapons");
        Assert.Equal("Glock", Text("Gun_name"));
        // The label names the action: Glock is equipped, so it offers UNEQUIP.
        Assert.Equal("UNEQUIP", Text("equip_label"));
        Assert.Equal(1, Pref("FirstTimeCall"));
        Click("JNG_90");
        Host.Wait(1f);
        Assert.Equal("JNG_90", Text("Gun_name"));
        Assert.True(Shown("UnlockBtn"));
        Assert.Equal("100", Text("unlock_price"));
        // JNG_90 needs 100 diamonds and an upgrade goal, with progress at 0 of 3.
        Assert.Equal("Upgrade 3 guns to level 5 (0 / 3)", Text("gun_unlock_detail"));
        Assert.False(Shown("Equipped_panel"));
        var bars = Host.Find("Damage_bar").transform;
        // Bars grow 7 per unit: 24 × 7 = 168 and 17 × 7 = 119.
        Assert.Equal(24 * 7, ((RectTransform)bars.GetChild(1)).sizeDelta.x);   // level 5
        Assert.Equal(17 * 7, ((RectTransform)bars.GetChild(2)).sizeDelta.x);   // current level 0
        Assert.Equal(8, Pref("JNG_90"));
        NoErrors();
    }

    [Fact]
    public void UnlockAGunWithDiamondsOrShowTheDiamondDialog()
    {
        Home(save);
        // Unlocking CZ805 costs 50 diamonds, taking 111111111 to 111111061. It then offers a buy
        // for 12000 coins and clears the lock flag.
        Click("btn_Weapons", "CZ805", "UnlockBtn");
        Assert.Equal(111111111 - 50, Pref("TotalDaimond"));
        Assert.Equal("111111061", Text("total_daimond0"));
        Assert.True(Shown("BuyBtn"));
        Assert.Equal("12000", Text("buy_price"));
        Assert.False(Gun("CZ805")._Gun_Lock);
        Assert.Equal(2, Pref("GunID5"));

        // 10 diamonds don't cover M4A1's unlock: the diamond dialog opens, nothing is spent and
        // the gun stays locked.
        PlayerPrefs.SetInt("TotalDaimond", 10);
        Restart(save);
        Click("btn_Weapons", "M4A1", "UnlockBtn");
        Assert.True(Shown("not_enough_diamonds"));
        Assert.False(Shown("not_enough_coins"));
        Assert.Equal(10, Pref("TotalDaimond"));
        Assert.True(Gun("M4A1")._Gun_Lock);
        NoErrors();
    }

    [Fact]
    public void BuyAGunWithCoinsOrShowTheCoinDialog()
    {
        Home(save);
        // Buying MP5K takes 2000 coins, equips it at position 2 and counts toward achievement 0.
        Click("btn_Weapons", "MP5K", "BuyBtn");
        Assert.Equal(111111111 - 2000, Pref("TotalCoins"));
        Assert.Equal("UNEQUIP", Text("equip_label"));
        Assert.Equal("2", Text("Current_Gun_posi"));
        // A bought gun has _Gun_Buy false, while the unbought M870 below keeps it true.
        Assert.False(Gun("MP5K")._Gun_Buy);
        Assert.Equal("UNEQUIP", Gun("MP5K")._Gun_Status);
        Assert.Equal(3, Pref("GunID1"));
        Assert.Equal(1, Missions(save).My_Achievs[0].Achiev_Point);

        PlayerPrefs.SetInt("TotalCoins", 100);
        Restart(save);
        Click("btn_Weapons", "M870", "BuyBtn");
        Assert.True(Shown("not_enough_coins"));
        Assert.True(Gun("M870")._Gun_Buy);
        // Going to the store opens the shop on the cash tab.
        Click("btn_Go_For_Store");
        Assert.True(Shown("title_Cash"));
        NoErrors();
    }

    [Fact]
    public void ClearingAreaOneUnlocksTheAugAndThePanelBuysIt()
    {
        // Area1_LockLevel_19 opens the AUG panel on start, and 20000 coins cover its price of
        // 18000.
        Home(save, ("Area1_LockLevel_19", 1), ("TotalCoins", 20000));
        Assert.True(Shown("GunUnlock_panel"));
        Assert.Equal("AUG GUN", Text("gun"));
        Assert.Equal("18000", Text("unlock_gun_price"));
        Assert.Equal(1, Pref("gun_unlock_AUG_GUN"));
        Assert.False(Gun("AUG_GUN")._Gun_Lock);
        Assert.NotNull(GameObject.FindWithTag("magic_round_blue"));
        // Buying leaves 2000 coins, counts for achievement 0, removes the object tagged
        // magic_round_blue and puts AUG_GUN second behind Glock.
        Click("btn_BuyUnlocked");
        Host.Wait(0.1f);
        Assert.Equal(2000, Pref("TotalCoins"));
        Assert.Equal(1, Missions(save).My_Achievs[0].Achiev_Point);
        Assert.Null(GameObject.FindWithTag("magic_round_blue"));
        Assert.Equal(new[] { "Glock", "AUG_GUN" }, Order().Take(2));
        Assert.Equal("UNEQUIP", Gun("AUG_GUN")._Gun_Status);

        Restart(save);
        // The unlock panel shows only once.
        Assert.False(Shown("GunUnlock_panel"));
        NoErrors();
    }

    [Fact]
    public void EquipAndUnequipButKeepOneGunEquipped()
    {
        Home(save);
        Buy("MP5K");
        // The status holds the action offered: a bought gun is equipped and reads UNEQUIP, and
        // pressing Equip flips it to EQUIP and back.
        Click("btn_Weapons", "MP5K", "btn_Equip");
        Assert.Equal("EQUIP", Text("equip_label"));
        Assert.Equal("EQUIP", Gun("MP5K")._Gun_Status);
        Click("btn_Equip");
        Assert.Equal("UNEQUIP", Gun("MP5K")._Gun_Status);
        // Unequipping Glock leaves MP5K as the only equipped gun. Trying to unequip MP5K too shows
        // the alert and changes nothing.
        Click("Glock", "btn_Equip", "MP5K", "btn_Equip");
        Assert.True(Shown("Equipped_alert"));
        Assert.Equal("UNEQUIP", Text("equip_label"));
        Assert.Equal("UNEQUIP", Gun("MP5K")._Gun_Status);
        Assert.Single(HomeManager.instance.Equipped_Guns);
        // The alert hides by itself within 1.6 s.
        Host.Wait(1.6f);
        Assert.False(Shown("Equipped_alert"));
        NoErrors();
    }

    [Fact]
    public void EquippingAGunFromBehindTheEquippedBlockEquipsThatGun()
    {
        Home(save);
        Buy("MP5K", "AKM", "M870");
        // MP5K and AKM are unequipped, then MP5K is equipped again and joins at the end, after
        // M870.
        Click("btn_Weapons", "MP5K", "btn_Equip", "AKM", "btn_Equip", "MP5K", "btn_Equip");
        Assert.Equal(new[] { "Glock", "M870", "MP5K" }, HomeManager.instance.Equipped_Guns.Select(g => g.name));
        // Pressing again on MP5K unequips it.
        Click("btn_Equip");
        Assert.Equal("EQUIP", Gun("MP5K")._Gun_Status);
        NoErrors();
    }

    [Fact]
    public void ReorderEquippedGunsStopsAtTheEnds()
    {
        Home(save);
        Buy("MP5K", "AKM");
        // MP5K starts at position 2, and two moves right stop at 3, the last equipped place.
        Click("btn_Weapons", "MP5K", "order_right", "order_right");
        Assert.Equal("3", Text("Current_Gun_posi"));
        Assert.Equal(new[] { "Glock", "AKM", "MP5K" }, Order().Take(3));
        // Three moves left stop at 1, and CurrentGun follows to 0.
        Click("order_left", "order_left", "order_left");
        Assert.Equal("1", Text("Current_Gun_posi"));
        Assert.Equal(new[] { "MP5K", "Glock", "AKM" }, Order().Take(3));
        Assert.Equal(0, Pref("CurrentGun"));
        NoErrors();
    }

    [Fact]
    public void UpgradeAGunToLevelFiveOrShowTheCoinDialog()
    {
        Home(save, ("TotalCoins", 100));
        // 100 coins can't pay the first upgrade, so the info panel stays closed.
        Click("btn_Weapons", "btn_Upgrade");
        Assert.True(Shown("not_enough_coins"));
        Assert.False(Shown("GunUpgradeInfoPanel"));

        PlayerPrefs.SetInt("TotalCoins", 20000);
        Restart(save);
        Click("btn_Weapons");
        // Five upgrades cost 12000 in total, taking 20000 to 8000.
        for (int i = 0; i < 5; i++) Click("btn_Upgrade", "btn_Upgrade_confirm");
        Assert.Equal(5, Gun("Glock")._Upgrade_Level);
        Assert.Equal(20000 - 12000, Pref("TotalCoins"));
        Assert.True(Shown("upgrade_max"));
        // At level 5 the upgrade button can't be pressed. The counters record one maxed gun, five
        // upgrade points on mission 13 and one on achievement 4.
        Assert.False(Host.Click("btn_Upgrade"));
        Assert.Equal(1, Pref("Total_MaxLvlUpgradeGun"));
        Assert.Equal(5, Missions(save).My_Missions[13].Mission_Point);
        Assert.Equal(1, Missions(save).My_Achievs[4].Achiev_Point);
        NoErrors();
    }

    [Fact]
    public void UpgradeEachAbilityUpToTheLimit()
    {
        Home(save, ("IncreaseHealth_Level", 10));
        Click("btn_Abilities");
        Assert.Equal("Health LV.10", Text("ability_heading"));
        // Health at level 10 can't be upgraded further.
        Assert.False(Host.Click("btn_Ability_Upgrade"));
        foreach (var a in new[] { "Power", "Point", "Bomb", "BulletTime", "Magazine" })
        {
            int before = Pref("Increase" + a + "_Level");
            Click(a, "btn_Ability_Upgrade");
            Assert.Equal(before + 1, Pref("Increase" + a + "_Level"));
            // Level labels use two digits; for example, 1 becomes 01.
            Assert.Equal((before + 1).ToString("00"), Text(a, "box/level"));
        }
        // The five upgrades cost 4000 coins in total, taking 111111111 to 111107111.
        Assert.Equal(111111111 - 500 - 500 - 3000, Pref("TotalCoins"));
        // The last selected ability is saved, and mission 16 gains one point per upgrade.
        Assert.Equal("Magazine", PlayerPrefs.GetString("IncreasePlayerAbilityMode"));
        Assert.Equal(5, Missions(save).My_Missions[16].Mission_Point);

        PlayerPrefs.SetInt("TotalCoins", 100);
        Restart(save);
        // After restart the upgrade acts on Magazine, the saved selection. With 100 coins it opens
        // the coin dialog and the level stays 1.
        Click("btn_Abilities", "btn_Ability_Upgrade");
        Assert.True(Shown("not_enough_coins"));
        Assert.Equal(1, Pref("IncreaseMagazine_Level"));
        NoErrors();
    }

    [Fact]
    public void SettingsHelpExitAndTheBackKey()
    {
        var opened = new List<string>();
        var output = Engine.Output;
        // Output goes to a list so that what the game opens can be checked. The finally block
        // restores it for later tests.
        Engine.Output = opened.Add;
        try
        {
            Home(save);
            var hm = HomeManager.instance;
            Click("btn_Settings", "btn_Sound", "btn_Music");
            // Sound at 1 mutes the effects and music drops to volume 0, and both survive Restart.
            Assert.Equal(1, Pref("Sound"));
            Assert.Equal(1, Pref("BatSound_play_or_not"));
            Assert.True(hm.audioSource.mute);
            Assert.Equal(0, hm.m_audioSource.volume);
            Restart(save);
            Assert.Equal(0, HomeManager.instance.m_audioSource.volume);
            Click("btn_Settings", "btn_Music", "btn_Sound");
            // Toggling back restores music volume 0.7 and Sound 0.
            Assert.Equal(0.7f, HomeManager.instance.m_audioSource.volume);
            Assert.Equal(0, Pref("Sound"));
            // Escape closes the open panel first and returns to the menu without showing the exit
            // panel.
            Host.Key("escape");
            Assert.False(Shown("SettingPanel"));

            Click("btn_Help");
            Assert.True(Shown("Help_panel"));
            Host.Key("escape");
            Assert.False(Shown("Help_panel"));
            Click("btn_Weapons");
            Host.Key("escape");
            Assert.False(Shown("WeaponsPanel"));
            Assert.True(Shown("MenuSelect_Bottom"));
            Click("btn_StageMode", "btn_Play");
            Assert.False(Shown("MenuSelect_Bottom"));
            Host.Key("escape");
            Assert.False(Shown("LevelPanel") || Shown("Exit_Panel"));
            Assert.True(Shown("MenuSelect_Bottom"));

            // From the menu, escape opens the exit panel. The OK rating only thanks, while Great
            // opens the store page after 0.5 s.
            Host.Key("escape");
            Click("emoji_OK");
            Assert.True(Shown("thank_you"));
            Assert.Empty(opened);
            Click("emoji_Great");
            Host.Wait(0.5f);
            Assert.Equal(new[] { "[open] https://play.google.com/store/apps/details?id=" + Application.identifier }, opened);
            // Confirming exit asks the engine to quit.
            Click("btn_Exit_Yes");
            Assert.True(Engine.QuitRequested);
            NoErrors();
        }
        finally { Engine.Output = output; }
    }
}
