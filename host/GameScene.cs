// The gameplay scene ("DemoScene 2", "AreaScene_2", "AreaScene_3" share it): the GameManager with the run's
// scripts, the UI canvas the scripts find by path, the player's start and wave points, the scan sweep, and
// the prefabs they instantiate (player with camera and guns, the six zombie kinds, score popup, barrel, bomb,
// bat). The player faces +z; each lap the player walks 20 m on along a straight street.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using static SceneKit;

/// <summary>
/// Unlike GameScene, its gun table carries an unlock hint, and the weapons panel writes a price
/// into that field.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Each gun object and its sprite are named from this array. Player reads the shown title from
    /// GunTitles at the same index, so the two arrays must keep the same length and order.
    /// </summary>
    static readonly string[] Guns = { "Glock", "MP5K", "AKM", "M870", "AK74", "CZ805", "COLT_M1911", "JNG_90", "M4A1", "M39_FBR", "ROCKET_GUN", "FIRE_FLAME_GUN", "PPSH_40", "AUG_GUN" };
    static readonly string[] GunTitles = { "GLOCK", "MP5K", "AKM", "M870", "AK 74", "CZ 805", "COLT M1911", "JNG 90", "M4A1", "M39 FBR", "ROCKET GUN", "FIRE GUN", "PPSH 40", "AUG GUN" };

    /// <summary>
    /// Builds the scene in one pass: the lobby objects, the ground, the HUD canvas, the GameManager
    /// scripts wired to that HUD, the panels, the prefabs, and last the NetworkManager references.
    /// Later sections reuse objects made earlier (hud, crosshair, ammoText, reward, walls,
    /// spawnPoint), so the sections must stay in this order.
    /// </summary>
    public static void Build()
    {
        var ads = Obj("GoogleMobileAds");
        Add<GoogleMobileAdsDemoScript>(ads);
        // The lobby camera and LobbyUI get no other setup here. They reach NetworkManager as
        // lobbyCam and lobbyUI at the end of Build.
        var lobbyCam = Obj("LobbyCamera");
        Add<Camera>(lobbyCam);
        var lobbyUI = Obj("LobbyUI");
        // The spawn point moves with the wave position, so a player revived by a continue stands at the lap's place.
        var posi = Obj("PlayerPosi");
        posi.tag = "PlayerPosi";
        // SpawnPoint is a child of PlayerPosi, so it keeps its place relative to PlayerPosi
        // whenever that object moves. NetworkManager receives its transform as spawnPoint.
        var spawnPoint = Obj("SpawnPoint", posi);
        var ground = Obj("Ground");
        ground.tag = "floor";
        // The box is 1 m tall and centred at y = -0.5, so its top face lies at y = 0. Centred at z
        // = 100 with a depth of 400, it runs from z = -100 to z = 300, and 100 m to each side in
        // x.
        ground.transform.position = new Vector3(0, -0.5f, 100);
        Add<BoxCollider>(ground).size = new Vector3(200, 1, 400);
        // These are two materials with no shader, named Wall and Street. InputManager receives
        // them as wall_color_black, and they are also passed to each Zombie call.
        var walls = new[] { new Material((Shader)null) { name = "Wall" }, new Material((Shader)null) { name = "Street" } };

        // ---- UI canvas ----
        var ui = Obj("UI");
        Add<Canvas>(ui);
        Add<CanvasScaler>(ui);
        ((RectTransform)ui.transform).sizeDelta = new Vector2(1920, 1080);
        Obj("Score", ui);
        // The in-game HUD starts inactive, and every control below hangs under it. NetworkManager
        // receives this object as inGameUI.
        var hud = Obj("InGameUI", ui, false);
        var status = Obj("CharacterStatus", hud);
        Text("HealthText", status);
        // The 250-wide HealthBar image is what InputManager gets as PlayerHealthIndicator.
        var healthBar = Image("HealthBar", status);
        ((RectTransform)healthBar.transform).sizeDelta = new Vector2(250, 0);
        var lapText = Text("Lap", hud);
        var lapMarks = Obj("LapIndicator", lapText.gameObject);
        // Six LapMark images sit under LapIndicator, which is itself a child of the Lap text.
        // InputManager holds that text's GameObject as lap.
        for (int i = 0; i < 6; i++) Image("LapMark" + i, lapMarks);
        var zombieText = Text("ZombieCount", hud);
        var ammoText = Text("AmmoText", hud);
        // The flame-gun timer starts hidden. Its FlameSeconds text sits inside FlameTimeBg, and
        // InputManager gets the outer image as fire_flame_gun_time_text.
        var flame = Image("FlameTime", hud, false);
        Text("FlameSeconds", Obj("FlameTimeBg", flame.gameObject));
        var gunSwitch = Obj("GunSwitch", hud);
        // GunSwitch carries its own Animator over the NextGun and CurrentGun images. The whole
        // object goes to InputManager as GunSwitch_Images.
        Add<Animator>(gunSwitch);
        Image("NextGun", gunSwitch);
        Image("CurrentGun", gunSwitch);
        var crosshair = Image("Crosshair", hud);
        var headShot = Obj("HeadShot", hud, false);
        Text("HeadShotText", headShot, "HEAD SHOT");
        // Both side arrows start hidden and each has its own Animator. InputManager gets them as
        // the left-side and right-side zombie indicators.
        var left = Image("LeftArrow", hud, false);
        Add<Animator>(left.gameObject);
        var right = Image("RightArrow", hud, false);
        Add<Animator>(right.gameObject);
        var attack = Obj("AttackImage", hud, false);
        Image("Blood", attack);
        var rank = Image("Rank", hud);
        // InnerRank is nested inside Rank, and both images are handed to InputManager.
        var innerRank = Image("InnerRank", rank.gameObject);
        var rewardObj = Obj("RewardText", hud);
        // The RewardText component's text is a hidden, empty RewardValue label. This same
        // RewardText instance is later passed to Player and set on every gun as rewardText.
        var reward = Add<RewardText>(rewardObj);
        reward.text = Text("RewardValue", rewardObj, "", false);
        // The mission message starts hidden, with MissionText inside MessageBox. InputManager
        // receives it as archiv_msg_show.
        var archiv = Obj("MissionMessage", ui, false);
        Text("MissionText", Obj("MessageBox", archiv));

        // ---- GameManager ----
        var gm = Obj("GameManager");
        // CustomCalculation starts first: InputManager.Start reads its missions.
        var calc = Add<CustomCalculation>(gm);
        // All of these scripts share the one GameManager object, so a GetComponent from any of
        // them finds the others there.
        var network = Add<NetworkManager>(gm);
        var im = Add<InputManager>(gm);
        var level = Add<LevelGenrator>(gm);
        var audio = Add<GamePlayAudioHandler>(gm);
        Add<AudioSource>(gm);
        // The four zombie lists start as empty lists rather than null.
        level.LapWise_TotalZombies = new List<int>();
        level.TypeOfZombie_in_thisLevel = new List<int>();
        im.Temp_LapWise_TotalZombies = new List<int>();
        im.Temp_TypeOfZombie_in_thisLevel = new List<int>();
        // The gun data and the missions are both read from JSON assets through Load.
        im.GunDetail = Load<ScriptableObj>("ScriptableObj.json");
        calc.Custom_Mission_Archiev = Load<CustomMission>("CustomMission.json");
        // InputManager gets three AudioSources of its own for its three fields. The AudioSource
        // added before them is not assigned to any field here.
        im.audioSource = Add<AudioSource>(gm);
        im.Sound_AudioSource = Add<AudioSource>(gm);
        im.bg_sound = Add<AudioSource>(gm);
        // The clips are indexed in the order ambience, thunder, click.
        im.audios = new[] { Clip("ambience"), Clip("thunder"), Clip("click") };
        audio.sound = Clip("click");
        audio.fire = Clip("fire");
        audio.mission_Status = Clip("mission");
        im.wall_color_black = walls;
        // The rank sprites are ordered from D at index 0 up to S at index 4.
        im.Rank_Sprite = new[] { Sprite("D"), Sprite("C"), Sprite("B"), Sprite("A"), Sprite("S") };
        im.Rank_image = rank;
        im.inner_rank_image = innerRank;
        im.lap = lapText.gameObject;
        im.Zombie_Copunt_Text = zombieText;
        im.PlayerHealthIndicator = healthBar.gameObject;
        im.fire_flame_gun_time_text = flame.gameObject;
        im.GunSwitch_Images = gunSwitch;
        im.Crosshair = crosshair.gameObject;
        im.Count_HeadShot_image = headShot;
        im.LeftSideZombie_indi_image = left.gameObject;
        im.RightSideZombie_indi_image = right.gameObject;
        im.attack_image = attack;
        im.archiv_msg_show = archiv;

        // Controls; each tutorial point is a button inside the control it teaches.
        var fire = Button("FireButton", hud, null);
        // Fire gets no click action. It is wired to pointer press and release through Pointer,
        // calling fireButtonClickDown and fireButtonClickUp.
        Pointer(fire.gameObject, im.fireButtonClickDown, im.fireButtonClickUp);
        // The five tutorial points go in this order: fire, reload, change gun, bomb, bullet time.
        // Each is a child of its control, and every point except TutoFire calls the same handler
        // as the control around it.
        var tuto = new GameObject[5];
        tuto[0] = Obj("TutoFire", fire.gameObject);
        var reload = Button("ReloadButton", hud, im.reloadgun);
        tuto[1] = Button("TutoReload", reload.gameObject, im.reloadgun).gameObject;
        var change = Button("ChangeGunButton", hud, im.change_gun);
        tuto[2] = Button("TutoChangeGun", change.gameObject, im.change_gun).gameObject;
        var bomb = Button("BombButton", hud, im.Bomb_throw_input);
        tuto[3] = Button("TutoBomb", bomb.gameObject, im.Bomb_throw_input).gameObject;
        im.bomb_count_text = Text("BombCount", bomb.gameObject);
        im.bomb_image = bomb.gameObject;
        // The extra-bomb and extra-bullet-time video buttons both start hidden.
        im.bomb_count_watchvideo = Button("BombVideoButton", hud, im.GetExtraBomb, false).gameObject;
        var bullet = Button("BulletTimeButton", hud, im.ZombieAnimSlowNKill);
        tuto[4] = Button("TutoBulletTime", bullet.gameObject, im.ZombieAnimSlowNKill).gameObject;
        im.Bullet_power_text = Text("BulletTimeCount", bullet.gameObject);
        im.bullet_timr_image = bullet.gameObject;
        im.Bullet_power_watchvideo = Button("BulletTimeVideoButton", hud, im.GetExtraBulletTime, false).gameObject;
        // Tutorial_points receives the array in the index order set above.
        im.Tutorial_points = tuto;
        var pause = Button("PauseButton", hud, im.ClickOnPauseBtn);
        im.Pause_btn = pause.gameObject;
        // The bat level keeps the bomb and bullet time: bats die in a blast (BatManager) and slow in bullet time.
        im.BAT_Control_hide = new[] { reload.gameObject, change.gameObject, zombieText.gameObject, lapText.gameObject };
        // The ring is a hidden button that holds an animated hand (CircleRound) and a hint text.
        // InputManager gets the ring's Image as Tuto_riund_image.
        var ring = Button("TutorialRing", hud, im.Click_on_Cricle_btn, false);
        Add<CircleRound>(Image("Hand", ring.gameObject).gameObject);
        Text("Hint", ring.gameObject);
        im.Tuto_riund_image = ring.GetComponent<Image>();
        im.intro1 = Obj("Intro1", hud, false);
        Text("IntroText", im.intro1, "THE DEAD ARE COMING");
        // The Entry clip calls intro_lpanel_set on InputManager at time 0. The method is named by
        // a string, so that string must keep matching the method's name.
        Add<Animator>(im.intro1).AddEvent("Entry", 0f, im, "intro_lpanel_set");
        im.intro2 = Obj("Intro2", hud, false);
        Text("IntroText", im.intro2, "Kill every zombie to clear the area.");
        im.aim_complet_txt = Text("AimComplete", hud);

        // ---- panels ----
        var panels = Obj("panels", ui);
        // DeadScreen starts hidden, and so do its three children. They are the not-enough-diamonds
        // note, the survival stats with a Home button, and the stage countdown with Continue and
        // Shop.
        var dead = Image("DeadScreen", panels.gameObject, false).gameObject;
        Text("EnoughDaimondText", Obj("enough_daimond", dead, false), "Not enough diamonds");
        var stats = Obj("ServivalStats", dead, false);
        Text("Kills", stats); Text("HeadShots", stats); Text("Damage", stats); Text("Score", stats);
        Button("HomeButton", stats, im.ResetScene);
        var countdown = Obj("StageCountdown", dead, false);
        Button("ContinueButton", countdown, im.continus_game);
        Text("Countdown", countdown);
        // The lambda reads im.IAP_panel only when the button is clicked. That field is assigned
        // later in Build, so it is set before any click can happen.
        Button("ShopButton", countdown, () => im.SetTrue(im.IAP_panel));
        // The boss-fail and boss-defeated panels are both hidden, and each sends its Menu button
        // to ClickOnMenuBtn.
        var bossFail = Image("fail_boss", panels, false).gameObject;
        Text("FailText", bossFail, "BOSS WINS");
        Button("MenuButton", bossFail, im.ClickOnMenuBtn);
        var bossDone = Image("cong_boss_complete", panels, false).gameObject;
        Text("WinText", bossDone, "BOSS DEFEATED");
        Button("MenuButton", bossDone, im.ClickOnMenuBtn);

        var complete = Obj("Level_Complete_Panel", ui, false);
        var result = Obj("Result", complete);
        Text("Title", result, "LEVEL COMPLETE");
        Text("Kill", result); Text("HeadShot", result);
        Text("RankLabel", result, "RANK");
        Text("Damage", result); Text("Score", result);
        // The Coin text of the result goes to GamePlayAudioHandler as Score_txt, not to
        // InputManager.
        audio.Score_txt = Text("Coin", result);
        Button("NextButton", result, im.ClickOnNextBtn);
        Button("MenuButton", result, im.ClickOnMenuBtn);
        Image("RankImage", Obj("RankBadge", result));
        Button("ContinueButton", result, im.ClickOnCountionusBtn);
        im.WatchVideo_at_GameComplete = Button("WatchVideoButton", complete, im.WatchVideo, false).gameObject;
        // The watch-video button starts hidden. One second into the panel's Entry clip, the event
        // calls Show_WatchVideo_Btn on the audio handler.
        Add<Animator>(complete).AddEvent("Entry", 1f, audio, "Show_WatchVideo_Btn");
        im.Level_Complete_Panel = complete;
        im.Congress_panel = Obj("Congress_panel", ui, false);
        Text("CongratsText", im.Congress_panel, "ALL AREAS CLEARED!");
        Button("MenuButton", im.Congress_panel, im.ClickOnMenuBtn);
        im.Game_over = Obj("Game_over", ui, false);
        im.Bonus_complete_Panel = Obj("Bonus_complete_Panel", ui, false);
        Text("Kill", im.Bonus_complete_Panel); Text("Coin", im.Bonus_complete_Panel);
        Button("MenuButton", im.Bonus_complete_Panel, im.ClickOnMenuBtn);
        im.Tap_to_continue_panel = Obj("Tap_to_continue_panel", ui, false);
        // A tap runs its listeners in the order they were added. First SetTimeScle1, then
        // MoveForward_afterPlayerLive, then hiding Tap_to_continue_panel.
        var tap = Button("TapToContinue", im.Tap_to_continue_panel, im.SetTimeScle1);
        tap.onClick.AddListener(im.MoveForward_afterPlayerLive);
        tap.onClick.AddListener(() => im.SetFalse(im.Tap_to_continue_panel));
        im.Pause_panel = Obj("Pause_panel", ui, false);
        Text("PauseText", im.Pause_panel, "PAUSED");
        Button("ResumeButton", im.Pause_panel, im.ClickOnPauseBtn);
        im.Setting_panel = Obj("Setting_panel", ui, false);
        // Settings and Back swap between the pause panel and the settings panel, hiding one before
        // showing the other.
        Button("SettingButton", im.Pause_panel, () => { im.SetFalse(im.Pause_panel); im.SetTrue(im.Setting_panel); });
        Button("MenuButton", im.Pause_panel, im.ResetScene);
        Button("SoundButton", im.Setting_panel, im.Sound_On_Off);
        Button("MusicButton", im.Setting_panel, im.Music_On_Off);
        Button("BackButton", im.Setting_panel, () => { im.SetFalse(im.Setting_panel); im.SetTrue(im.Pause_panel); });
        im.IAP_panel = Obj("IAP_panel", ui, false);
        // Closing the shop hides it and then calls SetTimeScle1_1. The rewarded-ads close button
        // below does the same for its panel.
        Button("CloseButton", im.IAP_panel, () => { im.SetFalse(im.IAP_panel); im.SetTimeScle1_1(); });
        // The in-game diamond shop: the packs (0/0/0/i: 1 amount, 3 price) and the free-diamonds video.
        var shop = Add<PurchaseScript>(im.IAP_panel);
        shop.daimond = Text("Diamonds", im.IAP_panel);
        // The amounts line up by index with the buy actions. Pack 0 (200) calls BuyConsumable, and
        // pack 3 (2000) calls BuyConsumable3.
        shop.Daimond = new[] { 200, 500, 1000, 2000 };
        var packs = Obj("Packs", im.IAP_panel);
        var packList = Obj("Content", Obj("Viewport", Obj("Scroll", packs)));
        var buy = new UnityEngine.Events.UnityAction[] { shop.BuyConsumable, shop.BuyConsumable1, shop.BuyConsumable2, shop.BuyConsumable3 };
        for (int i = 0; i < 4; i++)
        {
            // Each pack is named after its amount, for example Pack_500. Its children are created
            // in the order icon, amount, price background, price.
            var pack = Button("Pack_" + shop.Daimond[i], packList, buy[i]).gameObject;
            Image("Icon", pack); Text("Amount", pack); Image("PriceBg", pack); Text("Price", pack);
        }
        // This in-game shop has a single sub-panel, the packs.
        shop.shop_sub_panel = new[] { packs };
        Button("FreeDiamondsButton", im.IAP_panel, im.WatchVideoForDiamond);
        var adsPanel = Obj("RewardedVideoAdsPanel", ui, false);
        im.RewardedVideoAdsPanel = adsPanel;
        im.RewardedVideoAdsPanel_TOP_text = Text("Title", adsPanel);
        im.RewardeVideoAvailableText = Text("Message", adsPanel);
        // Wait is a child of the Message text, so it shows and hides along with that text.
        Text("Wait", im.RewardeVideoAvailableText.gameObject);
        im.WatchRewardedAdsBtn = Button("WatchButton", adsPanel, im.ClickOnGetDaimond);
        // The close button starts hidden. Like the shop's close, it hides its panel and calls
        // SetTimeScle1_1.
        im.RewardedVideoAdsPanel_close = Button("CloseButton", adsPanel, () => { im.SetFalse(adsPanel); im.SetTimeScle1_1(); }, false).gameObject;

        im.loading_panel = LoadingPanel("Loading");

        // ---- prefabs ----
        var popup = Prefab(Obj("ScorePoint"));
        Text("Value", popup);
        // Add returns the FundScoreDisplay it creates, so that component is the event target. Its
        // DestroyIt runs one second into the popup's Entry clip.
        Add<Animator>(popup).AddEvent("Entry", 1f, Add<FundScoreDisplay>(popup), "DestroyIt");
        im.zombie_kill_point_text = popup;
        // The kill-area prefab is a trigger box tagged Bomb_Area that carries Bomb_Kill_handler.
        // InputManager holds it directly, and so does each bomb's Bomb_handler.
        var area = Prefab(Obj("Bomb_Zombie_kill_Area"));
        area.tag = "Bomb_Area";
        Add<BoxCollider>(area).isTrigger = true;
        Add<Bomb_Kill_handler>(area);
        im.Bomb_Zombie_kill_Area = area;
        var bombPrefab = Prefab(Obj("Bomb"));
        bombPrefab.tag = "Bomb";
        Add<Rigidbody>(bombPrefab);
        // The bomb is a Rigidbody with a sphere collider of radius 0.1 m.
        Add<SphereCollider>(bombPrefab).radius = 0.1f;
        Add<Bomb_handler>(bombPrefab).Bomb_Zombie_kill_Area = area;
        im.Bomb = bombPrefab;
        im.Bomb_FireEffect = Prefab(Obj("BombFireEffect"));
        im.Slow_Gun_kill_effect = Prefab(Obj("SlowGunKillEffect"));
        // Only the slow-gun kill effect gets a tag. The fire effect and the flame-on-zombie prefab
        // keep their defaults.
        im.Slow_Gun_kill_effect.tag = "Slow_Gun_Kill_effect";
        im.fire_flame_partical_in_zombie = Prefab(Obj("FlameOnZombie"));

        var barrel = Prefab(Obj("Barrel"));
        barrel.tag = "Barrel";
        var drum = Add<BoxCollider>(barrel);
        drum.center = new Vector3(0, 0.8f, 0);
        // The barrel's box runs from y = 0 to y = 1.6 and is 0.8 m across. EnemySpawner receives
        // the barrel as Berrel.
        drum.size = new Vector3(0.8f, 1.6f, 0.8f);
        Add<MeshRenderer>(barrel);

        // Player is built only after the HUD because it needs the crosshair, the ammo text and the
        // RewardText.
        var player = Player(crosshair, ammoText, reward);

        // The spawner object starts inactive. NetworkManager receives it as enemySpawner.
        var spawner = Obj("EnemySpawner", null, false);
        var es = Add<EnemySpawner>(spawner);
        es.Zombies = new GameObject[6];
        // Zombies holds the six prefabs indexed by kind, from 0 to 5.
        for (int i = 0; i < 6; i++) es.Zombies[i] = Zombie(i, walls);
        es.Berrel = barrel;
        // _Boss1 receives the boss body that Boss returns, not the boss root above it.
        es._Boss1 = Boss();
        es.Bat = Bat();
        es.BAT_Material = new Material((Shader)null) { name = "Bat" };
        // ScanPanel starts hidden and moves through ScanPanalMove.
        es.ScanPanel = Obj("ScanPanel", null, false);
        Add<ScanPanalMove>(es.ScanPanel);
        var batDestroyer = Obj("BatDestroyer");
        batDestroyer.tag = "BatDestroyer";
        // BatDestroyer is a trigger slab 2 m along -z from the origin, behind a player facing +z.
        // It is 20 m wide (x from -10 to 10) and 10 m tall (y from -3.5 to 6.5).
        batDestroyer.transform.position = new Vector3(0, 1.5f, -2);
        var bd = Add<BoxCollider>(batDestroyer);
        bd.isTrigger = true;
        bd.size = new Vector3(20, 10, 1);

        // NetworkManager is wired last, once every object it references exists.
        network.player = player;
        network.spawnPoint = spawnPoint.transform;
        network.enemySpawner = spawner;
        network.lobbyCam = lobbyCam;
        network.lobbyUI = lobbyUI;
        network.inGameUI = hud;
    }

    /// <summary>The player: body, camera rig (child 0 / child 0) and the camera carrying the 14 guns.</summary>
    static GameObject Player(Image crosshair, Text ammoText, RewardText reward)
    {
        // The player is a prefab tagged Player. Its HealthManager is marked as the player's and
        // starts at 100 health.
        var p = Prefab(Obj("Player"));
        p.tag = "Player";
        Add<Player>(p);
        var health = Add<HealthManager>(p);
        health.isPlayer = true;
        health.health = 100;
        Add<AudioSource>(p);
        var fpc = Add<FirstPersonController>(p);
        fpc.m_LandSound = Clip("footstep");
        fpc.m_DeadSound = Clip("dead");
        fpc.bomb_blast_sound = Clip("blast");
        // ChasingPlayer and the NavMeshAgent both start disabled. The agent's speed of 5 is
        // already set for when it is enabled.
        Add<ChasingPlayer>(p).enabled = false;
        var agent = Add<NavMeshAgent>(p);
        agent.speed = 5;
        agent.enabled = false;
        // FundSystem and LevelSystem live on the player root. The gun loop gives each gun these
        // same two instances.
        var fund = Add<FundSystem>(p);
        var levelSystem = Add<LevelSystem>(p);
        Add<NetworkPlayer>(p);
        Add<MouseDragPosition>(p);

        var body = Obj("FirstPersonCharacter", p);
        // The body sits 1.5 m up, and the rig and camera beneath it inherit that height.
        body.transform.localPosition = new Vector3(0, 1.5f, 0);
        Add<Animator>(body).enabled = false;
        var rig = Obj("CameraRig", body);
        Add<Animator>(rig).enabled = false;
        Add<CameraFilterPack_FX_EarthQuake>(rig).enabled = false;
        // The controller's camTransform points at the rig, not at the camera object.
        fpc.camTransform = rig.transform;
        var cam = Obj("Main Camera", rig);
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        Add<EnableDepthMap>(cam);
        // WeaponManager sits on the camera, and every gun is created as a child of the camera.
        Add<WeaponManager>(cam);
        Obj("Hands", rig);
        Obj("DeathBlood", rig, false);

        // The index i pairs each object name and sprite from Guns with its title from GunTitles.
        // Every gun shares the crosshair, the ammo text, the reward text and the player's systems.
        for (int i = 0; i < Guns.Length; i++)
        {
            var gun = Obj(Guns[i], cam);
            var wb = Add<WeaponBase>(gun);
            Add<WeaponSway>(gun);
            wb.weaponName = GunTitles[i];
            wb.gunImage = Sprite(Guns[i]);
            wb.crosshair = crosshair;
            wb.weaponAmmoText = ammoText;
            wb.levelSystem = levelSystem;
            wb.fundSystem = fund;
            wb.rewardText = reward;
            // Only the flame gun has its weaponType set here, and only it gets the hidden Flame
            // particle child. The other guns keep the default weaponType.
            if (Guns[i] == "FIRE_FLAME_GUN")
            {
                wb.weaponType = WeaponType.FIRE_FLAME_GUN;
                var flame = Obj("Flame", gun, false);
                // The flame starts 0.3 m below the gun and 0.3 m ahead of it.
                flame.transform.localPosition = new Vector3(0, -0.3f, 0.3f);
                Add<ParticleSystem>(flame);
                Add<FireFlamDetect>(flame);
            }
        }
        return p;
    }

    /// <summary>A zombie of kind L1..M6: legs on the root, torso (child 0, KillReward, flame gate at its
    /// child 1), head inside it, limbs, and the health bar. L1 is shorter: its head is at eye height.</summary>
    static GameObject Zombie(int kind, Material[] walls)
    {
        // The name comes from the ZombieType value's name for this kind. EnemyType stores that
        // same value.
        var z = Prefab(Obj("Zombie_" + (ZombieType)kind));
        z.tag = "Enemy";
        var anim = Add<Animator>(z);
        Add<AudioSource>(z);
        // The zombie's agent speed is 1, against the player's 5. Its NavMeshObstacle starts
        // disabled.
        Add<NavMeshAgent>(z).speed = 1;
        Add<NavMeshObstacle>(z).enabled = false;
        var health = Add<HealthManager>(z);
        // A zombie starts at 40 health, against 100 for the player and 9000 for the boss.
        health.health = 40;
        Add<EnemyType>(z).type = (ZombieType)kind;
        var ch = Add<Chasing>(z);
        Add<NetworkEnemy>(z);
        Add<ZombieHealthIndiDisplay>(z);
        // The root box covers the legs, from y = 0 to y = 0.8.
        var legs = Add<BoxCollider>(z);
        legs.center = new Vector3(0, 0.4f, 0);
        legs.size = new Vector3(0.5f, 0.8f, 0.5f);

        bool small = kind == 0;
        var torso = Obj("Torso", z);
        torso.tag = "torso";
        var tc = Add<BoxCollider>(torso);
        // A small zombie's torso runs from y = 0.7 to 1.3, and a normal one's from 0.8 to 1.6. In
        // both cases the head sphere (centre 1.45 or 1.75, radius 0.15) starts right where the
        // torso ends.
        tc.center = new Vector3(0, small ? 1.0f : 1.2f, 0);
        tc.size = new Vector3(0.5f, small ? 0.6f : 0.8f, 0.4f);
        var kr = Add<KillReward>(torso);
        // Rewards rise with kind. Kind 0 gives 10 exp and 100 fund, and kind 3 gives 10 + 15 = 25
        // exp and 100 + 60 = 160 fund.
        kr.exp = 10 + 5 * kind;
        kr.fund = 100 + 20 * kind;
        // The head sits under Torso/Spine/Neck, so the head collider is part of the torso's
        // hierarchy.
        var neck = Obj("Neck", Obj("Spine", torso));
        Obj("Jaw", neck);
        var head = Obj("Head", neck);
        var hc = Add<SphereCollider>(head);
        hc.center = new Vector3(0, small ? 1.45f : 1.75f, 0);
        hc.radius = 0.15f;
        // The flame gate is the zombie's own fire: a flame hit switches it on and its fire comes on.
        var gate = Obj("FlameGate", torso, false);
        // The gate's FireFlamEffectOnZombie holds a single, hidden Fire object.
        Add<FireFlamEffectOnZombie>(gate).fire_flame = new[] { Obj("Fire", gate, false) };
        var hands = Obj("Hands", Obj("Arms", torso));
        Obj("HandL", hands); Obj("HandR", hands);
        var armL = Obj("ArmL", hands); var armR = Obj("ArmR", hands);
        var legsObj = Obj("Legs", z);
        var legL = Obj("LegL", legsObj); var legR = Obj("LegR", legsObj);
        var bar = Obj("HealthBar", z, false);
        Obj("Fill", bar);
        var skin = Obj("Body", z);

        // Kinds 2 and 4 get five material and texture slots, and every other kind gets two.
        int mats = kind == 2 || kind == 4 ? 5 : 2;
        ch.Zombie_Materials = new Material[mats];
        ch.mytexture1 = new Texture[mats];
        // Slot i pairs Zombie_Materials[i] with mytexture1[i], so both arrays have the same
        // length.
        for (int i = 0; i < mats; i++) { ch.Zombie_Materials[i] = new Material((Shader)null); ch.mytexture1[i] = new Texture(); }
        ch.myTexture = new Texture[] { new Texture(), new Texture(), new Texture(), new Texture() };
        ch.Ash_shader = Shader.Find("Ash");
        ch.body_parts = new[] { head, armL, armR, legL, legR, skin };
        // All six body parts start with the same shared material, slot 0.
        foreach (var part in ch.body_parts) Add<SkinnedMeshRenderer>(part).sharedMaterials = new[] { ch.Zombie_Materials[0] };
        ch.head_collider_point = head;
        ch.Health_indicator = bar;
        ch.attackSound = new[] { Clip("attack"), Clip("scream") };
        ch.reactionSound = new[] { Clip("hurt1"), Clip("hurt2") };
        ch.deathSound = new[] { Clip("die1"), Clip("die2"), Clip("die3") };

        // The five attack clips each call doAttck 0.6 s in.
        foreach (var t in new[] { "Attack", "ScreamAttack3", "RightHandAttack2", "LefthandAttack2", "CrawlAttack" })
            anim.AddEvent(t, 0.6f, ch, "doAttck");
        // Each death clip calls GameComplete_or_not at 1.2 s, and then ZombieDeadEffect at 1.5 s.
        foreach (var t in new[] { "Dead", "Dead2", "Dead3", "Dead4", "Dead5", "CrawlDead" })
        {
            anim.AddEvent(t, 1.2f, ch, "GameComplete_or_not");
            anim.AddEvent(t, 1.5f, ch, "ZombieDeadEffect");
        }
        // A reaction clip stops the zombie at time 0. At 0.8 s it both restores speed and returns
        // to the walk animation.
        foreach (var t in new[] { "Reaction1", "Reaction2" })
        {
            anim.AddEvent(t, 0f, ch, "setSpeed_0");
            anim.AddEvent(t, 0.8f, ch, "setSpeed_1");
            anim.AddEvent(t, 0.8f, ch, "BackOnWalkAnim");
        }
        return z;
    }

    /// <summary>The boss, switched on in boss mode: the root whose clip walks it in and starts its attacks
    /// (Boss_Anim_play), the body (tag Boss_Enemy) with its health, and the torso the flame burns.</summary>
    static GameObject Boss()
    {
        // The boss is a scene object that starts inactive, not a prefab.
        var root = Obj("Boss", null, false);
        // The boss stands 5 m along +z and is turned 180°, so it faces back toward a player who
        // faces +z.
        root.transform.position = new Vector3(0, 0, 5);
        root.transform.rotation = Quaternion.Euler(0, 180, 0);
        var play = Add<Boss_Anim_play>(root);
        var rootAnim = Add<Animator>(root);
        // The root's Entry clip fires the walk at 0 s, the scream at 2 s and the first attack at 4
        // s.
        rootAnim.AddEvent("Entry", 0f, play, "trigger_walk");
        rootAnim.AddEvent("Entry", 2f, play, "trigger_scrame");
        rootAnim.AddEvent("Entry", 4f, play, "trigger_Attack");
        var body = Obj("BossBody", root);
        body.tag = "Boss_Enemy";
        var anim = Add<Animator>(body);
        Add<AudioSource>(body);
        var health = Add<HealthManager>(body);
        health.health = 9000;
        Add<EnemyType>(body).type = ZombieType.BOSS;
        var boss = Add<ChasingBoss>(body);
        var box = Add<BoxCollider>(body);
        // The legs; the torso above them takes the flame.
        box.center = new Vector3(0, 0.55f, 0);
        // The box runs from y = 0 to 1.1, and the torso box from 1.1 to 2.1, so the two meet
        // without overlap.
        box.size = new Vector3(1.2f, 1.1f, 1);
        var torso = Obj("BossTorso", body);
        torso.tag = "Boss_Torso";
        var tc = Add<BoxCollider>(torso);
        tc.center = new Vector3(0, 1.6f, 0);
        tc.size = new Vector3(1, 1, 1);
        var kr = Add<KillReward>(torso);
        kr.exp = 100;
        kr.fund = 1000;
        Obj("Spine", torso);
        // Unlike a zombie's, the boss's FlameGate has no script or child attached here.
        Obj("FlameGate", torso, false);
        var bar = Obj("HealthBar", body, false);
        Obj("Fill", bar);
        var skin = Obj("BossSkin", body);
        // The boss has one skin part, one material and one base texture, while myTexture holds
        // four textures as it does for a zombie.
        boss.body_parts = new[] { skin };
        boss.Zombie_Materials = new[] { new Material((Shader)null) };
        Add<SkinnedMeshRenderer>(skin).sharedMaterials = new[] { boss.Zombie_Materials[0] };
        boss.mytexture1 = new[] { new Texture() };
        boss.myTexture = new[] { new Texture(), new Texture(), new Texture(), new Texture() };
        boss.Ash_shader = Shader.Find("Ash");
        boss.Health_indicator = bar;
        boss.attackSound = new[] { Clip("boss_attack"), Clip("boss_scream") };
        boss.deathSound = new[] { Clip("boss_die1"), Clip("boss_die2") };
        // Each attack swing lands, then the next one comes; a survived bomb hit goes back to attacking.
        foreach (var t in new[] { "boss2_attack1", "boss2_attack2" })
        {
            // A swing lands at 0.8 s, and at 3 s Boss_Anim_play triggers the next attack.
            anim.AddEvent(t, 0.8f, boss, "doAttck");
            anim.AddEvent(t, 3f, play, "trigger_Attack");
        }
        // Both hit events fire at 1 s: the body's after-hit animation first, then the next attack.
        anim.AddEvent("boss2_hit", 1f, boss, "afterHit_play_Anim");
        anim.AddEvent("boss2_hit", 1f, play, "trigger_Attack");
        // The death sound plays at 0.5 s, and the dead effect at 2 s.
        anim.AddEvent("boss2_dead", 0.5f, boss, "Play_dead_Sound");
        anim.AddEvent("boss2_dead", 2f, boss, "ZombieDeadEffect");
        return body;
    }

    /// <summary>A bat of the bonus level: the root that flies and falls, its collider two levels below.</summary>
    static GameObject Bat()
    {
        // The bat is a prefab. Its BatEnemy-tagged collider and its BatManager sit on BatCollider
        // under BatBody, not on the root.
        var bat = Prefab(Obj("Bat"));
        Add<Animator>(bat);
        var hit = Obj("BatCollider", Obj("BatBody", bat));
        hit.tag = "BatEnemy";
        Add<BoxCollider>(hit).size = new Vector3(0.8f, 0.8f, 0.8f);
        var bm = Add<BatManager>(hit);
        // The clips are ordered wings first, then bat1 to bat4.
        bm.audios = new[] { Clip("wings"), Clip("bat1"), Clip("bat2"), Clip("bat3"), Clip("bat4") };
        return bat;
    }
}
