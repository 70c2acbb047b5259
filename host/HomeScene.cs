// The Home scene: HomeManager with every panel, text, list and array its methods reach, the 14 gun models,
// CustomCalculation, the level select, the missions screen, the shop and its store, the rewarded-video panel,
// the exit panel, the loading panel and the ScrollSnap canvas. The gun list and the missions are the default
// data assets in Resources/ beside the program.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// Unlike GameScene, its gun table carries an unlock hint, and the weapons panel writes a price
/// into that field.
/// </summary>
public static class HomeScene
{
    // The gun models in inspector order, named as the Weapon enum; the shown name, the coin and diamond
    // prices and how a locked gun unlocks on its own ("-" when it does not).
    static readonly (string name, string shown, int price, int daimond, string unlock)[] Guns =
    {
        ("Glock", "Glock", 0, 0, "-"),
        ("MP5K", "MP5K", 2000, 0, "-"),
        ("AKM", "AKM", 4000, 0, "-"),
        ("M870", "M870", 6000, 0, "-"),
        ("AK74", "AK74", 15000, 60, "Clear area 2"),
        ("CZ805", "CZ805", 12000, 50, "-"),
        ("COLT_M1911", "COLT_M1911", 3000, 0, "-"),
        ("JNG_90", "JNG_90", 25000, 100, "Upgrade 3 guns to level 5"),
        ("M4A1", "M4A1", 14000, 50, "-"),
        ("M39_FBR", "M39_FBR", 20000, 80, "Score 40000 in survival"),
        ("ROCKET_GUN", "ROCKET_GUN", 40000, 150, "Score 70000 in survival"),
        ("FIRE_FLAME_GUN", "FIRE_FLAME_GUN", 30000, 120, "Upgrade 5 guns to level 5"),
        ("PPSH_40", "PPSH_40", 10000, 40, "-"),
        ("AUG_GUN", "AUG GUN", 18000, 70, "Clear area 1"),
    };

    /// <summary>
    /// Builds sprites named with a running suffix. Sprites("rank_", 5) yields rank_0 to rank_4.
    /// </summary>
    static Sprite[] Sprites(string name, int n) => Enumerable.Range(0, n).Select(i => Sprite(name + i)).ToArray();
    /// <summary>
    /// Wraps the Action in a lambda for Button and returns the button's GameObject rather than the
    /// Button.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, Action click, bool active = true) => Button(name, parent, () => click(), active).gameObject;
    static RectTransform Bar(string name, GameObject parent)
    {
        var r = (RectTransform)Image(name, parent).transform;
        // Bars start 0 wide and 20 high.
        r.sizeDelta = new Vector2(0, 20);
        return r;
    }

    /// <summary>
    /// Builds the Home scene: the managers and data first, then the gun stand, the first screen,
    /// each panel builder, the back-button lookup, and the ScrollSnap demo canvas. The name-based
    /// lookups at the end search the whole canvas, so every builder must have run before them.
    /// </summary>
    public static void Build()
    {
        // HomeManager first: its Start seeds the save before the others start.
        var managerObj = Obj("HomeManager");
        var hm = Add<HomeManager>(managerObj);
        hm.audioSource = Add<AudioSource>(managerObj);
        hm.m_audioSource = Add<AudioSource>(managerObj);
        hm.audios = new[] { Clip("bg_music"), Clip("button_click") };
        var calc = Add<CustomCalculation>(Obj("CustomCalculation"));
        Add<GoogleMobileAdsDemoScript>(Obj("GoogleMobileAds"));
        // The Purchaser's coin amounts match the diamond packs in both shops, from 200 to 2000.
        Add<Purchaser>(Obj("Purchaser")).P1Coins = new[] { 200, 500, 1000, 2000 };

        hm.GunDetail = Load<ScriptableObj>("ScriptableObj.json");
        // HomeManager and CustomCalculation hold the same loaded mission asset.
        hm.customMission = calc.Custom_Mission_Archiev = Load<CustomMission>("CustomMission.json");
        hm.GunName = ScriptableObject.CreateInstance<ScriptableObj2>();
        // GunName is a fresh ScriptableObj2 named after the first gun in the table, Glock.
        hm.GunName.name = Guns[0].name;

        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        // The glow position is a child of the camera, so it moves with the camera.
        hm.gun_unlock_glow_partical_obj_posi = Obj("gun_unlock_glow_posi", camera);
        var magic = Prefab(Obj("magic_round_blue"));
        magic.tag = "magic_round_blue";
        hm.magic_round_blue_obj = magic;
        hm.wall_color_black = new[] { new Material((Shader)null) { name = "wall_1" }, new Material((Shader)null) { name = "wall_2" } };

        // The 3-D gun stand: Gun_model in the inspector order of the saved list.
        var stand = Obj("Gun_model");
        // Index 0 is the gun stand, and index 1 is a hidden player model. The shop button hides
        // index 0.
        hm.current_3D_gun_model = new[] { stand, Obj("Player_model", null, false) };
        for (int i = 0; i < Guns.Length; i++)
        {
            // Gun_Details is read by the same index as the table, so the JSON list needs at least
            // 14 entries in the same order.
            var g = hm.GunDetail.Gun_Details[i];
            var info = Add<GunStatusInfo>(Obj(Guns[i].name, stand));
            info.temp_gunName = Guns[i].shown;
            info.gun_price = Guns[i].price;
            info.daimond = Guns[i].daimond;
            info.gun_how_to_unlock = Guns[i].unlock;
            info.gunBuy = g._Gun_Buy;
            info.gunLock = g._Gun_Lock;
            info.gunStatus = g._Gun_Status;
            info.dir = new Vector3(0, 1, 0);
            // Upgrade prices go 500, 1000, 2000, 3500, 5000, with 0 for the sixth level.
            info.upgrade_level_value = new[] { 500, 1000, 2000, 3500, 5000, 0 };
            info.Damage_Levels = g.Damage_power.Select(v => (float)v).ToArray();
            info.Magazine_Levels = g.Magazine_power.Select(v => (float)v).ToArray();
            info.Fire_rate_Levels = g.Fire_rate_power.ToArray();
            info.Reload_Levels = g.Reload_power.Select(v => (float)v).ToArray();
            info.No_of_Bullet_Levels = g.Bullet_per_mag_power.Select(v => (float)v).ToArray();
            // The indicator values are capped at 30. A damage of 40 gives 2 + 40/8 = 7. A fire
            // rate of 0.5 gives 3/0.5 = 6. A reload of 2 gives 6 × 4 = 24, while a reload of 0
            // would give 36 and is capped at 30.
            info.Damage_Levels_Indicator = g.Damage_power.Select(v => (float)Math.Min(30, 2 + v / 8)).ToArray();
            info.Magazine_Levels_Indicator = g.Magazine_power.Select(v => (float)Math.Min(30, 2 + v / 10)).ToArray();
            info.Fire_rate_Levels_Indicator = g.Fire_rate_power.Select(v => (float)Math.Min(30, (int)(3 / v))).ToArray();
            info.Reload_Levels_Indicator = g.Reload_power.Select(v => (float)Math.Min(30, 6 * (6 - v))).ToArray();
            info.No_of_Bullet_Levels_Indicator = g.Bullet_per_mag_power.Select(v => (float)Math.Min(30, 2 + v / 4)).ToArray();
            // Gun_model takes the gun objects in table order.
            hm.Gun_model.Add(info.gameObject);
        }

        var canvas = Obj("HomeCanvas");
        Add<Canvas>(canvas);

        // The first screen.
        var menu = hm.MenuSelect_Bottom = Obj("MenuSelect_Bottom", canvas);
        hm.total_coin = Text("total_coin", menu);
        hm.total_daimond = Text("total_daimond", menu);
        hm.gunNmae_1Screen = Text("gun_name_1Screen", menu).gameObject;
        Btn("gun_left", menu, () => hm.Change_GunIndicator_1Screen(false));
        Btn("gun_right", menu, () => hm.Change_GunIndicator_1Screen(true));
        hm.gun_indicator_1Screen = Obj("gun_indicator", menu);
        // The copy n keeps each dot's own index, since the lambda would otherwise capture i. The
        // dots are named gun_dot_1 to gun_dot_14.
        for (int i = 0; i < Guns.Length; i++) { int n = i; Btn("gun_dot_" + (i + 1), hm.gun_indicator_1Screen, () => hm.Clik_on_indicator_Change_GunIndicator_1Screen(n)); }
        hm.GameModeImage = Image("GameModeImage", menu);
        hm.gameModeSprite = Sprites("game_mode_", 2);
        // Each mode button passes its mode name as a string to setGameMode. The boss button starts
        // hidden with an x 1 count.
        var stageMode = Btn("btn_StageMode", menu, () => hm.setGameMode("STAGE_LEVEL"));
        Btn("btn_SurvivalMode", menu, () => hm.setGameMode("SERVIVAL_LEVEL"));
        hm.Boss_obj = Btn("btn_Boss", menu, () => hm.setGameMode("BOSS"), false);
        Text("boss_count", hm.Boss_obj, "x 1");
        var bonus = Btn("btn_BonusMode", menu, () => hm.setGameMode("BONUS_LEVEL"));
        hm.bonus_text = Text("bonus_count", bonus);
        var play = Btn("btn_Play", menu, hm.Play_mode);
        var weapons = Btn("btn_Weapons", menu, () => { hm.BtnClickSound(); hm.SetFalse(hm.MenuSelect_Bottom); hm.SetTrue(hm.WeaponsPanel); hm.OpenWeaponsPanel(); });
        Btn("btn_Abilities", menu, () => { hm.BtnClickSound(); hm.SetFalse(hm.MenuSelect_Bottom); hm.SetTrue(hm.UpgradeAbility_panel); hm.SetPlayerAbilityMode(); });
        var missions = Btn("btn_Missions", menu, () => { hm.BtnClickSound(); hm.SetTrue(hm.CustomMissionsPAnel); });
        hm.mission_collect_indicator_obj = Image("mission_indicator", missions, false).gameObject;
        // Shop runs in this order: it records the menu as the object to return to, sets the
        // opened-from-shop flag, hides the gun stand and the menu, and then calls
        // Set_IAP_flag(false).
        Btn("btn_Shop", menu, () => { hm.BtnClickSound(); hm.GameObjectName_UseInIAP(hm.MenuSelect_Bottom); hm.Set_IAP_flag_opn_from_shop_btn(); hm.SetFalse(hm.current_3D_gun_model[0]); hm.SetFalse(hm.MenuSelect_Bottom); hm.Set_IAP_flag(false); });
        Btn("btn_Settings", menu, () => { hm.BtnClickSound(); hm.SetTrue(hm.SettingPanel); });
        Btn("btn_Help", menu, hm.ClickOnHelp_btn);
        // FreeDaimondbtn and bonus_btn refer to the same button. The x2 button starts hidden.
        hm.FreeDaimondbtn = hm.bonus_btn = Btn("btn_FreeDiamonds", menu, hm.ClickOnGetDaimond);
        Text("free_diamonds", hm.FreeDaimondbtn, "+5");
        Image("free_diamonds_icon", hm.FreeDaimondbtn);
        hm.extrabonus_btn = Btn("btn_FreeDiamonds_x2", menu, hm.ClickOnGetDoubleDaimond, false);
        Text("free_diamonds_x2", hm.extrabonus_btn, "+10");
        // btns_go_for_level_panel holds the stage-mode, play and weapons buttons.
        hm.btns_go_for_level_panel = new[] { stageMode, play, weapons };

        // The builders' order matters. BuildDialogs reads hm.PurchasePanel, so BuildShop must run
        // first. BuildTutorial looks up buttons created by the other builders, so it runs last.
        BuildWeapons(hm, canvas);
        BuildAbilities(hm, canvas);
        BuildLevels(hm, canvas);
        BuildMissions(hm, canvas);
        BuildShop(hm, canvas);
        BuildDialogs(hm, canvas);
        BuildTutorial(hm, canvas);

        // The lookup includes inactive objects, because most panels start hidden. First throws if
        // a name is missing, so these names must match the ones the builders give.
        hm.back_btns = new[] { "Weapons_back", "Level_back", "Ability_back", "Shop_back", "enough_close", "Inform_close", "Missions_back" }
            .Select(n => canvas.GetComponentsInChildren<Button>(true).First(b => b.name == n)).ToArray();

        hm.Loading_panel = LoadingPanel("Loading_panel");

        // The canvas whose buttons add and remove elements of its ScrollSnap.
        var snapCanvas = Obj("ScrollSnapCanvas");
        Add<Canvas>(snapCanvas);
        var snap = Add<ScrollSnap>(Obj("ScrollSnap", snapCanvas));
        snap.content = Obj("ScrollSnap_content", snap.gameObject).transform;
        // The snap content starts with three pages, element_1 to element_3, each with a
        // LayoutElement.
        for (int i = 1; i <= 3; i++) Add<LayoutElement>(Text("element_" + i, snap.content.gameObject, "page " + i).gameObject);
        var add = Button("btn_AddElement", snapCanvas, null);
        // AddElement's layoutElementPrefab is set by name through Set to a LayoutElement prefab
        // reading new page. RemoveElement gets nothing set here.
        Set(Add<AddElement>(add.gameObject), "layoutElementPrefab", Add<LayoutElement>(Prefab(Text("element", null, "new page").gameObject)));
        Add<RemoveElement>(Button("btn_RemoveElement", snapCanvas, null).gameObject);
    }

    /// <summary>
    /// Builds the weapons panel (gun rows, equip and upgrade controls, stat bars) and the separate
    /// upgrade-confirm panel, storing each part on HomeManager.
    /// </summary>
    static void BuildWeapons(HomeManager hm, GameObject canvas)
    {
        var panel = hm.WeaponsPanel = Obj("WeaponsPanel", canvas, false);
        hm.total_coin0 = Text("total_coin0", panel);
        hm.total_daimond0 = Text("total_daimond0", panel);
        hm.Gun_name = Text("Gun_name", panel);
        hm.gun_unlock_detail = Text("gun_unlock_detail", Obj("Unlock_hint", panel));

        // One row per gun, named as its model: 1 name, 2 number, 3 equipped highlight, 4 lock.
        var content = hm.Weapons_Bottom_panel_content = Obj("Weapons_Bottom_panel_content", panel);
        // The row sprites are gun_row_0 and gun_row_1.
        hm.GunSelectedImage = Sprites("gun_row_", 2);
        foreach (var g in Guns)
        {
            var row = Obj(g.name, content);
            Add<Image>(row);
            // Each foreach pass has its own row, so each click passes the row it belongs to.
            Add<Button>(row).onClick.AddListener(() => hm.Show_gun_model(row));
            Image("icon", row);
            Text("name", row);
            Text("number", row);
            Image("highlight", row);
            Image("lock", row);
        }

        // 0 upgrade (0 label, 1 price, 2 coin, 3 max), 1 equip toggle, 2 order change.
        var equipped = hm.Equipped_panel = Obj("Equipped_panel", panel);
        var upgrade = Btn("btn_Upgrade", equipped, hm.Gun_upgrade_click);
        Text("upgrade_label", upgrade, "UPGRADE");
        Text("upgrade_price_text", Obj("upgrade_price", upgrade));
        Image("upgrade_coin", upgrade);
        Text("upgrade_max", upgrade, "MAX LEVEL", false);
        var equip = Btn("btn_Equip", equipped, hm.Equipped_Toggle);
        Text("equip_label", equip, "EQUIP");
        // The equip sprites are equip_0 and equip_1. The gun's order number starts at 1.
        hm.EQUIP_OR_NOT_STATUS = Sprites("equip_", 2);
        var order = Obj("order_change", equipped);
        Btn("order_left", order, () => hm.EqippedOrderChange(false));
        hm.Current_Gun_posi = Text("Current_Gun_posi", order, "1");
        Btn("order_right", order, () => hm.EqippedOrderChange(true));

        // Buy and Unlock both start hidden.
        hm.BuyBtn = Btn("BuyBtn", panel, hm.Purchase_Gun, false);
        Text("buy_label", hm.BuyBtn, "BUY");
        Text("buy_price", hm.BuyBtn);
        hm.UnlockBtn = Btn("UnlockBtn", panel, hm.UnLock_Gun, false);
        Text("unlock_label", hm.UnlockBtn, "UNLOCK");
        Text("unlock_price", hm.UnlockBtn);

        // Info bars: 1 the top level, 2 the current level, 3 the base level.
        hm.UpgradeLevels_Indicator_obj = Obj("Upgrade_levels", panel);
        // There are six level images, level_1 to level_6.
        for (int i = 0; i < 6; i++) Image("level_" + (i + 1), hm.UpgradeLevels_Indicator_obj);
        GameObject Indicator(string name)
        {
            var o = Obj(name, panel);
            Image("bar_bg", o);
            // bar_bg is child 0, so the max, now and base bars land at children 1, 2 and 3.
            Bar("bar_max", o); Bar("bar_now", o); Bar("bar_base", o);
            return o;
        }
        hm.Damage_Levels_Indicator_obj = Indicator("Damage_bar");
        hm.Magazine_Levels_Indicator_obj = Indicator("Magazine_bar");
        hm.Fire_rate_Levels_Indicator_obj = Indicator("Fire_rate_bar");
        hm.Reload_Levels_Indicator_obj = Indicator("Reload_bar");
        hm.No_of_Bullet_Levels_Indicator_obj = Indicator("Bullets_bar");
        // The back button also calls Refresh after returning to the menu.
        Btn("Weapons_back", panel, () => { hm.BtnClickSound(); hm.SetFalse(hm.WeaponsPanel); hm.SetTrue(hm.MenuSelect_Bottom); hm.Refresh(); });

        // Current against next level: 0 and 1 the stats, 3 and 4 the level with its dots.
        var up = hm.GunUpgradeInfoPanel = Obj("GunUpgradeInfoPanel", canvas, false);
        // Each side gets four stat texts in the same order: damage, magazine, fire rate, reload.
        foreach (var side in new[] { "current_stats", "next_stats" })
        {
            var s = Obj(side, up);
            foreach (var stat in new[] { "damage", "magazine", "fire_rate", "reload" }) Text(stat, s);
        }
        // Confirming hides the info panel before calling UpGradeGun_Level.
        Btn("btn_Upgrade_confirm", up, () => { hm.SetFalse(hm.GunUpgradeInfoPanel); hm.UpGradeGun_Level(); });
        foreach (var side in new[] { "current_level", "next_level" })
        {
            // Each level text holds a row of six dots.
            var dots = Obj("dots", Text(side, up).gameObject);
            for (int i = 0; i < 6; i++) Image("dot_" + (i + 1), dots);
        }
        Btn("Upgrade_close", up, () => { hm.SetFalse(hm.GunUpgradeInfoPanel); hm.SetTrue(hm.WeaponsPanel); });
    }

    /// <summary>
    /// Builds the abilities panel: six ability rows, each with its own upgrade handler, plus the
    /// heading, info, price and upgrade button shared by all the rows.
    /// </summary>
    static void BuildAbilities(HomeManager hm, GameObject canvas)
    {
        var panel = hm.UpgradeAbility_panel = Obj("UpgradeAbility_panel", canvas, false);
        hm.total_coin1 = Text("total_coin1", panel);
        hm.total_daimond1 = Text("total_daimond1", panel);
        // Six abilities: 0 the selection mark, 1 the box with 1 its level.
        var parent = hm.SetPlayerAbilityMode_Perent = Obj("Abilities", panel);
        // pick and names pair by index. Health calls Increase_Health_Player, and Magazine calls
        // Increase_Magazine.
        var pick = new Action<GameObject>[] { hm.Increase_Health_Player, hm.Increase_Power_Player, hm.Increase_Point_Player, hm.Increase_Bombs, hm.Increase_BulletTime, hm.Increase_Magazine };
        var names = new[] { "Health", "Power", "Point", "Bomb", "BulletTime", "Magazine" };
        for (int i = 0; i < names.Length; i++)
        {
            var select = pick[i];
            // row is declared before Btn so the lambda can pass it. It is assigned before any
            // click can run.
            GameObject row = null;
            row = Btn(names[i], parent, () => select(row));
            Image("selected", row, false);
            var box = Obj("box", row);
            Image("icon", box);
            Text("level", box);
        }
        // The ability sprites are ability_0 to ability_5.
        hm.UpgradeAbility_player_sprite = Sprites("ability_", 6);
        hm.UpgradeAbility_player_heading = Image("ability_image", panel).gameObject;
        hm.UpgradeAbility_player_heading1 = Text("ability_heading", panel).gameObject;
        hm.UpgradeAbility_player_heading2 = Text("ability_level", panel);
        hm.UpgradeAbility_info_heading = Text("ability_info", panel);
        hm.UpgradeAbility_info_detail = Text("ability_detail", panel);
        hm.PlayerHealthPrice_text = Text("ability_price", panel);
        // There are eleven ability prices, from 500 to 12000.
        hm.PlayerHealthPrice = new[] { 500, 1000, 1500, 2000, 3000, 4000, 5000, 6000, 8000, 10000, 12000 };
        hm.UpgradeAbility_Upgrade_btn = Btn("btn_Ability_Upgrade", panel, hm.IncreasePlayerAbility_UpgradeBtnClick);
        Text("upgrade_label", hm.UpgradeAbility_Upgrade_btn, "UPGRADE");
        Btn("Ability_back", panel, () => { hm.BtnClickSound(); hm.SetFalse(hm.UpgradeAbility_panel); hm.SetTrue(hm.MenuSelect_Bottom); });
    }

    /// <summary>
    /// Builds the level panel: three areas of 20 stage buttons and 5 diamond stones each, wired to
    /// LevelSelect, plus the stone-collected dialog.
    /// </summary>
    static void BuildLevels(HomeManager hm, GameObject canvas)
    {
        var panel = hm.LevelPanel = Obj("LevelPanel", canvas, false);
        var ls = Add<LevelSelect>(panel);
        hm.total_coin2 = Text("total_coin2", panel);
        hm.total_daimond2 = Text("total_daimond2", panel);
        hm.text_name = Text("selected_gun", panel);
        ls.area_text = Text("area_text", panel);
        ls.left_area_btn = Btn("area_left", panel, ls.Click_on_left_areaBtn);
        ls.right_area_btn = Btn("area_right", panel, ls.Click_on_right_areaBtn);
        ls.Rank_Sprite = Sprites("rank_", 5);
        ls.Areas = new GameObject[3];
        var levels = new GameObject[3][];
        var stones = new GameObject[3][];
        for (int a = 0; a < 3; a++)
        {
            // Area/scroll/viewport: 0 the stages and stones, 1 the slider the paging hides for a moment.
            var area = ls.Areas[a] = Obj("Area_" + (a + 1), panel, a == 0);
            // Only Area_1 starts active. Each area has its own Animator.
            Add<Animator>(area);
            var viewport = Obj("viewport", Obj("scroll", area));
            var content = Obj("levels", viewport);
            Image("slider", Obj("slider_holder", viewport));
            levels[a] = new GameObject[20];
            for (int k = 0; k < 20; k++)
            {
                // id numbers the levels across areas. In area 2 (a = 1), k = 4 gives id 24, named
                // Level_25, and the button calls SelctLevel(24).
                int id = a * 20 + k;
                // 0 number, 1 unlocked (1 no rank, 2 rank), 2 lock.
                var b = levels[a][k] = Btn("Level_" + (id + 1), content, () => ls.SelctLevel(id));
                Text("num", b, (k + 1).ToString());
                var open = Obj("unlocked", b);
                Image("stars", open); Image("no_rank", open); Image("rank", open, false);
                Text("locked", b, "LOCKED");
            }
            stones[a] = new GameObject[5];
            for (int j = 0; j < 5; j++)
            {
                // 1 the info (1/0 the reward, 3 the stage), 2 the collected mark.
                var s = stones[a][j] = Obj("Stone_" + (a + 1) + "_" + (j + 1), content);
                Image("stone_icon", s);
                var info = Obj("stone_info", s);
                Image("icon", info);
                // Stone j in area a is shown with a reward of (20 + 5a)(j + 1). Stone 3 of area 2
                // shows 25 × 3 = 75.
                Text("amount", Obj("reward", info), ((20 + 5 * a) * (j + 1)).ToString());
                Image("x", info);
                // The stones show stages 4, 8, 12, 16 and 20. The stone-collected label starts
                // hidden.
                Text("stage", info, (4 * (j + 1)).ToString());
                Text("stone_collected", s, "COLLECTED", false);
            }
        }
        // Area_1 to Area_3 and their stone arrays are filled by area index 0 to 2.
        ls.Area_1 = levels[0]; ls.Area_2 = levels[1]; ls.Area_3 = levels[2];
        ls.Area_1_Daimond = stones[0]; ls.Area_2_Daimond = stones[1]; ls.Area_3_Daimond = stones[2];
        Btn("Level_back", panel, () => { hm.BtnClickSound(); hm.SetFalse(hm.LevelPanel); hm.SetTrue(hm.MenuSelect_Bottom); });

        // 0 the box: 2 the stage, 4 the reward, 5 OK.
        var collect = ls.CollectStonePanel = hm.CollectStonePanel = Obj("CollectStonePanel", canvas, false);
        // CollectStonePanel is shared by LevelSelect and HomeManager, and OK hides it through
        // HomeManager.
        var box = Obj("stone_box", collect);
        Text("stone_title", box, "STONE COLLECTED");
        Image("stone_icon", box);
        Text("stone_stage", box);
        Image("diamond_icon", box);
        Text("stone_reward", box);
        Btn("Stone_OK", box, () => hm.SetFalse(hm.CollectStonePanel));
    }

    /// <summary>
    /// Builds the missions panel: two tabs, 18 mission rows and 32 achievement rows, the
    /// receive-all list, and the claim dialogs. Apart from the message box on the canvas,
    /// everything is under CustomMissionScript.
    /// </summary>
    static void BuildMissions(HomeManager hm, GameObject canvas)
    {
        var panel = hm.CustomMissionsPAnel = Obj("CustomMissionsPAnel", canvas, false);
        var cms = Add<CustomMissionScript>(panel);
        var tabs = Obj("mission_tabs", panel);
        Image("tabs_bg", tabs); Image("tabs_frame", tabs);
        Btn("tab_Missions", tabs, () => cms.ClickOnSubPanel(true));
        Btn("tab_Achievements", tabs, () => cms.ClickOnSubPanel(false));
        cms.selectImage = Sprites("mission_tab_", 2);
        cms.Cash_or_Daimond_sprite = Sprites("reward_", 3);
        // Index 0 is Missions and index 1 is Achievements, in both shopname and the sub-panels.
        // The Achievements title and list start hidden.
        cms.shopname = new[] { Text("title_Missions", panel, "MISSIONS").gameObject, Text("title_Achievements", panel, "ACHIEVEMENTS", false).gameObject };
        cms.CustomMission_sub_panel = new[] { Obj("Missions_list", panel), Obj("Achievements_list", panel, false) };
        cms.content_of_Mission = Obj("mission_content", cms.CustomMission_sub_panel[0]);
        cms.content_of_Achiev = Obj("achiev_content", cms.CustomMission_sub_panel[1]);
        // A row: 0 the info (0/0 status, 1 text, 2/0/0 the bar, 3 points, 4 claimed), 1 the claim button
        // (0/0: 0 reward icon, 1 amount, 2 claimed icon).
        void Rows(GameObject content, int n, string prefix, Action<GameObject> claim)
        {
            for (int i = 0; i < n; i++)
            {
                var row = Obj(prefix + i, content);
                var info = Obj("info", row);
                Text("status", Obj("status_bg", info));
                Text("text", info);
                Bar("bar", Obj("bar_mask", Obj("bar_bg", info)));
                Text("points", info);
                Text("claimed", info, "CLAIMED", false);
                GameObject b = null;
                // b is declared first so the claim handler can receive its own button.
                b = Btn("claim_" + prefix + i, row, () => claim(b));
                var r = Obj("reward_box", Obj("reward", b));
                Image("reward_icon", r);
                Text("reward_amount", r);
                Image("claimed_icon", r, false);
            }
        }
        // The mission rows m0 to m17 and the achievement rows a0 to a31 call different claim
        // handlers.
        Rows(cms.content_of_Mission, 18, "m", cms.ClickOnReciveAchivement);
        Rows(cms.content_of_Achiev, 32, "a", cms.ClickOnReciveAchivements);
        cms.ReceiveAllBtn = Btn("btn_ReceiveAll", panel, cms.Click_on_RecieveAll);
        Text("receive_all_label", cms.ReceiveAllBtn, "RECEIVE ALL");
        Btn("Missions_back", panel, () => { hm.BtnClickSound(); hm.SetFalse(hm.CustomMissionsPAnel); });

        // 0 the box: 2/0/0 the message, 3 the OK buttons for a mission and an achievement.
        var one = cms.congrass_receiveMisions = Obj("congrass_receiveMisions", panel, false);
        var box = Obj("box", one);
        Text("title", box, "CONGRATULATIONS");
        Image("icon", box);
        Text("message", Obj("msg_box", Obj("msg", box)));
        var oks = Obj("ok_btns", box);
        // The two OK buttons pass mission or achievement to the same dialog method.
        Btn("btn_OK_mission", oks, () => cms.OpenDailogForRecieveMision("mission"));
        Btn("btn_OK_achievement", oks, () => cms.OpenDailogForRecieveMision("achievement"));

        // The receive-all dialog is shared by the script and HomeManager. Its rows come from the
        // receiveall_item prefab.
        var all = cms.Congrass_receiveall = hm.congrass_receiveall = Obj("congrass_receiveall", panel, false);
        cms.Content_of_ReceiveAll = Obj("receiveall_content", all);
        var item = Prefab(Obj("receiveall_item"));
        Text("message", Obj("msg", item));
        cms.content_of_receiveALL_prefab = item;
        Btn("btn_OK_ReceiveAll", all, cms.Click_on_OK_RecieveAll);

        var msg = hm.archiv_msg_show = Obj("archiv_msg_show", canvas, false);
        Text("message", Obj("msg_box", msg));
    }

    /// <summary>
    /// Builds the shop: a diamond-pack tab and a cash tab, a purchase-confirm box, and a back
    /// button that restores the previous screen.
    /// </summary>
    static void BuildShop(HomeManager hm, GameObject canvas)
    {
        var panel = hm.PurchasePanel = Obj("PurchasePanel", canvas, false);
        var ps = Add<PurchaseScript>(panel);
        var tabs = Obj("shop_tabs", panel);
        Image("tabs_bg", tabs); Image("tabs_frame", tabs);
        Btn("tab_Packs", tabs, () => ps.ClickOnSubPanel(true));
        Btn("tab_Cash", tabs, () => ps.ClickOnSubPanel(false));
        ps.selectImage = Sprites("shop_tab_", 2);
        ps.coin = Text("shop_coins", panel);
        ps.daimond = Text("shop_diamonds", panel);
        ps.shopname = new[] { Text("title_Packs", panel, "DIAMOND PACKS").gameObject, Text("title_Cash", panel, "CASH").gameObject };
        ps.Daimond = new[] { 200, 500, 1000, 2000 };
        ps.Cash = new[] { 1000, 5000, 12000, 30000 };
        // The arrays pair by index. Cash[i] costs dai_for_cash[i] diamonds, so 5000 cash costs 45
        // and 30000 costs 240.
        ps.dai_for_cash = new[] { 10, 45, 100, 240 };
        // Packs: 0/0/0/i a pack (1 amount, 3 price); cash: i a trade (1 cash, 2/0 diamonds).
        var packs = Obj("Packs", panel);
        var list = Obj("content", Obj("viewport", Obj("scroll", packs)));
        var buy = new Action[] { ps.BuyConsumable, ps.BuyConsumable1, ps.BuyConsumable2, ps.BuyConsumable3 };
        for (int i = 0; i < 4; i++)
        {
            var p = Btn("pack_" + ps.Daimond[i], list, buy[i]);
            // Every pack sets the same $0.99 price text here.
            Image("icon", p); Text("amount", p); Image("price_bg", p); Text("price", p, "$0.99");
        }
        var cash = Obj("Cash", panel, false);
        for (int i = 0; i < 4; i++)
        {
            // id keeps each trade's own index for Click_on_Buy_Cash. The Cash list starts hidden.
            int id = i;
            var c = Btn("cash_" + ps.Cash[i], cash, () => ps.Click_on_Buy_Cash(id));
            Image("icon", c); Text("cash", c); Text("diamonds", Obj("cost", c));
        }
        // Packs is sub-panel 0 and Cash is sub-panel 1.
        ps.shop_sub_panel = new[] { packs, cash };
        var inform = ps.iap_inform_panel = Obj("iap_inform_panel", panel, false);
        var box = Obj("box", inform);
        Text("title", box, "SHOP");
        Text("question", box);
        Btn("btn_Purchase_Yes", box, ps.Click_to_purchase_yes);
        Btn("btn_Purchase_No", box, () => ps.iap_inform_panel.SetActive(false));
        // Back hides the panel, then calls the script's BackFrom_SHop and then HomeManager's
        // Back_from_shop.
        Btn("Shop_back", panel, () => { hm.BtnClickSound(); hm.SetFalse(hm.PurchasePanel); ps.BackFrom_SHop(); hm.Back_from_shop(); });
    }

    /// <summary>
    /// Builds the remaining dialogs: not enough money, inform, gun unlocked, equip alert, settings,
    /// help, rewarded ads and exit with its rating row.
    /// </summary>
    static void BuildDialogs(HomeManager hm, GameObject canvas)
    {
        // 0 coins short, 1 diamonds short.
        var enough = hm.enough_dailog_panel = Obj("enough_dailog_panel", canvas, false);
        Text("not_enough_coins", enough, "Not enough coins.");
        Text("not_enough_diamonds", enough, "Not enough diamonds.");
        Btn("btn_Go_For_Store", enough, hm.Go_For_Store);
        Btn("enough_close", enough, () => hm.SetFalse(hm.enough_dailog_panel));
        // The shop script shares this dialog, so BuildShop must have created PurchasePanel first.
        hm.PurchasePanel.GetComponent<PurchaseScript>().enough_dailog_panel = enough;
        var inform = hm.Inform_Panel = Obj("Inform_Panel", canvas, false);
        Text("inform_text", inform);
        Btn("Inform_close", inform, () => hm.SetFalse(hm.Inform_Panel));

        // 1/0 the gun's name, 2 close, 3 the buttons (1/0 the price).
        var unlock = hm.GunUnlock_panel = Obj("GunUnlock_panel", canvas, false);
        Text("unlock_title", unlock, "NEW GUN UNLOCKED");
        Text("gun", Obj("unlock_gun", unlock));
        // All three gun-unlock buttons hide the panel and call Distroy_Magic_round_blue before
        // doing anything else.
        Btn("GunUnlock_close", unlock, () => { hm.SetFalse(hm.GunUnlock_panel); hm.Distroy_Magic_round_blue(); });
        var buttons = Obj("unlock_buttons", unlock);
        Btn("btn_GoToGun", buttons, () => { hm.SetFalse(hm.GunUnlock_panel); hm.Distroy_Magic_round_blue(); hm.Clickon_Confirm_GunUnlockPanelOpen(); });
        Text("unlock_gun_price", Btn("btn_BuyUnlocked", buttons, () => { hm.SetFalse(hm.GunUnlock_panel); hm.Distroy_Magic_round_blue(); hm.click_on_purchase_gun_in_gun_open_panel(); }));

        hm.Equipped_alert = Obj("Equipped_alert", canvas, false);
        Text("alert", hm.Equipped_alert, "Keep at least one gun equipped.");

        var settings = hm.SettingPanel = Obj("SettingPanel", canvas, false);
        Text("settings_title", settings, "SETTINGS");
        Text("label", Btn("btn_Sound", settings, hm.Sound_On_Off), "SOUND");
        Text("label", Btn("btn_Music", settings, hm.Music_On_Off), "MUSIC");
        Btn("Setting_close", settings, () => { hm.BtnClickSound(); hm.SetFalse(hm.SettingPanel); });

        var help = hm.Help_panel = Obj("Help_panel", canvas, false);
        Text("help_text", help, "Shoot the zombies before they reach you. Earn coins, buy and upgrade guns.");
        Btn("Help_close", help, () => { hm.BtnClickSound(); hm.SetFalse(hm.Help_panel); });

        var ads = hm.RewardedVideoAdsPanel = Obj("RewardedVideoAdsPanel", canvas, false);
        hm.RewardedVideoAdsPanel_TOP_text = Text("ads_title", ads);
        hm.RewardeVideoAvailableText = Text("ads_text", ads);
        Text("ads_wait", hm.RewardeVideoAvailableText.gameObject);
        hm.WatchRewardedAdsBtn = Button("btn_WatchVideo", ads, hm.WatchRewardedAds);
        // The ads close button starts hidden.
        hm.RewardedVideoAdsPanel_close = Btn("ads_close", ads, () => hm.SetFalse(hm.RewardedVideoAdsPanel), false);

        // 0 the box: 2..6 the rating emojis (0 their label).
        var exit = hm.Exit_Panel = Obj("Exit_Panel", canvas, false);
        var box = Obj("exit_box", exit);
        Text("exit_title", box, "Do you want to exit?");
        Text("rate_title", box, "Rate us");
        var labels = new[] { "Bad", "Poor", "OK", "Good", "Great" };
        // i runs from 2 to 6, so Rate_emoj gets 2 to 6 and the label is labels[i - 2].
        for (int i = 2; i < 7; i++)
        {
            int n = i;
            var e = Btn("emoji_" + labels[i - 2], box, () => hm.Rate_emoj(n));
            ((RectTransform)e.transform).anchoredPosition = new Vector2(-240 + 80 * (i - 2), 0);
            Text("label", e, labels[i - 2]);
        }
        Btn("btn_Exit_Yes", box, hm.QuitGAme);
        Btn("btn_Exit_No", box, () => { hm.BtnClickSound(); hm.SetFalse(hm.Exit_Panel); hm.reset_Emojy(); });
        Btn("btn_More_Games", box, hm.more_games);
        hm.Thnku = Text("thank_you", exit, "Thank you!", false).gameObject;
        hm.Main_emoji = Image("Main_emoji", exit, false).gameObject;
        // emoji_list holds emoji_0 to emoji_4.
        hm.emoji_list = Sprites("emoji_", 5).ToList();
    }

    /// <summary>
    /// Builds the tutorial: the intro and finish texts, the ring button, and the ordered tutorial
    /// points drawn from controls that the other builders created.
    /// </summary>
    static void BuildTutorial(HomeManager hm, GameObject canvas)
    {
        // 0 the invitation, 1 the closing words; the ring walks the player over the points.
        var tuto = hm.Tuto_discription = Obj("Tuto_discription", canvas, false);
        // The tutorial Animator starts disabled. The finish text starts hidden.
        Add<Animator>(tuto).enabled = false;
        var intro = Obj("Tuto_intro", tuto);
        Text("intro_text", intro, "Learn how to play?");
        Btn("Tutorial_Play", intro, hm.Click_to_Play_Totorial);
        Btn("Tutorial_Skip", intro, hm.Click_to_Skip_Totorial);
        Text("Tuto_finish", tuto, "Tutorial complete. Good luck!", false);
        hm.Tuto_riund_image = Image("Tutorial_ring", canvas, false);
        Add<Button>(hm.Tuto_riund_image.gameObject).onClick.AddListener(hm.Click_on_Cricle_btn);
        // Searches the whole canvas, inactive objects included. First throws if no object has the
        // name.
        GameObject Named(string n) => canvas.GetComponentsInChildren<Transform>(true).First(t => t.name == n).gameObject;
        // The points run in this order: stage mode, play, level 1, weapons, upgrade, upgrade
        // confirm. They span several panels.
        hm.Tutorial_points = new[] { "btn_StageMode", "btn_Play", "Level_1", "btn_Weapons", "btn_Upgrade", "btn_Upgrade_confirm" }.Select(Named).ToArray();
    }
}
