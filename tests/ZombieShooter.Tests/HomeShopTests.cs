/*
 * Tests the home scene: game-mode buttons, the level map with its area paging, stone rewards,
 * missions and achievements with claim and receive-all, free-diamond videos, the cash shop,
 * diamond packs and the scroll-snap demo. Each test gets its own save folder from NewSave and
 * starts Home on it with some prefs preset. After changing prefs or the mission file, Restart
 * reloads the scene on the same save, so persisted state is what gets checked. Mission progress is
 * edited by writing Mission_Data.json in that folder and restarting.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static TestKit;

// Home: game modes, level select, stones, missions and achievements, free diamonds, shop, purchases, scroll-snap.
public class HomeShopTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets a fresh save folder.
    /// </summary>
    string save = NewSave();

    /// <summary>
    /// A load counts as started when the loading panel is up and HomeManager holds the target scene
    /// name.
    /// </summary>
    static bool Loading(string scene) => Host.Find("Loading_panel").activeSelf && HomeManager.instance.Sceen_name == scene;
    string MissionFile => Path.Combine(save, "Mission_Data.json");
    // The claim button of the list row that shows mission or achievement number n (rows are named by it).
    static void Claim(string list, int n) =>
        Click(Host.Find(list).transform.Cast<Transform>().First(r => r.name == n.ToString()).GetChild(1).name);

    [Fact]
    public void GameModesOpenTheLevelsOrLoadTheGameAndBonusWaitsForTenStages()
    {
        // Bonus needs 10 stages, so 7 leaves 3 in the alert. The mode name is still stored, but
        // nothing loads.
        Home(save, ("Bonus_open_Level", 7));
        Click("btn_BonusMode");
        Assert.Equal("3 stages left to play Bonus mode.", Text("alert"));
        Assert.Equal("BONUS_LEVEL", PlayerPrefs.GetString("GameModeName"));
        Assert.False(Host.Find("Loading_panel").activeSelf);
        Host.Wait(1.6f);
        Assert.False(Shown("Equipped_alert"));
        // Host.Click reports that the boss button can't be pressed here.
        Assert.False(Host.Click("btn_Boss"));
        Click("btn_StageMode", "btn_Play");
        Assert.True(Shown("LevelPanel"));
        // Survival mode goes straight to loading DemoScene 2.
        Click("Level_back", "btn_SurvivalMode", "btn_Play");
        Assert.True(Loading("DemoScene 2"));
        NoErrors();

        // Boss fights are counted in tens of Boos_open_Level, since a finished boss mission adds
        // 10 below. So 25 shows as x 2.
        PlayerPrefs.SetInt("Boos_open_Level", 25);
        PlayerPrefs.SetInt("Bonus_open_Level", 10);
        Restart(save);
        Assert.Equal("x 2", Text("boss_count"));
        Click("btn_BonusMode");
        Assert.True(Loading("DemoScene 2"));
        // Entering bonus mode resets its counter to 0.
        Assert.Equal(0, Pref("Bonus_open_Level"));
        Restart(save);
        PlayerPrefs.SetInt("Area_No", 1);
        Click("btn_Boss");
        Assert.True(Loading("DemoScene 2"));
        Assert.Equal("BOSS", PlayerPrefs.GetString("GameModeName"));
        // Starting the boss fight resets Area_No to 0.
        Assert.Equal(0, Pref("Area_No"));
        NoErrors();
    }

    [Fact]
    public void AnUnlockedLevelLoadsItsSceneALockedOneDoesNothingAndPagingNeedsTheAreaDone()
    {
        Home(save);
        // Level_2 is locked on a fresh save. Clicking it keeps the lock, loads nothing and leaves
        // CurrentLevelID unset.
        Click("btn_StageMode", "btn_Play", "Level_2");
        Assert.True(Host.Find("Level_2").transform.Find("locked").gameObject.activeSelf);
        Assert.False(Host.Find("Loading_panel").activeSelf);
        Assert.False(PlayerPrefs.HasKey("CurrentLevelID"));
        Click("area_right");
        Assert.Equal("Need to complete Area 1.", Text("alert"));
        Assert.Equal("Area  1", Text("area_text"));

        PlayerPrefs.SetInt("Area1_LockLevel_20", 1);
        PlayerPrefs.SetInt("Area2_LockLevel_3", 1);
        // With these prefs, paging right is allowed once and shows area 2. Paging again asks for
        // area 2 to be completed.
        Restart(save);
        Click("btn_StageMode", "btn_Play", "area_right");
        Assert.Equal("Area  2", Text("area_text"));
        Assert.Equal(1, Pref("Area_No"));
        Assert.True(Shown("Area_2") && !Shown("Area_1"));
        // Area 2 enters through its slide-from-right animator state.
        Assert.Equal("Area_move_from_right", Host.Find("Area_2").GetComponent<Animator>().state);
        Click("area_right");
        Assert.Equal("Need to complete Area 2.", Text("alert"));
        // Level_24 stores CurrentLevelID 23, one less than its number, and loads AreaScene_2,
        // which is active after 3 s.
        Click("Level_24");
        Assert.Equal(23, Pref("CurrentLevelID"));
        Assert.Equal(3, Pref("LevelID"));
        Assert.Equal(23, Pref("LastCurrentLevel"));
        Assert.True(Loading("AreaScene_2"));
        NoErrors();
        Host.Wait(3);
        Assert.Equal("AreaScene_2", Engine.ActiveScene);
    }

    [Fact]
    public void AReachedStonePaysItsDiamondsOnce()
    {
        Home(save, ("Area1_Lock_Stone_1", 1), ("Area2_Lock_Stone_0", 1), ("TotalDaimond", 0));
        Assert.True(Shown("CollectStonePanel") && Shown("LevelPanel"));
        // The expected 65 is written as 2 × 20 + 25, and the panel shows the x 25 reward.
        Assert.Equal(2 * 20 + 25, Pref("TotalDaimond"));
        Assert.Equal("CLEAR  AREA 2   STAGE 4", Text("stone_stage"));
        Assert.Equal("x 25", Text("stone_reward"));
        Assert.True(Host.Find("Stone_1_2").transform.Find("stone_collected").gameObject.activeSelf);
        Click("Stone_OK", "Level_back", "btn_StageMode", "btn_Play");
        // After restart the panel stays closed and the total stays 65, so the stones pay only
        // once.
        Restart(save);
        Assert.False(Shown("CollectStonePanel"));
        Assert.Equal(65, Pref("TotalDaimond"));
        Assert.Equal("65", Text("total_daimond"));
        NoErrors();
    }

    [Fact]
    public void ClaimMissionsAndAchievementsReceiveAllAndTheDailyReset()
    {
        // Enough coins for the buy and both upgrades.
        Home(save, ("TotalCoins", 100000));
        // Home-side counters: a gun bought (achievement 0) and two upgrades (daily mission 13).
        Click("btn_Weapons", "MP5K", "BuyBtn", "btn_Upgrade", "btn_Upgrade_confirm", "btn_Upgrade", "btn_Upgrade_confirm", "Weapons_back");
        int coins = Pref("TotalCoins");
        Click("btn_Missions");
        // Reads the points label of row 13: two of two upgrades.
        Assert.Equal("2/2", Text("13", "info/points"));
        // Mission 0 isn't complete, so claiming it opens no congratulations.
        Claim("mission_content", 0);
        Assert.False(Shown("congrass_receiveMisions"));
        Claim("mission_content", 13);
        Assert.Equal("We have sent you 300 Cash for [ Upgrade guns 2 times ].", Text("msg_box", "message"));
        Click("btn_OK_mission");
        // Mission 13 pays 300 and is saved as achieved.
        Assert.Equal(coins + 300, Pref("TotalCoins"));
        Assert.True(Missions(save).My_Missions[13].achieved);
        Click("tab_Achievements");
        Assert.True(Shown("title_Achievements"));
        Claim("achiev_content", 1);
        Assert.False(Shown("congrass_receiveMisions"));
        Claim("achiev_content", 0);
        Click("btn_OK_achievement");
        // Achievement 0 adds 500 more, 800 above the start. Claiming it also puts one point on
        // mission 12.
        Assert.Equal(coins + 800, Pref("TotalCoins"));
        Assert.True(Missions(save).My_Achievs[0].achieved);
        Assert.Equal(1, Missions(save).My_Missions[12].Mission_Point);

        // A finished boss mission adds one boss fight; receive all pays the rest, the boss mission again a fight.
        var m = Missions(save);
        m.My_Missions[17].Mission_Point = 10;
        // Mission 17 is forced complete in the saved file, and Restart reloads it.
        m.SaveToJSON(MissionFile);
        Restart(save);
        int boss = Pref("Boos_open_Level");
        Click("btn_Missions");
        Claim("mission_content", 17);
        Click("btn_OK_mission");
        // The boss mission pays no coins, only 10 on Boos_open_Level.
        Assert.Equal(boss + 10, Pref("Boos_open_Level"));
        Assert.Equal(coins + 800, Pref("TotalCoins"));
        m = Missions(save);
        // Prepares receive-all: missions 2 and 17 complete on the missions tab and achievement 1
        // complete on the achievements tab.
        m.My_Missions[2].Mission_Point = 150;
        m.My_Missions[17].Mission_Point = 10;
        m.My_Achievs[1].Achiev_Point = m.My_Achievs[1].Achiev_Total_Point;
        m.My_Achievs[1].Achiev_achiv = true;
        m.SaveToJSON(MissionFile);
        Restart(save);
        Click("btn_Missions", "btn_ReceiveAll");
        // The missions dialog lists two rows, for missions 2 and 17.
        Assert.Equal(2, Host.Find("receiveall_content").transform.childCount);
        Click("btn_OK_ReceiveAll");
        // Receive-all pays 1000 coins, adds another 10 boss points and resets mission 2's points.
        Assert.Equal(coins + 800 + 1000, Pref("TotalCoins"));
        Assert.Equal(boss + 20, Pref("Boos_open_Level"));
        Assert.Equal(0, Missions(save).My_Missions[2].Mission_Point);
        // An achievement paid by receive all counts once toward mission 12, however often the dialog opens.
        Click("tab_Achievements", "btn_ReceiveAll", "btn_ReceiveAll");
        // Opening the dialog twice counts nothing. Mission 12 stays at 1 until OK, then becomes 2.
        Assert.Equal(1, Missions(save).My_Missions[12].Mission_Point);
        Click("btn_OK_ReceiveAll");
        Assert.Equal(2, Missions(save).My_Missions[12].Mission_Point);

        // The daily reset flag clears daily mission 13 on the next start, keeps mission 12 at 2
        // and clears itself.
        PlayerPrefs.SetInt("ResetDailyBonus", 1);
        Restart(save);
        m = Missions(save);
        Assert.False(m.My_Missions[13].achieved);
        Assert.Equal(0, m.My_Missions[13].Mission_Point);
        Assert.Equal(2, m.My_Missions[12].Mission_Point);
        Assert.Equal(0, Pref("ResetDailyBonus"));
        NoErrors();
    }

    [Fact]
    public void FreeDiamondVideosPayFiveOrTenAndOfflineAskForTheInternet()
    {
        // Extrabouns_btn_show at 1 shows the x2 button in place of the normal one.
        Home(save, ("Extrabouns_btn_show", 1), ("TotalDaimond", 0));
        Assert.False(Shown("btn_FreeDiamonds"));
        Click("btn_FreeDiamonds_x2");
        Host.Wait(3);
        // The x2 video pays 10, clears the flag and brings back the normal button, which pays 5
        // more for 15.
        Assert.Equal(10, Pref("TotalDaimond"));
        Assert.Equal("10", Text("total_daimond"));
        Assert.Equal(0, Pref("Extrabouns_btn_show"));
        Assert.True(!Shown("btn_FreeDiamonds_x2") && Shown("btn_FreeDiamonds"));
        Restart(save);
        Assert.False(Shown("btn_FreeDiamonds_x2"));
        Click("btn_FreeDiamonds");
        Host.Wait(2);
        Assert.Equal(15, Pref("TotalDaimond"));
        Assert.Equal("15", Text("total_daimond"));

        // Offline, the video shows the internet message, and closing it pays nothing.
        Restart(save, offline: true);
        Click("btn_FreeDiamonds");
        Host.Wait(0.5f);
        Assert.Equal("Check your internet connection and try again.", Text("ads_text").Trim());
        Click("ads_close");
        Assert.False(Shown("RewardedVideoAdsPanel"));
        Assert.Equal(15, Pref("TotalDaimond"));
        NoErrors();
    }

    [Fact]
    public void ShopTabsTradeDiamondsForCoinsOrShowTheDiamondDialog()
    {
        Home(save, ("TotalDaimond", 50), ("TotalCoins", 0));
        Click("btn_Shop");
        // The shop opens on packs, and the tabs show one page at a time.
        Assert.True(Shown("title_Packs") && !Shown("Cash"));
        Click("tab_Cash");
        Assert.True(Shown("title_Cash") && !Shown("Packs"));
        Assert.Equal("x 10", Text("cost", "diamonds"));
        // cash_1000 costs 10 diamonds: diamonds go from 50 to 40 and coins from 0 to 1000.
        Click("cash_1000", "btn_Purchase_Yes");
        Assert.Equal(1000, Pref("TotalCoins"));
        Assert.Equal(40, Pref("TotalDaimond"));
        Assert.Equal("40", Text("shop_diamonds"));
        // 40 diamonds don't cover cash_5000, so the diamond dialog opens and the shop goes back to
        // packs.
        Click("cash_5000");
        Assert.True(Shown("not_enough_diamonds") && !Shown("not_enough_coins"));
        Assert.True(Shown("title_Packs"));
        Assert.Equal(40, Pref("TotalDaimond"));
        Click("btn_Go_For_Store");
        Assert.False(Shown("enough_dailog_panel"));
        Click("Shop_back");
        Assert.True(Shown("MenuSelect_Bottom") && !Shown("PurchasePanel"));
        // Coins bought in the shop show on the menu after leaving.
        Assert.Equal("1000", Text("total_coin"));
        NoErrors();
    }

    [Fact]
    public void APackBoughtUnpaidAddsNothingAndACompletedPurchaseAddsItsDiamonds()
    {
        // Home again after a level: the store kept from the first Home still sells.
        Play(atHome: () => PlayerPrefs.SetInt("TotalDaimond", 0));
        // Back home from the level through the pause menu.
        Click("PauseButton", "MenuButton");
        Host.Wait(1.5f);
        // The purchaser object survives the scene change.
        Assert.True(Purchaser.instance);
        Click("btn_Shop");
        Assert.Equal(new[] { "$1.99", "$2.99", "$3.99", "$4.99" },
            new[] { "pack_200", "pack_500", "pack_1000", "pack_2000" }.Select(p => Text(p, "price")));
        Click("pack_500");
        Host.Wait(0.5f);
        // The pack click alone adds nothing, and switching tabs doesn't either.
        Assert.Equal(0, Pref("TotalDaimond"));
        Click("tab_Cash", "tab_Packs");
        // Completing the pending purchase credits 500 and leaves time scale at 1.
        UnityPurchasing.CompleteForTest("com.zombie.500");
        Assert.Equal(500, Pref("TotalDaimond"));
        Assert.Equal("500", Text("total_daimond"));
        Assert.Equal(1f, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void ScrollSnapButtonsAddAndRemoveElements()
    {
        Home(save);
        var content = Host.Find("ScrollSnap_content").transform;
        Click("btn_AddElement");
        // Three elements plus the pushed page, which is last at index 3.
        Assert.Equal(4, content.childCount);
        Assert.Equal("new page", content.GetChild(3).GetComponent<UnityEngine.UI.Text>().text);
        // Each removal pops the last child, so the new page and the last original element go,
        // leaving the first two.
        Click("btn_RemoveElement", "btn_RemoveElement");
        Assert.Equal(new[] { "element_1", "element_2" }, content.Cast<Transform>().Select(t => t.name));
        NoErrors();
    }
}
