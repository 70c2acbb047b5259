/*
 * Runs the home menu: loading saves, the tutorial walkthrough, buying, unlocking, equipping,
 * ordering and upgrading guns, ability upgrades, mode choice, the exit rating panel and
 * rewarded-video diamonds. Start resets or seeds PlayerPrefs and loads two JSON saves into the
 * ScriptableObj and CustomMission singletons; Refresh then rebuilds Gun_model and Equipped_Guns in
 * saved order and reorders the weapon rows to match. Gun_model[i], GunDetail.Gun_Details[i] and
 * row i of Weapons_Bottom_panel_content are meant to be one gun, with equipped guns moved into a
 * block at the front. Most state is reread from PlayerPrefs keys on each call, and SetGunDataInfo
 * copies Gun_model into GunDetail so that Play can save it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.Purchasing;
using System.Collections.Generic;
using System.Collections;
using Firebase;
using Firebase.Extensions;

/// <summary>
/// Single MonoBehaviour for the home scene. Start assigns the static instance only after both saves
/// are loaded and the gun lists are filled, so other code that reads HomeManager.instance sees
/// loaded data.
/// </summary>
public class HomeManager : MonoBehaviour
{

    /// <summary>
    /// Gun save data. Start and Refresh re-point this at ScriptableObj.Instance, so the inspector
    /// asset matters only as the source for InitializeFromDefault when ZombieShooter.json does not
    /// exist.
    /// </summary>
    public ScriptableObj GunDetail;
	public ScriptableObj1 GunDetail1;
	/// <summary>
	/// Holds the displayed name of the home-screen gun in its name; the arrow buttons overwrite it,
	/// and Start copies it into text_name.
	/// </summary>
	public ScriptableObj2 GunName;
	/// <summary>
	/// Mission and achievement data. Start re-points it at CustomMission.Instance after loading
	/// Mission_Data.json or building defaults, and Chk_Mission_Indicator walks its lists.
	/// </summary>
	public CustomMission customMission;
    [HideInInspector]
	public int total_mission_length_temp;
    /// <summary>
    /// Gun objects in weapons-list order. Most methods use one index for this list,
    /// GunDetail.Gun_Details and the children of Weapons_Bottom_panel_content together, so a move
    /// in one must be repeated in the others.
    /// </summary>
    public List<GameObject> Gun_model = new List<GameObject>();
    [SerializeField]
    public List<GameObject> Equipped_Guns = new List<GameObject>();
    /// <summary>
    /// Scratch copy that Refresh and OpenWeaponsPanel fill from Gun_model before clearing it, so
    /// they can pick objects back out by name in saved order.
    /// </summary>
    public List<GameObject> temp = new List<GameObject>();
    /// <summary>
    /// Source for one-shot button clicks; Sound_On_Off mutes it.
    /// </summary>
    public AudioSource audioSource;
    /// <summary>
    /// Source for the background music that setBgSound replays; Music_On_Off sets its volume.
    /// </summary>
    public AudioSource m_audioSource;
    public Text text_name;
    /// <summary>
    /// Scene name set just before Loading_panel is activated; bonus, boss and survival modes all
    /// set "DemoScene 2".
    /// </summary>
    public string Sceen_name;
    /// <summary>
    /// Static choice of purchase-panel content: true after a coin shortfall, false after a diamond
    /// shortfall. Set_IAP_flag writes it just before showing PurchasePanel.
    /// </summary>
    public static bool IAP_panel_flag = true;
    public static bool Custom_Mission_Achiev_flag = false;
    /// <summary>
    /// Eleven values rising by 4, from 4 to 44; static, so they can be read without the instance.
    /// </summary>
    public static int[] MagazinPoints_upgrd_values = { 4, 8, 12, 16, 20, 24, 28, 32, 36, 40, 44 };
    /// <summary>
    /// Gun save file in the persistent data folder. Play writes it, and Start reads it or deletes
    /// it on a prefs reset.
    /// </summary>
    public string SavedSettingsPath { get { return Path.Combine(Application.persistentDataPath, "ZombieShooter.json"); } }
    /// <summary>
    /// Mission save file. Start loads it or deletes it; its absence, like that of the gun save,
    /// triggers the full PlayerPrefs wipe.
    /// </summary>
    public string SavedSettingsPath1 { get { return Path.Combine(Application.persistentDataPath, "Mission_Data.json"); } }

    /// <summary>
    /// Buttons the tutorial circle visits in order. Click_on_Cricle_btn presses entries 0 to 5, so
    /// six entries are needed.
    /// </summary>
    public GameObject[] Tutorial_points;
    /// <summary>
    /// Circle image that MovieCircle_On_Position slides from one tutorial point to the next.
    /// </summary>
    public Image Tuto_riund_image;
    /// <summary>
    /// Two alternative 3D displays; Start shows entry 0 and hides entry 1, and Back_from_shop shows
    /// entry 0 again.
    /// </summary>
    public GameObject[] current_3D_gun_model;
    public GameObject gun_indicator_1Screen;
    public GameObject gunNmae_1Screen;
    public GameObject Boss_obj;
    /// <summary>
    /// Set by OpenWeaponsPanel so that the next Show_gun_model takes the gun from
    /// current_gun_in_indicator instead of the clicked row's label; Show_gun_model clears it after
    /// one use.
    /// </summary>
    public bool gun_panel_open_from_1Screen_1st_time = false;

    public Text Gun_name;                                       // name of the gun TEXT
    public Text gun_unlock_detail;                              // unlock detail TEXT
    public Text total_daimond;                                  // total diamond TEXT
    public Text total_coin;                                     // total coin TEXT
    public Text total_daimond0;                                 // total diamond TEXT
    public Text total_coin0;                                    // total coin TEXT
    public Text total_daimond1;                                 // total diamond TEXT
    public Text total_coin1;                                    // total coin TEXT
    public Text total_daimond2;                                 // total diamond TEXT
    public Text total_coin2;                                    // total coin TEXT
    /// <summary>
    /// One-based position of the selected gun, as text. EqippedOrderChange reads it back with
    /// int.Parse, so it must hold digits only.
    /// </summary>
    public Text Current_Gun_posi;
    public Text bonus_text;

    public GameObject MenuSelect_Bottom;     // 1screen panel
    public GameObject Loading_panel;                       // loading panel
    public GameObject WeaponsPanel;                        // WEaponspanel
    public GameObject LevelPanel;
    public GameObject PurchasePanel;
    public GameObject GunUnlock_panel;
    public GameObject CollectStonePanel;
    public GameObject CustomMissionsPAnel;
    public GameObject congrass_receiveall;
    public GameObject UpgradeAbility_panel;             // player ability
    public GameObject SettingPanel;
    public GameObject Help_panel;
    public GameObject enough_dailog_panel;
    public GameObject Inform_Panel;
    public GameObject BuyBtn;
    public GameObject UnlockBtn;
    public GameObject Equipped_panel;
    public GameObject Weapons_Bottom_panel_content;
    public GameObject GunInfoPanel;
    public GameObject GunUpgradeInfoPanel;
    public GameObject Equipped_alert;
    public GameObject archiv_msg_show;
    public GameObject FreeDaimondbtn;

    /// <summary>
    /// Row of dots for upgrade levels; GunInfo lights dots 0 through the gun's level.
    /// </summary>
    public GameObject UpgradeLevels_Indicator_obj;     // upgrade
    /// <summary>
    /// Each stat indicator object holds its bars as children 1 (dark blue, top level), 2 (blue,
    /// current level) and 3 (yellow, level 0); the Set_indicator coroutines resize them by index.
    /// </summary>
    public GameObject Damage_Levels_Indicator_obj;
    public GameObject Magazine_Levels_Indicator_obj;
    public GameObject Fire_rate_Levels_Indicator_obj;
    public GameObject Reload_Levels_Indicator_obj;
    public GameObject No_of_Bullet_Levels_Indicator_obj;
    /// <summary>
    /// Position at which the auto-unlock methods place the spawned glow particle.
    /// </summary>
    public GameObject gun_unlock_glow_partical_obj_posi;
    public Material[] wall_color_black;
    /// <summary>
    /// Badge shown when any mission or achievement is ready to collect.
    /// </summary>
    public GameObject mission_collect_indicator_obj;

    /// <summary>
    /// Parent of the six ability tabs in the order Health, Power, Point, Bomb, BulletTime and
    /// Magazine; each tab has a selection mark at child 0 and an icon with a level label at child
    /// 1.
    /// </summary>
    public GameObject SetPlayerAbilityMode_Perent;              // Upgrade Ability panel
    public GameObject UpgradeAbility_player_heading;
    public GameObject UpgradeAbility_player_heading1;
    public GameObject UpgradeAbility_Upgrade_btn;
    public GameObject extrabonus_btn;
    public GameObject bonus_btn;
    public Text UpgradeAbility_player_heading2;
    public Text UpgradeAbility_info_heading;
    public Text UpgradeAbility_info_detail;
    public Text PlayerHealthPrice_text;

    public float[] Gun_Price;           // Gun price
    public float[] Gun_Price_Daimond;           // Gun price

    public Sprite[] UpgradeAbility_player_sprite;               // player ability

    /// <summary>
    /// Equip button sprites: index 0 goes with the "EQUIP" label, index 1 with "UNEQUIP".
    /// </summary>
    public Sprite[] EQUIP_OR_NOT_STATUS;                        // Equip or not

    /// <summary>
    /// Row background sprites: index 0 for normal rows, index 1 for the selected row.
    /// </summary>
    public Sprite[] GunSelectedImage;                           // gun select image

    /// <summary>
    /// Coin price per level for Health, Power and Point. The tab shows the entry at the current
    /// level even at level 10, so it needs eleven entries (0 to 10).
    /// </summary>
    public int[] PlayerHealthPrice;

    /// <summary>
    /// Navigation buttons pressed from code: entries 0 and 1 together lead to the level panel after
    /// an unlock or a stone, and entry 2 opens the weapons panel from the unlock panel.
    /// </summary>
    public GameObject[] btns_go_for_level_panel;

    public Shader ash_shader;
    public GameObject cube;

    /// <summary>
    /// Clips: index 0 is the looping background music and index 1 the button click.
    /// </summary>
    public AudioClip[] audios;

    public GameObject Tuto_discription;
    /// <summary>
    /// Index of the next tutorial point to press. Values 3 and 6 are the pause and end points
    /// checked in Click_on_Cricle_btn.
    /// </summary>
    int Tuto_currnt_btn_posi;
    /// <summary>
    /// Back buttons pressed by Update: 0 weapons, 1 level, 2 ability upgrade, 3 purchase, 4
    /// not-enough dialog, 5 inform, 6 missions.
    /// </summary>
    public Button[] back_btns;

    /// <summary>
    /// Mode icons: index 0 for STAGE_LEVEL and index 1 for SERVIVAL_LEVEL.
    /// </summary>
    public Sprite[] gameModeSprite;
    public Image GameModeImage;

    /// <summary>
    /// Gun_model index of the row selected in the weapons panel; Purchase_Gun and UnLock_Gun act on
    /// it.
    /// </summary>
    private int gun_id;                                             // current gun id
    /// <summary>
    /// Gun_model index of the gun shown in the unlock panel, set by the auto-unlock methods and
    /// read by the panel's buy and confirm buttons.
    /// </summary>
    private int gun_in_gun_open_;                                             // current gun id
    [HideInInspector]
    public bool IAP_flag_opn_from_shop_btn;
    public static HomeManager instance;                              // INSTANCE
    /// <summary>
    /// Result of the last auto-unlock search: true only if a locked gun with the given name was
    /// found.
    /// </summary>
    private bool Auto_unlockBun_Flag;
    public GameObject magic_round_blue_obj;
    public Texture myTexture;

    /// <summary>
    /// Handles of the fifteen bar animations that GunInfo starts. Suffixes 0 to 4 select damage,
    /// magazine, fire rate, reload and bullets; GunInfo stops the old handle before starting a new
    /// one, so no two coroutines resize the same bar.
    /// </summary>
    public Coroutine Set_indicator_bluecolor_0;            // assign corrotine
    public Coroutine Set_indicator_darkbluecolor_0;
    public Coroutine Set_indicator_yellowcolor_0;
    public Coroutine Set_indicator_bluecolor_1;
    public Coroutine Set_indicator_darkbluecolor_1;
    public Coroutine Set_indicator_yellowcolor_1;
    public Coroutine Set_indicator_bluecolor_2;
    public Coroutine Set_indicator_darkbluecolor_2;
    public Coroutine Set_indicator_yellowcolor_2;
    public Coroutine Set_indicator_bluecolor_3;
    public Coroutine Set_indicator_darkbluecolor_3;
    public Coroutine Set_indicator_yellowcolor_3;
    public Coroutine Set_indicator_bluecolor_4;
    public Coroutine Set_indicator_darkbluecolor_4;
    public Coroutine Set_indicator_yellowcolor_4;


    /// <summary>
    /// Saves the shared gun data to ZombieShooter.json. It writes whatever GunDetail holds, so
    /// in-memory gun changes are lost unless SetGunDataInfo or a direct Gun_Details write comes
    /// first.
    /// </summary>
    public void Play()
    {
        ScriptableObj.Instance.SaveToJSON(SavedSettingsPath);
    }

    /// <summary>
    /// Rebuilds Gun_model and Equipped_Guns in saved order. It copies the list into temp, clears
    /// both lists, then for each named save entry appends the temp object with that GameObject name
    /// and restores its buy, lock, status and level. Gun_model[i] right after the Add is the new
    /// object only while every earlier entry matched exactly once; e.g. saved names [A, B] give
    /// Gun_model [A, B].
    /// </summary>
    public void Refresh()
    {
        GunDetail = ScriptableObj.Instance;
        customMission = CustomMission.Instance;

        if (GunDetail.Gun_Details.Length != 0)
        {
            // Stores the saved current gun in prefs before Setgun_Indicator_1Screen reads it
            // below.
            PlayerPrefs.SetInt("CurrentGun", GunDetail._Current_Gun);
            temp.Clear();
            for (int T1 = 0; T1 < Gun_model.Count; T1++)
            {
                temp.Add(Gun_model[T1]);
            }
            Gun_model.Clear();
            Equipped_Guns.Clear();

            for (int i = 0; i < GunDetail.Gun_Details.Length; i++)
            {
                // Entries with an empty name are defaults that Start has not filled, so they are
                // skipped.
                if (GunDetail.Gun_Details[i]._Gun_Name != "")
                {
                    for (int T2 = 0; T2 < temp.Count; T2++)
                    {
                        if (temp[T2].name == GunDetail.Gun_Details[i]._Gun_Name)
                        {
                            Gun_model.Add(temp[T2]);
                            Gun_model[i].GetComponent<GunStatusInfo>().gunBuy = GunDetail.Gun_Details[i]._Gun_Buy;
                            Gun_model[i].GetComponent<GunStatusInfo>().gunLock = GunDetail.Gun_Details[i]._Gun_Lock;
                            Gun_model[i].GetComponent<GunStatusInfo>().gunStatus = GunDetail.Gun_Details[i]._Gun_Status;
                            Gun_model[i].GetComponent<GunStatusInfo>().Upgrade_level = GunDetail.Gun_Details[i]._Upgrade_Level;
                            if (Gun_model[i].GetComponent<GunStatusInfo>().gunStatus == "UNEQUIP")
                            {
                                Equipped_Guns.Add(Gun_model[i]);
                            }

                        }
                    }
                    // Moves the row whose name matches to sibling index i, so row order follows
                    // save order. The loop bound is temp.Count, so the list needs at least as many
                    // rows as guns.
                    for (int T3 = 0; T3 < temp.Count; T3++)
                    {
                        if (Weapons_Bottom_panel_content.transform.GetChild(T3).name == GunDetail.Gun_Details[i]._Gun_Name)
                        {
                            Weapons_Bottom_panel_content.transform.GetChild(T3).SetSiblingIndex(i);
                        }
                    }
                }

            }
            // Chooses the equipped gun for the home screen; it needs the Equipped_Guns list built
            // above.
            Setgun_Indicator_1Screen();
        }

        // Renumbers the rows from 1 and writes the saved names into them. Show_gun_model turns the
        // number label back into a Gun_model index, so this text links each row to its gun.
        for (int j = 0; j < Weapons_Bottom_panel_content.transform.childCount; j++)
        {
            Weapons_Bottom_panel_content.transform.GetChild(j).GetChild(2).GetComponent<Text>().text = (j + 1).ToString();
            Weapons_Bottom_panel_content.transform.GetChild(j).GetChild(1).GetComponent<Text>().text = GunDetail.Gun_Details[j]._Gun_Name;
        }

        // Opens the weapons view on the row at CurrentGun, which Setgun_Indicator_1Screen may just
        // have reset to 0.
        Show_gun_model(Weapons_Bottom_panel_content.transform.GetChild(PlayerPrefs.GetInt("CurrentGun", 0)).gameObject);

        // Boss count is the counter divided by 10 with integer division, e.g. 27 gives 2, shown as
        // "x 2".
        if (PlayerPrefs.GetInt("Boos_open_Level") >= 10)
        {
            Remain_Boss = PlayerPrefs.GetInt("Boos_open_Level") / 10;
            print("remain boss--------------- >>>>" + Remain_Boss);
            Boss_obj.transform.GetChild(0).GetComponent<Text>().text = "x " + Remain_Boss;
            Boss_obj.SetActive(true);
        }

        // Bonus progress is capped at 10 and written back, so the label reads at most "10/10";
        // setGameMode resets it to 0 when a bonus run starts.
        if (PlayerPrefs.GetInt("Bonus_open_Level", 0) >= 10)
        {
            PlayerPrefs.SetInt("Bonus_open_Level", 10);
            bonus_text.text = "10/10";
        }
        else
        {
            bonus_text.text = PlayerPrefs.GetInt("Bonus_open_Level", 0) + "/10";
        }
    }

    /// <summary>
    /// Plays the music clip once, waits 30 seconds, then starts a new copy of itself, so the clip
    /// restarts every 30 seconds whatever its length. Start launches it only when music is on, and
    /// Music_On_Off changes volume without starting or stopping it.
    /// </summary>
    public IEnumerator setBgSound()
    {
        m_audioSource.PlayOneShot(audios[0]);
        yield return new WaitForSeconds(30);
        StartCoroutine(setBgSound());
    }

    /// <summary>
    /// Slides the tutorial circle toward the target by Time.deltaTime * 1.5 per step, then starts a
    /// new copy of itself. MoveTowards lands exactly on the target on the last step, which makes
    /// the equality test true and ends the chain.
    /// </summary>
    IEnumerator MovieCircle_On_Position(Transform target_posi)
    {

        if (Tuto_riund_image.transform.position != target_posi.transform.position)
        {
            // A zero-second wait still resumes on a later frame, which gives one step per frame.
            yield return new WaitForSeconds(0f);
            Tuto_riund_image.transform.position = Vector3.MoveTowards(Tuto_riund_image.transform.position, target_posi.transform.position, Time.deltaTime * 1.5f);
            StartCoroutine(MovieCircle_On_Position(target_posi.transform));
        }
        else
        {
            yield break;
        }
    }

    /// <summary>
    /// Presses the real button under the circle and advances. After the third press the circle
    /// hides, and Start resumes at point 3 when TuTorial_Status_from_play is 1; after the sixth
    /// press Tutorial_finish runs; otherwise the circle moves on to the next point.
    /// </summary>
    public void Click_on_Cricle_btn()
    {
        Tutorial_points[Tuto_currnt_btn_posi].GetComponent<Button>().onClick.Invoke();
        Tuto_currnt_btn_posi++;

        if (Tuto_currnt_btn_posi == 3)
        {
            Tuto_riund_image.gameObject.SetActive(false);
        }
        else if (Tuto_currnt_btn_posi == 6)
        {
            Tuto_riund_image.gameObject.SetActive(false);
            StartCoroutine(Tutorial_finish());
        }
        else
        {
            StartCoroutine(MovieCircle_On_Position(Tutorial_points[Tuto_currnt_btn_posi].transform));
        }
    }

    /// <summary>
    /// Marks the tutorial finished before any waiting, so leaving the scene during the animation
    /// does not bring it back. It then shows the description's second child for 2.5 s, runs its
    /// animator for 1 s and hides it.
    /// </summary>
    public IEnumerator Tutorial_finish()
    {
        PlayerPrefs.SetInt("TuTorial_Status", 1);
        yield return new WaitForSeconds(0.5f);
        Tuto_riund_image.gameObject.SetActive(false);
        Tuto_discription.gameObject.SetActive(true);
        Tuto_discription.transform.GetChild(1).gameObject.SetActive(true);
        Tuto_discription.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        Tuto_discription.transform.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1.0f);
        Tuto_discription.transform.GetComponent<Animator>().enabled = false;
        Tuto_discription.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts the description's animator, and wait_to_start_tuto removes the description after it.
    /// </summary>
    public void Click_to_Play_Totorial()
    {
        BtnClickSound();
        Tuto_discription.transform.GetComponent<Animator>().enabled = true;
        StartCoroutine(wait_to_start_tuto());
    }

    /// <summary>
    /// Records that the description was seen, so Start skips it next time; after 1 s it starts the
    /// circle at point 0 and hides the description.
    /// </summary>
    IEnumerator wait_to_start_tuto()
    {
        PlayerPrefs.SetInt("TuTorial_Status_discription", 1);
        yield return new WaitForSeconds(1f);
        Tuto_currnt_btn_posi = 0;
        Tuto_riund_image.gameObject.SetActive(true);
        StartCoroutine(MovieCircle_On_Position(Tutorial_points[0].transform));
        Tuto_discription.transform.GetComponent<Animator>().enabled = false;
        Tuto_discription.gameObject.SetActive(false);
    }

    /// <summary>
    /// Marks both the main and the bomb tutorial done, so neither shows again.
    /// </summary>
    public void Click_to_Skip_Totorial()
    {
        BtnClickSound();
        PlayerPrefs.SetInt("TuTorial_Status_for_bomb", 1);
        PlayerPrefs.SetInt("TuTorial_Status", 1);
        Tuto_discription.SetActive(false);
        Tuto_riund_image.gameObject.SetActive(false);
    }

    /// <summary>
    /// Order matters: prefs and save files are reset or seeded first, then loaded into the
    /// singletons, then default gun entries are filled, and only then are instance set and Refresh
    /// run, which needs both lists.
    /// </summary>
    void Start()
    {
        Time.timeScale = 1;
        IAP_flag_opn_from_shop_btn = false;
        // If either save file is missing, all PlayerPrefs are wiped so progress in prefs is not
        // kept without its JSON; OnceTime_EraseData set to 0 triggers the seeding block below.
        if (!File.Exists(SavedSettingsPath) || !File.Exists(SavedSettingsPath1))
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("OnceTime_EraseData", 0);
        }
        // First launch only: sets the erase flag and marks the tutorial as not done, which the
        // tutorial branch below reads.
        if (PlayerPrefs.GetInt("OpenAppFirstTime", 0) == 0)
        {
            PlayerPrefs.SetInt("OnceTime_EraseData", 0);
            PlayerPrefs.SetInt("OpenAppFirstTime", 1);
            PlayerPrefs.SetInt("TuTorial_Status", 0);
        }

        // Aspect ratio picks the loading canvas scaling. Wider than 1.55, e.g. 1920/1080 ≈ 1.78,
        // matches width (0); narrower, e.g. 1024/768 ≈ 1.33, blends toward height with 0.65.
        float ratio = (float)Screen.width / (float)Screen.height;
        print("ratio = = === >>>> " + ratio);

        if (ratio > 1.55f)
        {
            Loading_panel.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
        }
        else
        {
            Loading_panel.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.65f;
        }

        // Black Color   R - 55    G   - 55     B - 55   A -  255;
        if (PlayerPrefs.GetInt("OnceTime_EraseData", 0) == 0)
        {
            // Seeds first-run values. GunID status 3 is the value Select_Tyre treats as owned, the
            // same value Purchase_Gun writes for a bought gun.
            PlayerPrefs.SetInt("GunID0", 3);                                            // player pistol gun status 3
            PlayerPrefs.SetInt("TotalCoins", 111111111);
            PlayerPrefs.SetInt("TotalDaimond", 111111111);
            PlayerPrefs.SetInt("IncreaseBomb_Level", 111111111);
            PlayerPrefs.SetInt("IncreaseBulletTime_Level", 3);
            PlayerPrefs.SetInt("CurrentGun", 0);
            PlayerPrefs.SetInt("current_gun_in_indicator", 0);
            PlayerPrefs.SetString("IncreasePlayerAbilityMode", "Health");

            // Deletes both save files so that the loads below fall back to defaults. Setting the
            // flag to 1 afterwards makes this run once per prefs wipe.
            if (File.Exists(SavedSettingsPath))
            {
                print("delete------ > >  " + "ZombieShooter.json");
                File.Delete(Application.persistentDataPath + "/" + "ZombieShooter.json");
            }

            if (File.Exists(SavedSettingsPath1))
            {
                print("delete------ > >  " + "Mission_Data.json");
                File.Delete(Application.persistentDataPath + "/" + "Mission_Data.json");
            }
            PlayerPrefs.SetInt("OnceTime_EraseData", 1);
        }
        // Full listener volume and normal time, in case a previous scene left them changed.
        AudioListener.volume = 1f;
        Time.timeScale = 1;
        // The continuation runs on the main thread when the dependency check finishes, which can be
        // after Start has returned. Only the "FireBase_Avail" flag records the result.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task =>
        {
            var dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                PlayerPrefs.SetInt("FireBase_Avail", 1);
                print("Firebase Available ------ > avail ");
            }
            else
            {
                print("Firebase not Available ------ > not avail");
                PlayerPrefs.SetInt("FireBase_Avail", 0);
                Debug.LogError(String.Format("Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
        });
        // Tutorial not finished: bombs and bullet time are set to 3 on each start, then either the
        // circle resumes or the description shows.
        if (PlayerPrefs.GetInt("TuTorial_Status", 0) == 0)           // 0
        {

            if (PlayerPrefs.GetInt("TuTorial_Status_discription", 0) == 1)
            {

                Tuto_discription.SetActive(false);
                PlayerPrefs.SetInt("IncreaseBomb_Level", 3);
                PlayerPrefs.SetInt("IncreaseBulletTime_Level", 3);
                // Resume point 3 when that key is 1; otherwise start over at point 0 with the
                // intro child of the description shown.
                if (PlayerPrefs.GetInt("TuTorial_Status_from_play", 0) == 1)
                {

                    Tuto_currnt_btn_posi = 3;
                    Tuto_riund_image.gameObject.SetActive(true);
                    StartCoroutine(MovieCircle_On_Position(Tutorial_points[3].transform));
                }
                else
                {
                    Tuto_currnt_btn_posi = 0;
                    Tuto_riund_image.gameObject.SetActive(true);
                    Tuto_discription.transform.GetChild(1).gameObject.SetActive(false);
                    Tuto_discription.transform.GetChild(0).gameObject.SetActive(true);
                    StartCoroutine(MovieCircle_On_Position(Tutorial_points[0].transform));
                }
            }

            else
            {
                // Description not yet seen: show it with its intro child (0) and its finish child
                // (1) hidden, waiting for Click_to_Play_Totorial or Click_to_Skip_Totorial.
                Tuto_discription.SetActive(true);
                PlayerPrefs.SetInt("IncreaseBomb_Level", 3);
                PlayerPrefs.SetInt("IncreaseBulletTime_Level", 3);
                Tuto_discription.transform.GetChild(1).gameObject.SetActive(false);
                Tuto_discription.transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        // Caps both consumables at 10, the same ceiling the upgrade buttons enforce, so a stored
        // value above 10 is cut to 10.
        if (PlayerPrefs.GetInt("IncreaseBomb_Level") >= 10)
        {
            PlayerPrefs.SetInt("IncreaseBomb_Level", 10);
        }

        if (PlayerPrefs.GetInt("IncreaseBulletTime_Level") >= 10)
        {
            PlayerPrefs.SetInt("IncreaseBulletTime_Level", 10);
        }


        // Music key 0 means on: the volume is set to 0.7 and the music loop starts; otherwise the
        // volume is 0 and the loop never starts this session.
        if (PlayerPrefs.GetInt("Music") == 0)                           // bg sound pala aave che, coroutine
        {
            m_audioSource.volume = 0.7f;
            StartCoroutine(setBgSound());
        }
        else
        {
            m_audioSource.volume = 0;
        }

        // Once shown, the extra-bonus button stays until its reward is claimed, since
        // ClickOnGetDoubleDaimond clears this key. Otherwise, with ExtraBonus at 1,
        // Random.Range(1, 5) on ints gives 1 to 4, so number == 4 is a one-in-four chance.
        if (PlayerPrefs.GetInt("Extrabouns_btn_show", 0) == 1)
        {
            print("10 diamond free - - -- -watch video - >>> if ");
            extrabonus_btn.SetActive(true);
            bonus_btn.SetActive(false);
        }
        else
        {
            print("5 diamond free - - -- - watch video - >>> else ");
            int number = UnityEngine.Random.Range(1, 5);
            if (PlayerPrefs.GetInt("ExtraBonus", 0) == 1 && number == 4)
            {
                print("10 diamond free - - -- -watch video - >>> else ma if ");
                PlayerPrefs.SetInt("Extrabouns_btn_show", 1);
                extrabonus_btn.SetActive(true);
                bonus_btn.SetActive(false);
            }
            else
            {
                print("10 diamond free - - -- -watch video - >>> else ma else ");
                extrabonus_btn.SetActive(false);
                bonus_btn.SetActive(true);
            }
        }

        // Loads the gun save into ScriptableObj.Instance, or builds it from the inspector asset
        // when no file exists.
        if (File.Exists(SavedSettingsPath))
        {
            Debug.Log("File.Exists");
            ScriptableObj.LoadFromJSON(SavedSettingsPath);
        }

        else
        {
            Debug.Log("File. not Exists");
            ScriptableObj.InitializeFromDefault(GunDetail);
        }

        // Same for missions: the file when present, otherwise defaults from the inspector asset.
        if (File.Exists(SavedSettingsPath1))
        {
            Debug.Log("File.Exists");
            CustomMission.LoadFromJSON(SavedSettingsPath1);
        }

        else
        {
            Debug.Log("File. not Exists");
            CustomMission.InitializeFromDefault(customMission);
        }

        // Loading replaces the singletons, so both fields are re-pointed at the new instances.
        GunDetail = ScriptableObj.Instance;
        customMission = CustomMission.Instance;

        // After each prefs wipe the current gun is reset once to index 0; later starts copy the
        // saved current gun into prefs.
        if (PlayerPrefs.GetInt("OnceTime_EraseData1", 0) == 0)
        {
            GunDetail._Current_Gun = 0;
            PlayerPrefs.SetInt("CurrentGun", GunDetail._Current_Gun);
            PlayerPrefs.SetInt("current_gun_in_indicator", GunDetail._Current_Gun);
            PlayerPrefs.SetInt("OnceTime_EraseData1", 1);
        }
        else
        {
            PlayerPrefs.SetInt("CurrentGun", GunDetail._Current_Gun);
        }
        // Lights the mission badge if any mission or achievement is ready to collect.
        Chk_Mission_Indicator();
        // Fills empty save entries from the inspector order of Gun_model. Component.name is the
        // GameObject name, which Refresh later matches against temp[T2].name. Gun_model needs at
        // least as many entries as Gun_Details here.
        if (GunDetail.Gun_Details.Length != 0)
        {
            for (int j = 0; j < GunDetail.Gun_Details.Length; j++)
            {
                if (GunDetail.Gun_Details[j]._Gun_Name == "")
                {
                    GunDetail.Gun_Details[j]._Gun_Name = Gun_model[j].GetComponent<GunStatusInfo>().name;
                    GunDetail.Gun_Details[j]._Gun_Buy = Gun_model[j].GetComponent<GunStatusInfo>().gunBuy;
                    GunDetail.Gun_Details[j]._Gun_Lock = Gun_model[j].GetComponent<GunStatusInfo>().gunLock;
                    GunDetail.Gun_Details[j]._Gun_Status = Gun_model[j].GetComponent<GunStatusInfo>().gunStatus;
                    GunDetail.Gun_Details[j]._Upgrade_Level = Gun_model[j].GetComponent<GunStatusInfo>().Upgrade_level;
                    if (Gun_model[j].GetComponent<GunStatusInfo>().gunStatus == "UNEQUIP")
                    {
                        Equipped_Guns.Add(Gun_model[j]);
                    }
                }
            }
        }
        // Set only now, after both singletons and the gun lists are ready.
        HomeManager.instance = this;
        text_name.text = GunName.name + "";

        print("if / /  * * * * * * * * ");
        // The free-diamond button starts enabled at full colour on each start.
        FreeDaimondbtn.GetComponent<Button>().interactable = true;
        FreeDaimondbtn.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        // Sets the wall materials to the grey in the note above; materials are shared, so every
        // renderer that uses them changes.
        for (int i = 0; i < wall_color_black.Length; i++)
        {
            wall_color_black[i].color = new Color32(55, 55, 55, 255);
        }

        set_coin_n_daimond_value();
        // Shows the first 3D display and hides the second.
        current_3D_gun_model[0].SetActive(true);
        current_3D_gun_model[1].SetActive(false);
        // Rebuilds the lists in saved order; it needs the filled Gun_Details from above.
        Refresh();

        // The unlock chain is an else-if, so at most one gun unlocks per start, and each gun's
        // flag key stops a repeat. E.g. with both area 1 and area 2 level 19 cleared and neither
        // flag set, AUG_GUN unlocks now and AK74 on the next start.
        print("Unlock Gunn--------- >>>>>current gun id -- -  - --  > " + PlayerPrefs.GetInt("Area1_LockLevel_19", 0) + "-------->>>>" + PlayerPrefs.GetInt("gun_unlock_AUG_GUN", 0));
        print("Unlock Gunn--------- >>>>>current gun id -- -  - --  > " + PlayerPrefs.GetInt("Area2_LockLevel_19", 0) + "--------->>>>>>" + PlayerPrefs.GetInt("gun_unlock_AK74", 0));
        if (PlayerPrefs.GetInt("Area1_LockLevel_19", 0) == 1 && PlayerPrefs.GetInt("gun_unlock_AUG_GUN", 0) == 0)
        {                       //gun_unlock
            String Gun_Name = "AUG_GUN";
            AutoUnlockGUN(Gun_Name);
            PlayerPrefs.SetInt("gun_unlock_AUG_GUN", 1);
        }
        else if (PlayerPrefs.GetInt("Area2_LockLevel_19", 0) == 1 && PlayerPrefs.GetInt("gun_unlock_AK74", 0) == 0)
        {
            PlayerPrefs.SetInt("gun_unlock_AK74", 1);
            String Gun_Name = "AK74";
            AutoUnlockGUN(Gun_Name);
        }
        else if (PlayerPrefs.GetInt("Total_MaxLvlUpgradeGun", 0) == 3 && PlayerPrefs.GetInt("gun_unlock_JNG_90", 0) == 0)
        {
            PlayerPrefs.SetInt("gun_unlock_JNG_90", 1);
            String Gun_Name = "JNG_90";
            AutoUnlockGUN(Gun_Name);
        }
        else if (PlayerPrefs.GetInt("Total_MaxLvlUpgradeGun", 0) == 5 && PlayerPrefs.GetInt("gun_unlock_FIRE_FLAME_GUN", 0) == 0)
        {
            PlayerPrefs.SetInt("gun_unlock_FIRE_FLAME_GUN", 1);
            String Gun_Name = "FIRE_FLAME_GUN";
            AutoUnlockGUN(Gun_Name);
        }
        else if (PlayerPrefs.GetInt("Servival_Points", 0) >= 40000 && PlayerPrefs.GetInt("gun_unlock_M39_FBR", 0) == 0)
        {
            PlayerPrefs.SetInt("gun_unlock_M39_FBR", 1);
            String Gun_Name = "M39_FBR";
            AutoUnlockGUN(Gun_Name);
        }
        else if (PlayerPrefs.GetInt("Servival_Points", 0) >= 70000 && PlayerPrefs.GetInt("gun_unlock_ROCKET_GUN", 0) == 0)
        {
            PlayerPrefs.SetInt("gun_unlock_ROCKET_GUN", 1);
            String Gun_Name = "ROCKET_GUN";
            AutoUnlockGUN(Gun_Name);
        }

        // Scans areas 1 to 3 and stones 0 to 4 for a stone marked 1 whose call_oneTime key is
        // still 0, then opens the collect panel and moves to the level panel. break ends only the
        // inner loop, so the outer loop goes on to the next area.
        for (int i = 1; i <= 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (PlayerPrefs.GetInt("Area" + i + "_Lock_Stone" + "_" + j, 0) == 1 && PlayerPrefs.GetInt("Area" + i + "_Lock_Stone" + "_" + j + "_" + "call_oneTime", 0) == 0)
                {
                    CollectStonePanel.SetActive(true);
                    btns_go_for_level_panel[0].GetComponent<Button>().onClick.Invoke();
                    btns_go_for_level_panel[1].GetComponent<Button>().onClick.Invoke();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Unlock used by UpGradeGun_Level, where the weapons panel is hidden at that point. It reopens
    /// the weapons panel when no locked gun of that name exists; with an empty Gun_model the flag
    /// keeps its earlier value.
    /// </summary>
    public void AutoUnlockGUN1(string Gun_Name)
    {
        for (int i = 0; i < Gun_model.Count; i++)
        {
            // Matches by GameObject name and locked state, so a gun already unlocked leaves
            // everything as it is.
            if (Gun_model[i].GetComponent<GunStatusInfo>().name == Gun_Name && Gun_model[i].GetComponent<GunStatusInfo>().gunLock == true)
            {
                Auto_unlockBun_Flag = true;
                print("int  i - - - - > ");
                WeaponsPanel.SetActive(false);

                // Unlocks in memory and saves; SetGunDataInfo below copies the new lock state into
                // GunDetail and saves again.
                Gun_model[i].GetComponent<GunStatusInfo>().gunLock = false;
                Play();
                for (int j = 0; j < Gun_model.Count; j++)
                {
                    Gun_model[j].SetActive(false);
                }
                Gun_model[i].SetActive(true);
                SetGunDataInfo(i);
                // Presses the two navigation buttons to reach the level panel, then shows the
                // unlock panel over it without the unlock hint.
                btns_go_for_level_panel[0].GetComponent<Button>().onClick.Invoke();
                btns_go_for_level_panel[1].GetComponent<Button>().onClick.Invoke();
                GunUnlock_panel.SetActive(true);
                gun_unlock_detail.transform.parent.gameObject.SetActive(false);

                // Spawns the glow under the main camera at the marker position;
                // Distroy_Magic_round_blue removes it by tag.
                GameObject magic = Instantiate(magic_round_blue_obj);
                magic.transform.SetParent(GameObject.FindWithTag("MainCamera").transform);
                magic.transform.position = gun_unlock_glow_partical_obj_posi.transform.position;

                // Fills the unlock panel with the gun's display name and coin price.
                GunUnlock_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = Gun_model[i].GetComponent<GunStatusInfo>().temp_gunName;
                GunUnlock_panel.transform.GetChild(3).GetChild(1).GetChild(0).GetComponent<Text>().text = Gun_model[i].GetComponent<GunStatusInfo>().gun_price + "";
                gun_in_gun_open_ = i;                                       // store click gun
                break;
            }
            else
            {
                Auto_unlockBun_Flag = false;
            }
        }
        if (Auto_unlockBun_Flag == false)
        {
            WeaponsPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Unlock used by Start. It shares the steps of AutoUnlockGUN1 but never reopens the weapons
    /// panel when the search fails.
    /// </summary>
    public void AutoUnlockGUN(string Gun_Name)
    {
        print("gun_unlock------------- >>>>>");
        for (int i = 0; i < Gun_model.Count; i++)
        {
            if (Gun_model[i].GetComponent<GunStatusInfo>().name == Gun_Name && Gun_model[i].GetComponent<GunStatusInfo>().gunLock == true)
            {
                Auto_unlockBun_Flag = true;
                print("int  i - - - - > ");
                WeaponsPanel.SetActive(false);
                Gun_model[i].GetComponent<GunStatusInfo>().gunLock = false;
                Play();
                for (int j = 0; j < Gun_model.Count; j++)
                {
                    Gun_model[j].SetActive(false);
                }

                Gun_model[i].SetActive(true);
                SetGunDataInfo(i);
                btns_go_for_level_panel[0].GetComponent<Button>().onClick.Invoke();
                btns_go_for_level_panel[1].GetComponent<Button>().onClick.Invoke();
                GunUnlock_panel.SetActive(true);
                gun_unlock_detail.transform.parent.gameObject.SetActive(false);

                GameObject magic = Instantiate(magic_round_blue_obj);
                magic.transform.SetParent(GameObject.FindWithTag("MainCamera").transform);
                magic.transform.position = gun_unlock_glow_partical_obj_posi.transform.position;

                GunUnlock_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = Gun_model[i].GetComponent<GunStatusInfo>().temp_gunName;
                GunUnlock_panel.transform.GetChild(3).GetChild(1).GetChild(0).GetComponent<Text>().text = Gun_model[i].GetComponent<GunStatusInfo>().gun_price + "";
                gun_in_gun_open_ = i;												//store click gun
                break;
            }
            else
            {
                Auto_unlockBun_Flag = false;
            }
        }
    }

    #region  mission_collect
    /// <summary>
    /// Recomputes the ready flag of each mission and achievement: ready means points reached the
    /// total and not yet collected. E.g. 50/50 with achieved false is ready, 50/50 with achieved
    /// true is not; the badge shows if any is ready.
    /// </summary>
    public void Chk_Mission_Indicator()
    {
        mission_collect_indicator = false;
        for (int i = 0; i < customMission.My_Missions.Count; i++)
        {
            if (customMission.My_Missions[i].Mission_Point >= customMission.My_Missions[i].Mission_Total_Point && customMission.My_Missions[i].achieved == false)
            {
                customMission.My_Missions[i].Mission_achiv = true;
                mission_collect_indicator = true;
            }
            else
            {
                customMission.My_Missions[i].Mission_achiv = false;
            }
        }

        for (int i = 0; i < customMission.My_Achievs.Count; i++)
        {
            if (customMission.My_Achievs[i].Achiev_Point >= customMission.My_Achievs[i].Achiev_Total_Point && customMission.My_Achievs[i].achieved == false)
            {
                customMission.My_Achievs[i].Achiev_achiv = true;
                mission_collect_indicator = true;
            }
            else
            {
                customMission.My_Achievs[i].Achiev_achiv = false;
            }
        }
        if (mission_collect_indicator == true)
        {
            mission_collect_indicator_obj.SetActive(true);
        }
        else
        {
            mission_collect_indicator_obj.SetActive(false);
        }
    }
    #endregion

    #region UPdate

    /// <summary>
    /// Boss count from Refresh, stored as a float though it is computed with integer division.
    /// </summary>
    float Remain_Boss;
    bool mission_collect_indicator = false;
    /// <summary>
    /// Coin or diamond shortfall: true for coins, false for diamonds. Go_For_Store passes it to
    /// Set_IAP_flag.
    /// </summary>
    public bool daimond_or_cash_flag;
    #region update_indicator
    /// <summary>
    /// Target widths that GunInfo computes for each stat bar before starting its animation.
    /// </summary>
    float new_damage_level_indi;
    float old_damage_level_indi;
    float new_magazine_level_indi;
    float old_magazine_level_indi;
    float new_firerate_level_indi;
    float old_firerate_level_indi;
    float new_raload_level_indi;
    float old_reload_level_indi;
    float new_bullet_level_indi;
    float old_bullet_level_indi;
    #endregion

    /// <summary>
    /// Panel that Go_For_Store hides before opening the purchase panel; GameObjectName_UseInIAP
    /// sets it at each shortfall.
    /// </summary>
    [HideInInspector]
    public GameObject game_obj_use_in_IAP;

    /// <summary>
    /// The back key closes the topmost panel in a fixed priority order, one panel per press. It is
    /// ignored during the tutorial and while any Loading-tagged object exists. On the main menu it
    /// opens the exit panel instead of quitting.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PlayerPrefs.GetInt("TuTorial_Status", 0) != 0)
            {
                if (GameObject.FindWithTag("Loading") == null)
                {
                    if (RewardedVideoAdsPanel.activeSelf == true)
                    {
                        RewardedVideoAdsPanel.SetActive(false);
                    }
                    else if (Exit_Panel.activeSelf == true)
                    {
                        Exit_Panel.SetActive(false);
                        Main_emoji.SetActive(false);
                    }
                    else if (SettingPanel.activeSelf == true)
                    {
                        SettingPanel.SetActive(false);
                    }
                    else if (Help_panel.activeSelf == true)
                    {
                        Help_panel.SetActive(false);
                    }
                    else if (enough_dailog_panel.activeSelf == true)
                    {
                        back_btns[4].onClick.Invoke();
                    }
                    else if (Inform_Panel.activeSelf == true)
                    {
                        back_btns[5].onClick.Invoke();
                    }
                    else if (GunUnlock_panel.activeSelf == true)
                    {
                        GunUnlock_panel.transform.GetChild(2).GetComponent<Button>().onClick.Invoke();
                    }
                    else if (CollectStonePanel.activeSelf == true)
                    {
                        CollectStonePanel.transform.GetChild(0).GetChild(5).GetComponent<Button>().onClick.Invoke();
                    }
                    else if (PurchasePanel.activeSelf == true)
                    {
                        back_btns[3].onClick.Invoke();
                    }
                    else if (congrass_receiveall.activeSelf == true)
                    {
                        congrass_receiveall.SetActive(false);
                    }
                    else if (CustomMissionsPAnel.activeSelf == true)
                    {
                        back_btns[6].onClick.Invoke();
                    }
                    else if (MenuSelect_Bottom.activeSelf == true)
                    {
                        Main_emoji.SetActive(false);
                        Exit_Panel.SetActive(true);
                    }
                    else if (WeaponsPanel.activeSelf == true)
                    {
                        back_btns[0].onClick.Invoke();
                    }
                    else if (UpgradeAbility_panel.activeSelf == true)
                    {
                        back_btns[2].onClick.Invoke();
                    }
                    else if (LevelPanel.activeSelf == true)
                    {
                        back_btns[1].onClick.Invoke();
                    }
                }
            }
        }
    }
    #endregion




    #region General_Function
    /// <summary>
    /// Sound key 0 means on, so the click plays only then.
    /// </summary>
    public void BtnClickSound()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.PlayOneShot(audios[1]);
        }
    }

    public void ClickOnHelp_btn()
    {
        BtnClickSound();
        Help_panel.SetActive(true);
    }
    #region upgrade_panel

    /// <summary>
    /// The price is the current gun's upgrade_level_value at its saved level. With enough coins and
    /// a level below 5 it opens the upgrade preview; at level 5 nothing happens. Coins are only
    /// checked here; UpGradeGun_Level takes them.
    /// </summary>
    public void Gun_upgrade_click()
    {
        BtnClickSound();
        print("upgrade value---->" + Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().upgrade_level_value[GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level]);
        if (PlayerPrefs.GetInt("TotalCoins", 0) >= Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().upgrade_level_value[GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level])
        {
            if (GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level < 5)
            {
                GunUpgradeInfoPanel.SetActive(true);
                Show_gun_Upgrade_details();
                WeaponsPanel.SetActive(false);
            }
        }
        else
        {

            // Short of coins: remembers the weapons panel for Go_For_Store and opens the
            // not-enough dialog with the coin text (child 0).
            print("upgrade value---->");
            daimond_or_cash_flag = true;

            GameObjectName_UseInIAP(WeaponsPanel);
            IAP_panel_flag = true;
            enough_dailog_panel.SetActive(true);
            enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(true);
            enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void Set_IAP_flag_opn_from_shop_btn()
    {
        IAP_flag_opn_from_shop_btn = true;
    }

    /// <summary>
    /// Shows the 3D display again only when the shop was opened from the shop button, then clears
    /// the flag for the next visit.
    /// </summary>
    public void Back_from_shop()
    {
        if (IAP_flag_opn_from_shop_btn)
        {
            current_3D_gun_model[0].SetActive(true);
        }
        IAP_flag_opn_from_shop_btn = false;
    }

    /// <summary>
    /// Copies the coin or diamond choice into the static flag before opening the panel, so the
    /// panel's content can read it.
    /// </summary>
    public void Set_IAP_flag(bool flag)
    {
        if (flag == false)
        {
            HomeManager.IAP_panel_flag = false;
        }
        else
        {
            HomeManager.IAP_panel_flag = true;
        }
        PurchasePanel.SetActive(true);
    }

    /// <summary>
    /// Buys the gun shown in the unlock panel at its recorded index.
    /// </summary>
    public void click_on_purchase_gun_in_gun_open_panel()
    {
        GunUnlockWhenGunUnlockPanelOpen(gun_in_gun_open_);
    }

    /// <summary>
    /// Destroys the first object tagged magic_round_blue, the glow the auto-unlock methods spawn.
    /// </summary>
    public void Distroy_Magic_round_blue()
    {
        Destroy(GameObject.FindWithTag("magic_round_blue"));
    }
    #endregion

    #region Upgrade_panel

    #region Set_coin_n_daimond_value_function
    /// <summary>
    /// Writes stored coins and diamonds into all four pairs of labels.
    /// </summary>
    public void set_coin_n_daimond_value()
    {
        total_daimond.text = PlayerPrefs.GetInt("TotalDaimond") + "";
        total_coin.text = PlayerPrefs.GetInt("TotalCoins") + "";
        total_daimond0.text = PlayerPrefs.GetInt("TotalDaimond") + "";
        total_coin0.text = PlayerPrefs.GetInt("TotalCoins") + "";
        total_daimond1.text = PlayerPrefs.GetInt("TotalDaimond") + "";
        total_coin1.text = PlayerPrefs.GetInt("TotalCoins") + "";
        total_daimond2.text = PlayerPrefs.GetInt("TotalDaimond") + "";
        total_coin2.text = PlayerPrefs.GetInt("TotalCoins") + "";
    }
    #endregion

    #region Gun_changing for 1 screen indicator

    /// <summary>
    /// Chooses the equipped gun for the home screen, sizes its dot bar and shows its model. A
    /// bought, unlocked, equipped gun at CurrentGun keeps the saved indicator position; any other
    /// case resets both keys to 0. Equipped_Guns must not be empty, since it is indexed below.
    /// </summary>
    public void Setgun_Indicator_1Screen()
    {
        print("current_ gun name---- > " + Gun_model[PlayerPrefs.GetInt("CurrentGun")].name);
        print("GetComponent<GunStatusInfo>().gunBuy)----                > " + Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().gunBuy);
        print("GetComponent<GunStatusInfo>().gunLock----                > " + Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().gunLock);
        // gunBuy false means already bought, gunLock false means unlocked.
        if (Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().gunBuy == false && Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().gunLock == false)
        {
            if (Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().gunStatus == "EQUIP")
            {
                PlayerPrefs.SetInt("CurrentGun", 0);
                PlayerPrefs.SetInt("current_gun_in_indicator", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CurrentGun", PlayerPrefs.GetInt("current_gun_in_indicator", 0));
                print("CurrentGun - - - -- > " + PlayerPrefs.GetInt("CurrentGun") + " ----- Equipped_Guns.Count - -- - -> " + Equipped_Guns.Count);
            }
        }
        else
        {
            PlayerPrefs.SetInt("CurrentGun", 0);
            PlayerPrefs.SetInt("current_gun_in_indicator", 0);
        }

        // Width grows by 30 per equipped gun from 0, e.g. 4 equipped give 120 by 75.
        gun_indicator_1Screen.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 75);
        for (int i = 0; i < Equipped_Guns.Count; i++)
        {
            gun_indicator_1Screen.GetComponent<RectTransform>().sizeDelta = new Vector2(gun_indicator_1Screen.GetComponent<RectTransform>().sizeDelta.x + 30f, 75f);
        }

        // Shows one dot per equipped gun and hides the rest.
        for (int i = 0; i < gun_indicator_1Screen.transform.childCount; i++)
        {
            gun_indicator_1Screen.transform.GetChild(i).gameObject.SetActive(false);
            if (i < Equipped_Guns.Count)
            {
                gun_indicator_1Screen.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        // Hides every model and whitens every dot. The dots are indexed up to Gun_model.Count, so
        // the indicator needs at least as many children as guns.
        for (int i = 0; i < Gun_model.Count; i++)                                                       //off all equipped gun model
        {
            Gun_model[i].SetActive(false);
            gun_indicator_1Screen.transform.GetChild(i).GetComponent<Image>().color = Color.white;
        }
        print("current_gun_in_indicator - -start - -    >>>>" + PlayerPrefs.GetInt("current_gun_in_indicator", 0));
        // Shows the chosen equipped gun, highlights its dot and writes its name.
        Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].SetActive(true);
        gun_indicator_1Screen.transform.GetChild(PlayerPrefs.GetInt("current_gun_in_indicator", 0)).GetComponent<Image>().color = new Color(255, 255, 0, 255);
        gunNmae_1Screen.GetComponent<Text>().text = Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].GetComponent<GunStatusInfo>().temp_gunName;
    }

    /// <summary>
    /// Selects equipped gun number no directly and stores it as the current gun in GunDetail. no
    /// indexes Equipped_Guns and must be below its count; unlike the arrows, this does not update
    /// GunName.
    /// </summary>
    public void Clik_on_indicator_Change_GunIndicator_1Screen(int no)
    {
        PlayerPrefs.SetInt("current_gun_in_indicator", no);
        for (int i = 0; i < Gun_model.Count; i++)                                                       //off all equipped gun model
        {
            Gun_model[i].SetActive(false);
            gun_indicator_1Screen.transform.GetChild(i).GetComponent<Image>().color = Color.white;
        }
        Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].SetActive(true);
        gun_indicator_1Screen.transform.GetChild(PlayerPrefs.GetInt("current_gun_in_indicator", 0)).GetComponent<Image>().color = new Color(255, 255, 0, 255);
        GunDetail._Current_Gun = PlayerPrefs.GetInt("current_gun_in_indicator", 0);
        gunNmae_1Screen.GetComponent<Text>().text = Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].GetComponent<GunStatusInfo>().temp_gunName;
    }

    /// <summary>
    /// Steps through the equipped guns with wrap-around: right from the last goes to 0, left from 0
    /// goes to the last. E.g. with 3 equipped, right from 2 gives 0 and left from 0 gives 2. Each
    /// step also stores the index in GunDetail._Current_Gun.
    /// </summary>
    public void Change_GunIndicator_1Screen(bool right)
    {
        if (right)
        {
            if (PlayerPrefs.GetInt("current_gun_in_indicator", 0) < Equipped_Guns.Count - 1)
            {
                for (int i = 0; i < Gun_model.Count; i++)                                                           //off all equipped gun model
                {
                    Gun_model[i].SetActive(false);
                    gun_indicator_1Screen.transform.GetChild(i).GetComponent<Image>().color = Color.white;
                }
                PlayerPrefs.SetInt("current_gun_in_indicator", PlayerPrefs.GetInt("current_gun_in_indicator", 0) + 1);
                print("current_gun_in_indicator - -right - -    >>>>" + PlayerPrefs.GetInt("current_gun_in_indicator", 0));
                Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].SetActive(true);
                gun_indicator_1Screen.transform.GetChild(PlayerPrefs.GetInt("current_gun_in_indicator", 0)).GetComponent<Image>().color = new Color(255, 255, 0, 255);
                GunDetail._Current_Gun = PlayerPrefs.GetInt("current_gun_in_indicator", 0);
                gunNmae_1Screen.GetComponent<Text>().text = Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].GetComponent<GunStatusInfo>().temp_gunName;
            }
            else
            {
                for (int i = 0; i < Gun_model.Count; i++)                                                           //off all equipped gun model
                {
                    Gun_model[i].SetActive(false);
                    gun_indicator_1Screen.transform.GetChild(i).GetComponent<Image>().color = Color.white;
                }
                PlayerPrefs.SetInt("current_gun_in_indicator", 0);
                print("current_gun_in_indicator - -right - -  000  >>>>" + PlayerPrefs.GetInt("current_gun_in_indicator", 0));
                Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].SetActive(true);
                gun_indicator_1Screen.transform.GetChild(PlayerPrefs.GetInt("current_gun_in_indicator", 0)).GetComponent<Image>().color = new Color(255, 255, 0, 255);
                GunDetail._Current_Gun = PlayerPrefs.GetInt("current_gun_in_indicator", 0);
                gunNmae_1Screen.GetComponent<Text>().text = Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].GetComponent<GunStatusInfo>().temp_gunName;
            }
            // Keeps the shared name object and the name label in step with the new choice.
            GunName.name = Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].GetComponent<GunStatusInfo>().temp_gunName;
            text_name.text = GunName.name + "";
        }
        else
        {
            if (PlayerPrefs.GetInt("current_gun_in_indicator", 0) > 0)
            {
                for (int i = 0; i < Gun_model.Count; i++)                                                           //off all equipped gun model
                {
                    Gun_model[i].SetActive(false);
                    gun_indicator_1Screen.transform.GetChild(i).GetComponent<Image>().color = Color.white;
                }
                PlayerPrefs.SetInt("current_gun_in_indicator", PlayerPrefs.GetInt("current_gun_in_indicator", 0) - 1);
                print("current_gun_in_indicator - - lrft- -    >>>>" + PlayerPrefs.GetInt("current_gun_in_indicator", 0));
                Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].SetActive(true);
                GunDetail._Current_Gun = PlayerPrefs.GetInt("current_gun_in_indicator", 0);
                gun_indicator_1Screen.transform.GetChild(PlayerPrefs.GetInt("current_gun_in_indicator", 0)).GetComponent<Image>().color = new Color(255, 255, 0, 255);
                gunNmae_1Screen.GetComponent<Text>().text = Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].GetComponent<GunStatusInfo>().temp_gunName;
            }
            else
            {
                for (int i = 0; i < Gun_model.Count; i++)                                                           //off all equipped gun model
                {
                    Gun_model[i].SetActive(false);
                    gun_indicator_1Screen.transform.GetChild(i).GetComponent<Image>().color = Color.white;
                }
                PlayerPrefs.SetInt("current_gun_in_indicator", Equipped_Guns.Count - 1);
                print("current_gun_in_indicator - - lrft- -    >>>>" + PlayerPrefs.GetInt("current_gun_in_indicator", 0));
                Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].SetActive(true);
                GunDetail._Current_Gun = PlayerPrefs.GetInt("current_gun_in_indicator", 0);
                gun_indicator_1Screen.transform.GetChild(PlayerPrefs.GetInt("current_gun_in_indicator", 0)).GetComponent<Image>().color = new Color(255, 255, 0, 255);
                gunNmae_1Screen.GetComponent<Text>().text = Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].GetComponent<GunStatusInfo>().temp_gunName;
            }
            GunName.name = Equipped_Guns[PlayerPrefs.GetInt("current_gun_in_indicator", 0)].GetComponent<GunStatusInfo>().temp_gunName;
            text_name.text = GunName.name + "";
        }
    }
    #endregion

    #region play_btn
    /// <summary>
    /// Stores the chosen mode, then acts on it. Bonus starts only after 10 cleared stages and
    /// resets the counter, otherwise it alerts with the rest, e.g. 7 gives "3 stages left". Boss
    /// starts at once. Stage and survival only switch the icon; Play_mode starts them.
    /// </summary>
    public void setGameMode(string name)
    {
        PlayerPrefs.SetString("GameModeName", name);
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BONUS_LEVEL")
        {
            if (PlayerPrefs.GetInt("Bonus_open_Level", 0) >= 10)
            {
                PlayerPrefs.SetInt("Bonus_open_Level", 0);
                PlayerPrefs.SetInt("Area_No", 0);
                // The scene name is set before the loading panel is shown.
                Sceen_name = "DemoScene 2";
                HomeManager.instance.Loading_panel.SetActive(true);
            }
            else
            {
                print("alert msg");
                Equipped_alert.SetActive(true);
                Equipped_alert.transform.GetChild(0).GetComponent<Text>().text = "" + (10 - PlayerPrefs.GetInt("Bonus_open_Level", 0)) + " stages left to play Bonus mode.";
                StartCoroutine(Destroy_alerts(Equipped_alert));
            }
        }
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BOSS")
        {
            BtnClickSound();
            PlayerPrefs.SetInt("Area_No", 0);
            Sceen_name = "DemoScene 2";
            HomeManager.instance.Loading_panel.SetActive(true);
        }

        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL")
        {
            GameModeImage.sprite = gameModeSprite[0];
        }
        else if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "SERVIVAL_LEVEL")
        {
            GameModeImage.sprite = gameModeSprite[1];
        }
    }

    /// <summary>
    /// Survival goes straight to loading; stage mode opens the level list and hides the ability and
    /// menu panels.
    /// </summary>
    public void Play_mode()
    {
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "SERVIVAL_LEVEL")
        {                     // serViVal mode
            Sceen_name = "DemoScene 2";
            Loading_panel.SetActive(true);
        }
        else if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL")
        {
            LevelPanel.SetActive(true);
            UpgradeAbility_panel.SetActive(false);
            MenuSelect_Bottom.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Helpers for UI events that only switch an object on or off.
    /// </summary>
    public void SetTrue(GameObject obj)
    {
        obj.SetActive(true);
    }

    public void SetFalse(GameObject obj)
    {
        obj.SetActive(false);
    }

    #region Weapons_panel
    /// <summary>
    /// Buys the gun at gun_id with coins when it is unlocked but not bought (gunBuy true); a bought
    /// gun only goes to Select_Tyre. After paying, the gun joins the end of the equipped block:
    /// e.g. with 2 equipped and gun_id 5, its row moves to position 2, it becomes Gun_model[2] and
    /// CurrentGun becomes 2.
    /// </summary>
    public void Purchase_Gun()                                                  // purchase gun
    {
        print("TAG--->" + PlayerPrefs.GetInt("CurrentGun", 0) + " - - -- " + gun_id + " = = == =  = > > > " + Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_price);

        if (Gun_model[gun_id].GetComponent<GunStatusInfo>().gunBuy == true)
        {                                           // gun not buy
            if (PlayerPrefs.GetInt("TotalCoins") >= Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_price)
            {
                // Status 3 marks the gun as owned for Select_Tyre.
                PlayerPrefs.SetInt("GunID" + gun_id, 3);
                CustomCalculation.instance.Cal_CollectGunCount();

                Equipped_panel.SetActive(true);
                BuyBtn.SetActive(false);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_price);

                // White row marker for an equipped gun, as in OpenWeaponsPanel, and the lock icon
                // (child 4) hidden.
                Weapons_Bottom_panel_content.transform.GetChild(gun_id).GetChild(3).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                Weapons_Bottom_panel_content.transform.GetChild(gun_id).GetChild(4).gameObject.SetActive(false);
                Equipped_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "UNEQUIP";
                Equipped_panel.transform.GetChild(1).GetComponent<Image>().sprite = EQUIP_OR_NOT_STATUS[1];

                PlayerPrefs.SetString("GunStatus" + gun_id, "EQUIP");

                total_coin.text = PlayerPrefs.GetInt("TotalCoins") + "";
                total_coin0.text = PlayerPrefs.GetInt("TotalCoins") + "";
                total_coin1.text = PlayerPrefs.GetInt("TotalCoins") + "";

                Gun_model[gun_id].GetComponent<GunStatusInfo>().gunBuy = false;

                // The row moves to the first place after the equipped block before the gun is
                // added to Equipped_Guns, so Count is still the old count here.
                Weapons_Bottom_panel_content.transform.GetChild(gun_id).SetSiblingIndex(Equipped_Guns.Count);

                Equipped_Guns.Insert(Equipped_Guns.Count, Gun_model[gun_id]);

                print("hjfbfhhjfhfhfh -= - - - - - > " + gun_id + " -- - - - - > " + Equipped_Guns.Count);
                // When the gun already sits right after the old block (gun_id + 1 equals the new
                // count), no list move is needed.
                if (gun_id + 1 != Equipped_Guns.Count)
                {
                    Gun_model[gun_id].GetComponent<GunStatusInfo>().gunStatus = "UNEQUIP";
                    GameObject temp1 = Gun_model[gun_id];
                    Gun_model.RemoveAt(gun_id);
                    Gun_model.Insert(Equipped_Guns.Count - 1, temp1);
                }
                else
                {                       //same index
                    Gun_model[gun_id].GetComponent<GunStatusInfo>().gunStatus = "UNEQUIP";
                }

                print("upgrade level - 0 -gun_id--- > " + gun_id);
                // The new gun is both the current gun and the home-screen choice, at the last
                // equipped position.
                PlayerPrefs.SetInt("CurrentGun", (Equipped_Guns.Count - 1));

                print("upgrade level - 0 -1120000--- > " + PlayerPrefs.GetInt("CurrentGun"));
                PlayerPrefs.SetInt("current_gun_in_indicator", (Equipped_Guns.Count - 1));
                print("upgrade level - 0 ---- > " + GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level);
                print("upgrade level - - 1--- > " + Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().Upgrade_level);
                print("upgrade level - - 1- 1 11 -- > " + Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().upgrade_level_value[GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level]);

                Equipped_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().upgrade_level_value[Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().Upgrade_level].ToString();

                print("upgrade level - - 1- 1 11 -- > " + Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().Upgrade_level);
                // Below level 5 the upgrade button shows its price; at 5 it is disabled and child
                // 3 shows instead.
                if (Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().Upgrade_level < 5)
                {
                    Equipped_panel.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
                    Equipped_panel.transform.GetChild(0).GetComponent<Button>().interactable = true;
                    Equipped_panel.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    Equipped_panel.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    Equipped_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().upgrade_level_value[Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().Upgrade_level].ToString();
                }
                else
                {
                    Equipped_panel.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
                    Equipped_panel.transform.GetChild(0).GetComponent<Button>().interactable = false;
                    Equipped_panel.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    Equipped_panel.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                }
                // Saves the reordered list through GunDetail.
                SetGunDataInfo(gun_id);

                // Renumbers the rows after the move, since Show_gun_model reads these numbers back
                // as indices.
                for (int i = 0; i < Weapons_Bottom_panel_content.transform.childCount; i++)
                {
                    Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = (i + 1).ToString();
                    Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = GunDetail.Gun_Details[i]._Gun_Name;
                }
                Current_Gun_posi.text = Equipped_Guns.Count + "";
            }
            else
            {
                // Short of coins: the same dialog path as Gun_upgrade_click, with the weapons
                // panel remembered.
                daimond_or_cash_flag = true;
                GameObjectName_UseInIAP(WeaponsPanel);
                IAP_panel_flag = true;
                enough_dailog_panel.SetActive(true);
                enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(true);
                enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        else
        {
            Select_Tyre(gun_id);
        }
    }

    /// <summary>
    /// Confirm in the unlock panel: closes the level and ability panels, opens the weapons panel
    /// through button 2, then selects and shows the unlocked gun with its stats and buttons.
    /// </summary>
    public void Clickon_Confirm_GunUnlockPanelOpen()
    {
        BtnClickSound();
        LevelPanel.SetActive(false);
        UpgradeAbility_panel.SetActive(false);
        btns_go_for_level_panel[2].GetComponent<Button>().onClick.Invoke();
        Show_Selected_current_gun(Weapons_Bottom_panel_content, gun_in_gun_open_);
        print("gun_in_gun_open_- -- - - - >" + gun_in_gun_open_);
        gun_id = gun_in_gun_open_;
        for (int i = 0; i < Gun_model.Count; i++)
        {
            Gun_model[i].SetActive(false);
        }
        Gun_model[gun_in_gun_open_].SetActive(true);
        Gun_name.text = Gun_model[gun_in_gun_open_].GetComponent<GunStatusInfo>().temp_gunName;
        GunInfo(gun_in_gun_open_);
        Show_Gun_Status(gun_in_gun_open_);
    }

    /// <summary>
    /// Updates the first three coin and diamond label pairs.
    /// </summary>
    public void SetCashAndCoin()
    {
        total_coin.text = PlayerPrefs.GetInt("TotalCoins") + "";
        total_coin0.text = PlayerPrefs.GetInt("TotalCoins") + "";
        total_coin1.text = PlayerPrefs.GetInt("TotalCoins") + "";

        total_daimond.text = PlayerPrefs.GetInt("TotalDaimond") + "";
        total_daimond0.text = PlayerPrefs.GetInt("TotalDaimond") + "";
        total_daimond1.text = PlayerPrefs.GetInt("TotalDaimond") + "";
    }

    /// <summary>
    /// Buy flow from the unlock panel. It checks and takes the price of the gun shown in the panel
    /// and applies the same reorder as Purchase_Gun.
    /// </summary>
    public void GunUnlockWhenGunUnlockPanelOpen(int currnt_gun)
    {
        print("current gun - - - - - - > " + currnt_gun);
        // The caller must pass a gun that is not yet bought; gunBuy and the GunID key are not
        // checked here. With too few coins nothing happens and no dialog opens.
        if (PlayerPrefs.GetInt("TotalCoins") >= Gun_model[currnt_gun].GetComponent<GunStatusInfo>().gun_price)
        {
            CustomCalculation.instance.Cal_CollectGunCount();
            Equipped_panel.SetActive(true);
            BuyBtn.SetActive(false);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Gun_model[currnt_gun].GetComponent<GunStatusInfo>().gun_price);

            Weapons_Bottom_panel_content.transform.GetChild(currnt_gun).GetChild(3).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            Weapons_Bottom_panel_content.transform.GetChild(currnt_gun).GetChild(4).gameObject.SetActive(false);

            Equipped_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "UNEQUIP";
            Equipped_panel.transform.GetChild(1).GetComponent<Image>().sprite = EQUIP_OR_NOT_STATUS[1];

            total_coin.text = PlayerPrefs.GetInt("TotalCoins") + "";
            total_coin0.text = PlayerPrefs.GetInt("TotalCoins") + "";
            total_coin1.text = PlayerPrefs.GetInt("TotalCoins") + "";

            Gun_model[currnt_gun].GetComponent<GunStatusInfo>().gunBuy = false;

            Weapons_Bottom_panel_content.transform.GetChild(currnt_gun).SetSiblingIndex(Equipped_Guns.Count);

            Equipped_Guns.Insert(Equipped_Guns.Count, Gun_model[currnt_gun]);

            print("hjfbfhhjfhfhfh -= - - - - - > " + currnt_gun + " -- - - - - > " + Equipped_Guns.Count);
            // Same rule as in Purchase_Gun: the gun moves in Gun_model only when it is not already
            // right after the old block.
            if (currnt_gun + 1 != Equipped_Guns.Count)
            {
                Gun_model[currnt_gun].GetComponent<GunStatusInfo>().gunStatus = "UNEQUIP";
                GameObject temp1 = Gun_model[currnt_gun];
                Gun_model.RemoveAt(currnt_gun);
                Gun_model.Insert(Equipped_Guns.Count - 1, temp1);
            }
            else
            {                       //same index
                Gun_model[currnt_gun].GetComponent<GunStatusInfo>().gunStatus = "UNEQUIP";
            }

            // Sets the new gun as current, then redraws the home indicator so its dots count the
            // new gun.
            PlayerPrefs.SetInt("CurrentGun", (Equipped_Guns.Count - 1));
            PlayerPrefs.SetInt("current_gun_in_indicator", (Equipped_Guns.Count - 1));
            Setgun_Indicator_1Screen();

            SetGunDataInfo(PlayerPrefs.GetInt("CurrentGun", 0));

            for (int i = 0; i < Weapons_Bottom_panel_content.transform.childCount; i++)
            {
                Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = (i + 1).ToString();
                Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = GunDetail.Gun_Details[i]._Gun_Name;
            }
            Current_Gun_posi.text = Equipped_Guns.Count + "";
        }
    }

    /// <summary>
    /// Copies gun_id into the GunID key only when that gun's own GunID key holds 3, the owned
    /// status.
    /// </summary>
    public void Select_Tyre(int gun_id)
    {
        if (PlayerPrefs.GetInt("GunID" + gun_id) == 3)
        {                                           // equipped - - - - - -
            PlayerPrefs.SetInt("GunID", gun_id);
        }
    }

    /// <summary>
    /// Spends diamonds to unlock the locked gun at gun_id and moves it to the buy stage (GunID 2).
    /// It shows the Buy button with the coin price, hides the lock icon and saves. An unlocked gun
    /// does nothing.
    /// </summary>
    public void UnLock_Gun()
    {
        print("UnLock_Gun--->" + gun_id + " - - - - - - - >" + Gun_model[gun_id].GetComponent<GunStatusInfo>().daimond);
        if (Gun_model[gun_id].GetComponent<GunStatusInfo>().gunLock == true)                    // gun is locked
        {

            if (PlayerPrefs.GetInt("TotalDaimond") >= Gun_model[gun_id].GetComponent<GunStatusInfo>().daimond)
            {
                PlayerPrefs.SetInt("GunID" + gun_id, 2);
                Gun_model[gun_id].GetComponent<GunStatusInfo>().gunLock = false;
                UnlockBtn.SetActive(false);
                BuyBtn.SetActive(true);
                BuyBtn.transform.GetChild(1).GetComponent<Text>().text = Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_price + "";

                PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond") - Gun_model[gun_id].GetComponent<GunStatusInfo>().daimond);

                total_daimond.text = PlayerPrefs.GetInt("TotalDaimond") + "";
                total_daimond0.text = PlayerPrefs.GetInt("TotalDaimond") + "";
                total_daimond1.text = PlayerPrefs.GetInt("TotalDaimond") + "";

                gun_unlock_detail.transform.parent.gameObject.SetActive(false);
                // Written straight into GunDetail because SetGunDataInfo is not called here, so
                // Play saves the new lock state.
                GunDetail.Gun_Details[gun_id]._Gun_Lock = false;
                Weapons_Bottom_panel_content.transform.GetChild(gun_id).GetChild(4).gameObject.SetActive(false);
                Play();
            }
            else
            {

                // Short of diamonds: the dialog shows its diamond text (child 1) and the purchase
                // panel will open with the diamond flag.
                daimond_or_cash_flag = false;
                GameObjectName_UseInIAP(WeaponsPanel);
                IAP_panel_flag = false;
                enough_dailog_panel.SetActive(true);
                enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(true);
                enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides the not-enough dialog after the given number of seconds.
    /// </summary>
    IEnumerator falsePAnel(float time)
    {
        yield return new WaitForSeconds(time);
        enough_dailog_panel.SetActive(false);
    }

    /// <summary>
    /// Hides the dialog and the panel recorded by GameObjectName_UseInIAP, then opens the purchase
    /// panel. game_obj_use_in_IAP must be set before this.
    /// </summary>
    public void Go_For_Store()
    {
        BtnClickSound();
        enough_dailog_panel.SetActive(false);
        game_obj_use_in_IAP.SetActive(false);
        Set_IAP_flag(daimond_or_cash_flag);
    }

    /// <summary>
    /// Highlights row current_gun and shows the lock icon on each row whose gun is locked; row i
    /// and Gun_model[i] must be the same gun.
    /// </summary>
    public void Show_Selected_current_gun(GameObject obj, int current_gun)
    {
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            if (i == current_gun)
            {
                obj.transform.GetChild(i).GetComponent<Image>().sprite = GunSelectedImage[1];
            }
            else
            {
                obj.transform.GetChild(i).GetComponent<Image>().sprite = GunSelectedImage[0];
            }
        }
        for (int i = 0; i < Gun_model.Count; i++)
        {
            if (Gun_model[i].GetComponent<GunStatusInfo>().gunLock == true)
            {
                obj.transform.GetChild(i).GetChild(4).gameObject.SetActive(true);
            }
            else
            {
                obj.transform.GetChild(i).GetChild(4).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the gun for a row. The index is the row's number label minus 1, e.g. "3" gives gun_id
    /// 2, or, right after OpenWeaponsPanel, current_gun_in_indicator. It then writes the unlock
    /// hint, with progress for guns unlocked by a counter, and refreshes stats, buttons and the
    /// save.
    /// </summary>
    public void Show_gun_model(GameObject obj)
    {
        if (gun_panel_open_from_1Screen_1st_time == true)
        {
            gun_id = PlayerPrefs.GetInt("current_gun_in_indicator", 0);
            Current_Gun_posi.text = (gun_id + 1) + "";
            gun_panel_open_from_1Screen_1st_time = false;
        }
        else
        {
            gun_id = int.Parse(obj.transform.GetChild(2).GetComponent<Text>().text) - 1;
            Current_Gun_posi.text = obj.transform.GetChild(2).GetComponent<Text>().text;
        }
        print("gun ---id " + gun_id);
        Show_Selected_current_gun(Weapons_Bottom_panel_content, gun_id);
        for (int i = 0; i < Gun_model.Count; i++)
        {
            Gun_model[i].SetActive(false);
        }
        Gun_model[gun_id].SetActive(true);
        Gun_name.text = Gun_model[gun_id].GetComponent<GunStatusInfo>().temp_gunName;
        // Progress uses the same thresholds as Start, e.g. 35000 survival points on M39_FBR show
        // "(35000 / 40000)".
        if (Gun_model[gun_id].GetComponent<GunStatusInfo>().temp_gunName == "ROCKET_GUN")
        {
            gun_unlock_detail.text = Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_how_to_unlock + " (" + PlayerPrefs.GetInt("Servival_Points", 0) + " / 70000)";
        }
        else if (Gun_model[gun_id].GetComponent<GunStatusInfo>().temp_gunName == "M39_FBR")
        {
            gun_unlock_detail.text = Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_how_to_unlock + " (" + PlayerPrefs.GetInt("Servival_Points", 0) + " / 40000)";
        }
        else if (Gun_model[gun_id].GetComponent<GunStatusInfo>().temp_gunName == "FIRE_FLAME_GUN")
        {
            gun_unlock_detail.text = Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_how_to_unlock + " (" + PlayerPrefs.GetInt("Total_MaxLvlUpgradeGun", 0) + " / 5)";
        }
        else if (Gun_model[gun_id].GetComponent<GunStatusInfo>().temp_gunName == "JNG_90")
        {
            gun_unlock_detail.text = Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_how_to_unlock + " (" + PlayerPrefs.GetInt("Total_MaxLvlUpgradeGun", 0) + " / 3)";
        }
        else if (Gun_model[gun_id].GetComponent<GunStatusInfo>().temp_gunName == "AK74")
        {
            // Level progress shows the completed count plus one, e.g. 19 completed gives "20 /
            // 40".
            gun_unlock_detail.text = Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_how_to_unlock + " (" + (PlayerPrefs.GetInt("total_completed_level_", 0) + 1) + " / 40)";
        }
        else if (Gun_model[gun_id].GetComponent<GunStatusInfo>().temp_gunName == "AUG GUN")
        {
            gun_unlock_detail.text = Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_how_to_unlock + " (" + (PlayerPrefs.GetInt("total_completed_level_", 0) + 1) + " / 20)";
        }
        else
        {
            gun_unlock_detail.text = Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_how_to_unlock + "";
        }
        GunInfo(gun_id);                                                                                                                                                        // show Gun Info
        Show_Gun_Status(gun_id);                                  // hide n show unequip_equip and unlockNbuy
        SetGunDataInfo(gun_id);                                                           // set scriptable Objects data
    }

    /// <summary>
    /// Three states. Bought (gunBuy false) shows the equip panel and makes the gun current.
    /// Unlocked but not bought shows Buy with the coin price. Locked shows Unlock with the diamond
    /// price and the hint, unless the hint is "-". Guns not bought set CurrentGun and the indicator
    /// to 0.
    /// </summary>
    public void Show_Gun_Status(int gun_id)
    {
        if (Gun_model[gun_id].GetComponent<GunStatusInfo>().gunBuy == false)
        {
            PlayerPrefs.SetInt("CurrentGun", gun_id);
            PlayerPrefs.SetInt("GunID", gun_id);
            Equipped_panel.SetActive(true);
            BuyBtn.SetActive(false);
            UnlockBtn.SetActive(false);
            gun_unlock_detail.transform.parent.gameObject.SetActive(false);
            // An equipped gun also becomes the home-screen choice; its upgrade price is read at
            // the level saved in GunDetail.
            if (Gun_model[PlayerPrefs.GetInt("CurrentGun", 0)].GetComponent<GunStatusInfo>().gunStatus == "UNEQUIP")                                                                   // show equipped - unequip
            {
                PlayerPrefs.SetInt("current_gun_in_indicator", gun_id);
                Equipped_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "UNEQUIP";
                Equipped_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().upgrade_level_value[GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level].ToString();
                Equipped_panel.transform.GetChild(1).GetComponent<Image>().sprite = EQUIP_OR_NOT_STATUS[1];
                print("- - - - - - - -  - - - - -  -- -  - - - - - - - - - > >> >> >>  >> > >> 0");
                Equipped_panel.transform.GetChild(2).gameObject.SetActive(true);
                if (Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().Upgrade_level < 5)
                {
                    Equipped_panel.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
                    Equipped_panel.transform.GetChild(0).GetComponent<Button>().interactable = true;
                    Equipped_panel.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    Equipped_panel.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    Equipped_panel.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
                    Equipped_panel.transform.GetChild(0).GetComponent<Button>().interactable = false;
                    Equipped_panel.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    Equipped_panel.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                }
            }
            else
            {
                // An unequipped gun resets the home-screen choice to 0 and hides child 2 of the
                // equip panel.
                PlayerPrefs.SetInt("current_gun_in_indicator", 0);
                Equipped_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "EQUIP";
                Equipped_panel.transform.GetChild(1).GetComponent<Image>().sprite = EQUIP_OR_NOT_STATUS[0];
                Equipped_panel.transform.GetChild(2).gameObject.SetActive(false);
                if (Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().Upgrade_level < 5)
                {
                    Equipped_panel.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
                    Equipped_panel.transform.GetChild(0).GetComponent<Button>().interactable = true;
                    Equipped_panel.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    Equipped_panel.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    Equipped_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().upgrade_level_value[GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level].ToString();
                }
                else
                {
                    Equipped_panel.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
                    Equipped_panel.transform.GetChild(0).GetComponent<Button>().interactable = false;
                    Equipped_panel.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    Equipped_panel.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            PlayerPrefs.SetInt("CurrentGun", 0);
            PlayerPrefs.SetInt("current_gun_in_indicator", 0);
            Equipped_panel.SetActive(false);
            if (Gun_model[gun_id].GetComponent<GunStatusInfo>().gunLock == false)
            {
                gun_unlock_detail.transform.parent.gameObject.SetActive(false);
                UnlockBtn.SetActive(false);
                BuyBtn.SetActive(true);
                print("TAG--->= == =  = > > > " + Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_price);
                BuyBtn.transform.GetChild(1).GetComponent<Text>().text = Gun_model[gun_id].GetComponent<GunStatusInfo>().gun_price + "";
            }
            else
            {
                gun_unlock_detail.transform.parent.gameObject.SetActive(true);
                if (gun_unlock_detail.text == "-")
                {
                    gun_unlock_detail.transform.parent.gameObject.SetActive(false);
                }
                UnlockBtn.SetActive(true);
                BuyBtn.SetActive(false);
                UnlockBtn.transform.GetChild(1).GetComponent<Text>().text = Gun_model[gun_id].GetComponent<GunStatusInfo>().daimond + "";
            }
        }
    }

    /// <summary>
    /// Opens the weapons list on the home-screen gun. On the first call ever it equips gun 0 and
    /// sets its prefs; then it rebuilds both lists from the save as Refresh does, tints the row
    /// markers and renumbers the rows.
    /// </summary>
    public void OpenWeaponsPanel()
    {
        gun_panel_open_from_1Screen_1st_time = true;
        Show_gun_model(Equipped_panel);
        Show_Selected_current_gun(Weapons_Bottom_panel_content, PlayerPrefs.GetInt("CurrentGun", 0));
        if (PlayerPrefs.GetInt("FirstTimeCall", 0) == 0)
        {
            PlayerPrefs.SetInt("FirstTimeCall", 1);

            Equipped_Guns.Add(Gun_model[0]);

            Equipped_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "UNEQUIP";
            Equipped_panel.transform.GetChild(1).GetComponent<Image>().sprite = EQUIP_OR_NOT_STATUS[1];

            PlayerPrefs.SetString("GunStatus" + PlayerPrefs.GetInt("CurrentGun", 0), "UNEQUIP");

            Gun_model[PlayerPrefs.GetInt("CurrentGun", 0)].GetComponent<GunStatusInfo>().gunStatus = "UNEQUIP";

            GunInfo(PlayerPrefs.GetInt("CurrentGun", 0));

            PlayerPrefs.SetInt("GUN 1", 1);                                 // GUN 1 is Purchased ------  now main 0 is pistol in play
            PlayerPrefs.SetInt("useableGun", 1);
            Current_Gun_posi.text = (PlayerPrefs.GetInt("CurrentGun", 0) + 1) + "";
        }

        // Same rebuild as in Refresh: guns are matched by GameObject name to save entries, and
        // rows are moved to the saved order.
        if (GunDetail.Gun_Details.Length != 0)
        {
            PlayerPrefs.SetInt("CurrentGun", GunDetail._Current_Gun);
            temp.Clear();
            for (int T1 = 0; T1 < Gun_model.Count; T1++)
            {
                temp.Add(Gun_model[T1]);
            }
            Gun_model.Clear();
            Equipped_Guns.Clear();

            for (int i = 0; i < GunDetail.Gun_Details.Length; i++)              //gun details
            {
                if (GunDetail.Gun_Details[i]._Gun_Name != "")
                {
                    for (int T2 = 0; T2 < temp.Count; T2++)
                    {
                        if (temp[T2].name == GunDetail.Gun_Details[i]._Gun_Name)
                        {                                                                       //match gun data
                            Gun_model.Add(temp[T2]);                                            // loading gun create
                            Gun_model[i].GetComponent<GunStatusInfo>().gunBuy = GunDetail.Gun_Details[i]._Gun_Buy;
                            Gun_model[i].GetComponent<GunStatusInfo>().gunLock = GunDetail.Gun_Details[i]._Gun_Lock;
                            Gun_model[i].GetComponent<GunStatusInfo>().gunStatus = GunDetail.Gun_Details[i]._Gun_Status;
                            Gun_model[i].GetComponent<GunStatusInfo>().Upgrade_level = GunDetail.Gun_Details[i]._Upgrade_Level;
                            if (Gun_model[i].GetComponent<GunStatusInfo>().gunStatus == "UNEQUIP")              //equip gun store
                            {
                                Equipped_Guns.Add(Gun_model[i]);
                            }

                        }
                    }
                    for (int T3 = 0; T3 < temp.Count; T3++)                                                         //change position as per import
                    {
                        if (Weapons_Bottom_panel_content.transform.GetChild(T3).name == GunDetail.Gun_Details[i]._Gun_Name)
                        {
                            Weapons_Bottom_panel_content.transform.GetChild(T3).SetSiblingIndex(i);
                        }
                    }
                }
            }
        }

        // Row marker is white for a gun that is equipped, unlocked and bought, and transparent for
        // any other.
        for (int i = 0; i < Gun_model.Count; i++)
        {
            if (Gun_model[i].GetComponent<GunStatusInfo>().gunStatus == "UNEQUIP" && Gun_model[i].GetComponent<GunStatusInfo>().gunLock == false && Gun_model[i].GetComponent<GunStatusInfo>().gunBuy == false)
            {
                Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(3).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            }
            else
            {
                Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(3).GetComponent<Image>().color = new Color32(0, 0, 0, 0);
            }
        }
        print("Weapons_Bottom_panel_content.transform.GetChildCount() = == = > " + Weapons_Bottom_panel_content.transform.childCount);
        for (int i = 0; i < Weapons_Bottom_panel_content.transform.childCount; i++)
        {
            Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = (i + 1).ToString();
            Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = GunDetail.Gun_Details[i]._Gun_Name;
        }
    }

    /// <summary>
    /// Reads the button label to decide. EQUIP moves the current gun to the end of the equipped
    /// block and adds it to Equipped_Guns. UNEQUIP needs at least two equipped guns, so one always
    /// stays; it removes the gun and moves it just past the block. Stats, save and row numbers are
    /// refreshed after either.
    /// </summary>
    public void Equipped_Toggle()
    {
        if (Equipped_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text == "EQUIP")
        {                                                                                           //equip state
            print("EQUIP - - - - - - - -  >> > >" + PlayerPrefs.GetInt("CurrentGun", 0) + " @@@@ " + Equipped_Guns.Count);
            Equipped_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "UNEQUIP";
            Equipped_panel.transform.GetChild(1).GetComponent<Image>().sprite = EQUIP_OR_NOT_STATUS[1];
            Weapons_Bottom_panel_content.transform.GetChild(PlayerPrefs.GetInt("CurrentGun", 0)).GetChild(3).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            PlayerPrefs.SetString("GunStatus" + PlayerPrefs.GetInt("CurrentGun", 0), "UNEQUIP");
            // E.g. with 2 equipped and CurrentGun 5, the row and model move to index 2 and
            // CurrentGun becomes 2. When CurrentGun equals the count, the gun is already in place
            // and is only added.
            if (PlayerPrefs.GetInt("CurrentGun", 0) > Equipped_Guns.Count)
            {
                Weapons_Bottom_panel_content.transform.GetChild(PlayerPrefs.GetInt("CurrentGun", 0)).SetSiblingIndex(Equipped_Guns.Count);          //position change

                Gun_model[PlayerPrefs.GetInt("CurrentGun", 0)].GetComponent<GunStatusInfo>().gunStatus = "UNEQUIP";                       //status change
                GameObject temp = Gun_model[PlayerPrefs.GetInt("CurrentGun", 0)];
                Gun_model.RemoveAt(PlayerPrefs.GetInt("CurrentGun", 0));
                Gun_model.Insert((Equipped_Guns.Count), temp);
                Equipped_Guns.Insert(Equipped_Guns.Count, temp);
                Current_Gun_posi.text = Equipped_Guns.Count + "";
                PlayerPrefs.SetInt("CurrentGun", Equipped_Guns.Count - 1);
            }
            else
            {
                Equipped_Guns.Insert(Equipped_Guns.Count, Gun_model[PlayerPrefs.GetInt("CurrentGun", 0)]);
                Gun_model[PlayerPrefs.GetInt("CurrentGun", 0)].GetComponent<GunStatusInfo>().gunStatus = "UNEQUIP";
                Current_Gun_posi.text = (PlayerPrefs.GetInt("CurrentGun", 0) + 1) + "";
            }
            PlayerPrefs.SetInt("current_gun_in_indicator", PlayerPrefs.GetInt("CurrentGun", 0));
            print("- - - - - - -  - - - - -  -- -  - - - - - - - - - > >> >> >>  >> > >> 1");
            Equipped_panel.transform.GetChild(2).gameObject.SetActive(true);
        }
        else
        {                                                                               //unequip state
            if (Equipped_Guns.Count >= 2)
            {
                Equipped_panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "EQUIP";
                Equipped_panel.transform.GetChild(1).GetComponent<Image>().sprite = EQUIP_OR_NOT_STATUS[0];

                // CurrentGun indexes Equipped_Guns here, which matches only while the equipped
                // guns form the first block of Gun_model.
                Equipped_Guns.RemoveAt(PlayerPrefs.GetInt("CurrentGun", 0));
                PlayerPrefs.SetString("GunStatus" + PlayerPrefs.GetInt("CurrentGun", 0), "EQUIP");
                Weapons_Bottom_panel_content.transform.GetChild(PlayerPrefs.GetInt("CurrentGun", 0)).GetChild(3).GetComponent<Image>().color = new Color32(0, 0, 0, 0);
                print("CurrentGun - - - - - - - - -  >> > >" + PlayerPrefs.GetInt("CurrentGun", 0) + " @@@@ " + Equipped_Guns.Count);
                // After the removal Count is one lower. A gun before the new end moves to index
                // Count: e.g. 3 equipped with CurrentGun 0 gives Count 2, so the gun becomes
                // Gun_model[2] and CurrentGun 2. A gun already at index Count stays.
                if (PlayerPrefs.GetInt("CurrentGun", 0) < Equipped_Guns.Count)                      //position change higher side
                {
                    Gun_model[PlayerPrefs.GetInt("CurrentGun", 0)].GetComponent<GunStatusInfo>().gunStatus = "UNEQUIP";                       //status change
                    GameObject temp = Gun_model[PlayerPrefs.GetInt("CurrentGun", 0)];
                    Gun_model.RemoveAt(PlayerPrefs.GetInt("CurrentGun", 0));
                    Weapons_Bottom_panel_content.transform.GetChild(PlayerPrefs.GetInt("CurrentGun", 0)).SetSiblingIndex(Equipped_Guns.Count);         //position change
                    PlayerPrefs.SetInt("CurrentGun", Equipped_Guns.Count);
                    PlayerPrefs.SetInt("current_gun_in_indicator", 0);
                    Gun_model.Insert(Equipped_Guns.Count, temp);
                    Gun_model[(Equipped_Guns.Count)].GetComponent<GunStatusInfo>().gunStatus = "EQUIP";
                    Current_Gun_posi.text = Equipped_Guns.Count + "";
                }
                else if (PlayerPrefs.GetInt("CurrentGun", 0) == Equipped_Guns.Count)                //position change lower side
                {
                    Gun_model[PlayerPrefs.GetInt("CurrentGun", 0)].GetComponent<GunStatusInfo>().gunStatus = "EQUIP";                       //status change
                    Current_Gun_posi.text = PlayerPrefs.GetInt("CurrentGun", 0) + "";
                    PlayerPrefs.SetInt("current_gun_in_indicator", 0);
                }
                Equipped_panel.transform.GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                print("alert msg");
                Equipped_alert.SetActive(true);
                StartCoroutine(Destroy_alerts(Equipped_alert));
            }
        }
        GunInfo(PlayerPrefs.GetInt("CurrentGun", 0));                                                                                                //show Gun Info
        SetGunDataInfo(PlayerPrefs.GetInt("CurrentGun", 0));

        for (int i = 0; i < Weapons_Bottom_panel_content.transform.childCount; i++)
        {
            Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = (i + 1).ToString();
            Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = GunDetail.Gun_Details[i]._Gun_Name;
        }
    }

    /// <summary>
    /// Hides the alert after 1.5 s; the object stays for reuse.
    /// </summary>
    IEnumerator Destroy_alerts(GameObject alerts)
    {
        yield return new WaitForSeconds(1.5f);
        alerts.SetActive(false);
    }

    /// <summary>
    /// Swaps the selected equipped gun with its neighbour in Equipped_Guns, Gun_model and the rows,
    /// taking the one-based Current_Gun_posi as its place. Right does nothing at the last equipped
    /// slot, left at slot 1. E.g. position 2 moving right: index 1 goes to 2, the text becomes 3
    /// and CurrentGun 2.
    /// </summary>
    public void EqippedOrderChange(bool side)
    {
        if (side == true)                   //right - - - - - - > >
        {
            if (Equipped_Guns.Count == int.Parse(Current_Gun_posi.text))
            {
                print("no change.. .. . . . ");
            }
            else
            {
                int from_index = (int.Parse(Current_Gun_posi.text) - 1);
                int to_index = int.Parse(Current_Gun_posi.text);
                GameObject n = Equipped_Guns[int.Parse(Current_Gun_posi.text) - 1];
                Equipped_Guns.RemoveAt(int.Parse(Current_Gun_posi.text) - 1);
                // Removing at from_index and inserting at to_index = from_index + 1 puts the gun
                // after its old right neighbour, e.g. [A, B, C] becomes [A, C, B].
                Equipped_Guns.Insert(to_index, n);

                GameObject n1 = Gun_model[int.Parse(Current_Gun_posi.text) - 1];
                Gun_model.RemoveAt(int.Parse(Current_Gun_posi.text) - 1);
                Gun_model.Insert(to_index, n1);

                // The row moves like the list entries, so row i still shows Gun_model[i].
                Weapons_Bottom_panel_content.transform.GetChild(from_index).SetSiblingIndex(to_index);
                Current_Gun_posi.text = (to_index + 1) + "";
                PlayerPrefs.SetInt("CurrentGun", to_index);
                PlayerPrefs.SetInt("current_gun_in_indicator", to_index);
                print("CurrentGun - - - - -while order change =>=>=> right side- - - -  >> > >" + PlayerPrefs.GetInt("CurrentGun", 0));

                SetGunDataInfo(PlayerPrefs.GetInt("CurrentGun", 0));

                GunInfo(to_index);
            }



            for (int i = 0; i < Weapons_Bottom_panel_content.transform.childCount; i++)
            {
                Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = (i + 1).ToString();
                Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = GunDetail.Gun_Details[i]._Gun_Name;
            }
        }
        else
        {                               //Left - - - - - - < <
            if (int.Parse(Current_Gun_posi.text) == 1)
            {
                print("no change.. .. . . . ");

            }
            else
            {
                // Left: e.g. position 3 gives from 2 and to 1, [A, C, B] becomes [A, B, C], and
                // the text becomes 2.
                int from_index = (int.Parse(Current_Gun_posi.text) - 1);
                int to_index = from_index - 1;
                GameObject n = Equipped_Guns[from_index];
                Equipped_Guns.RemoveAt(from_index);
                Equipped_Guns.Insert(to_index, n);

                GameObject n1 = Gun_model[from_index];
                Gun_model.RemoveAt(from_index);
                Gun_model.Insert(to_index, n1);

                Weapons_Bottom_panel_content.transform.GetChild(from_index).SetSiblingIndex(to_index);
                Current_Gun_posi.text = (from_index) + "";
                PlayerPrefs.SetInt("CurrentGun", to_index);
                PlayerPrefs.SetInt("current_gun_in_indicator", to_index);
                print("CurrentGun - - - - -while order change <=<=<=  left side - - - -  >> > >" + PlayerPrefs.GetInt("CurrentGun", 0));

                SetGunDataInfo(PlayerPrefs.GetInt("CurrentGun", 0));

                GunInfo(to_index);

            }

            for (int i = 0; i < Weapons_Bottom_panel_content.transform.childCount; i++)
            {
                Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = (i + 1).ToString();
                Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = GunDetail.Gun_Details[i]._Gun_Name;
            }
        }
    }

    /// <summary>
    /// Takes the upgrade price for the current level (checked earlier by Gun_upgrade_click), raises
    /// the level in both GunDetail and the gun, redraws the bars and price, and saves. At level 5
    /// it disables the upgrade and counts one more maxed gun; the third and fifth maxed guns unlock
    /// JNG_90 and FIRE_FLAME_GUN, otherwise the weapons panel reopens.
    /// </summary>
    public void UpGradeGun_Level()
    {
        print("CurrentGun - - - - -0 - - - -  >> > >" + PlayerPrefs.GetInt("CurrentGun", 0));
        BtnClickSound();
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().upgrade_level_value[GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level]);
        CustomCalculation.instance.Cal_Upgrade_Gun2_Times();
        set_coin_n_daimond_value();

        GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level += 1;
        Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().Upgrade_level += 1;
        GunInfo(PlayerPrefs.GetInt("CurrentGun"));
        // Reads the price at the new level, so upgrade_level_value needs an entry for level 5 as
        // well.
        Equipped_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().upgrade_level_value[GunDetail.Gun_Details[PlayerPrefs.GetInt("CurrentGun")]._Upgrade_Level].ToString();
        Play();

        if (Gun_model[PlayerPrefs.GetInt("CurrentGun")].GetComponent<GunStatusInfo>().Upgrade_level < 5)
        {
            Equipped_panel.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
            Equipped_panel.transform.GetChild(0).GetComponent<Button>().interactable = true;
            Equipped_panel.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            Equipped_panel.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            WeaponsPanel.SetActive(true);
        }
        else
        {
            CustomCalculation.instance.Cal_MaxLvlUpgradeGunCount();
            Equipped_panel.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
            Equipped_panel.transform.GetChild(0).GetComponent<Button>().interactable = false;
            Equipped_panel.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            Equipped_panel.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            print("Total_MaxLvlUpgradeGun - - - -- -  -- - - - -   >  > > " + PlayerPrefs.GetInt("Total_MaxLvlUpgradeGun", 0));
            if (PlayerPrefs.GetInt("Total_MaxLvlUpgradeGun", 0) == 3)
            {
                String Gun_Name = "JNG_90";
                AutoUnlockGUN1(Gun_Name);
            }
            else if (PlayerPrefs.GetInt("Total_MaxLvlUpgradeGun", 0) == 5)
            {
                String Gun_Name = "FIRE_FLAME_GUN";
                AutoUnlockGUN1(Gun_Name);
            }
            else
            {
                WeaponsPanel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fills the before-and-after preview: current level L shows as "LEVEL L+1" with dots 0 to L
    /// lit, and the next as "LEVEL L+2". Stat arrays are read at L and L+1; Gun_upgrade_click opens
    /// this only below level 5, so index 5 is the highest read.
    /// </summary>
    public void Show_gun_Upgrade_details()
    {
        print("CurrentGun - - - - -0 - - - -  >> > >" + PlayerPrefs.GetInt("CurrentGun", 0));
        int current_gun = PlayerPrefs.GetInt("CurrentGun", 0);
        int upgrade_level = GunDetail.Gun_Details[current_gun]._Upgrade_Level;
        print("up_level - - -0 - - - -  >> > >" + GunDetail.Gun_Details[current_gun]._Upgrade_Level);
        GunUpgradeInfoPanel.transform.GetChild(3).GetComponent<Text>().text = "LEVEL " + (upgrade_level + 1);   //show level
        for (int j = 0; j < GunUpgradeInfoPanel.transform.GetChild(3).GetChild(0).transform.childCount; j++)              //show current level
        {
            if (j <= upgrade_level)
            {
                GunUpgradeInfoPanel.transform.GetChild(3).GetChild(0).transform.GetChild(j).GetComponent<Image>().color = new Color(0, 255, 255, 255);
            }
            else
            {
                GunUpgradeInfoPanel.transform.GetChild(3).GetChild(0).transform.GetChild(j).GetComponent<Image>().color = Color.white;
            }
        }
        GunUpgradeInfoPanel.transform.GetChild(4).GetComponent<Text>().text = "LEVEL " + (upgrade_level + 2);   //show next level
        for (int j = 0; j < GunUpgradeInfoPanel.transform.GetChild(4).GetChild(0).transform.childCount; j++)
        {
            if (j <= (upgrade_level + 1))
            {
                GunUpgradeInfoPanel.transform.GetChild(4).GetChild(0).transform.GetChild(j).GetComponent<Image>().color = new Color(0, 255, 255, 255);
            }
            else
            {
                GunUpgradeInfoPanel.transform.GetChild(4).GetChild(0).transform.GetChild(j).GetComponent<Image>().color = Color.white;
            }
        }

        GunUpgradeInfoPanel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "DAMAGE : " + GunDetail.Gun_Details[current_gun].Damage_power[upgrade_level];
        GunUpgradeInfoPanel.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "MAGAZINE : " + GunDetail.Gun_Details[current_gun].Magazine_power[upgrade_level];
        GunUpgradeInfoPanel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "FIRE RATE : " + GunDetail.Gun_Details[current_gun].Fire_rate_power[upgrade_level];
        GunUpgradeInfoPanel.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "RELOAD : " + GunDetail.Gun_Details[current_gun].Reload_power[upgrade_level];
        GunUpgradeInfoPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "DAMAGE : " + GunDetail.Gun_Details[current_gun].Damage_power[(upgrade_level + 1)];
        GunUpgradeInfoPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "MAGAZINE : " + GunDetail.Gun_Details[current_gun].Magazine_power[(upgrade_level + 1)];
        GunUpgradeInfoPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "FIRE RATE : " + GunDetail.Gun_Details[current_gun].Fire_rate_power[(upgrade_level + 1)];
        GunUpgradeInfoPanel.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "RELOAD : " + GunDetail.Gun_Details[current_gun].Reload_power[(upgrade_level + 1)];
    }

    /// <summary>
    /// Lights dots 0 to the gun's level, then animates five stat bars. Each width is an array value
    /// times 7: child 1 uses the value at level 5, child 2 the current level and child 3 level 0.
    /// E.g. a damage value of 12 at the current level gives a blue bar 84 wide.
    /// </summary>
    public void GunInfo(int id)
    {
        int level = Gun_model[id].GetComponent<GunStatusInfo>().Upgrade_level;

        for (int i = 0; i < UpgradeLevels_Indicator_obj.transform.childCount; i++)
        {

            if (i <= level)
            {
                UpgradeLevels_Indicator_obj.transform.GetChild(i).GetComponent<Image>().color = new Color(0, 255, 255, 255);        //upg
            }
            else
            {
                UpgradeLevels_Indicator_obj.transform.GetChild(i).GetComponent<Image>().color = Color.white;        //white
            }
        }

        // Stops any running bar animations first, so a quick gun switch does not leave two
        // coroutines resizing the same bar.
        if (Set_indicator_bluecolor_0 != null)
        {
            StopCoroutine(Set_indicator_bluecolor_0);
        }

        if (Set_indicator_darkbluecolor_0 != null)
        {
            StopCoroutine(Set_indicator_darkbluecolor_0);
        }

        if (Set_indicator_yellowcolor_0 != null)
        {
            StopCoroutine(Set_indicator_yellowcolor_0);
        }
        if (Set_indicator_bluecolor_1 != null)
        {
            StopCoroutine(Set_indicator_bluecolor_1);
        }

        if (Set_indicator_darkbluecolor_1 != null)
        {
            StopCoroutine(Set_indicator_darkbluecolor_1);
        }

        if (Set_indicator_yellowcolor_1 != null)
        {
            StopCoroutine(Set_indicator_yellowcolor_1);
        }
        if (Set_indicator_bluecolor_2 != null)
        {
            StopCoroutine(Set_indicator_bluecolor_2);
        }

        if (Set_indicator_darkbluecolor_2 != null)
        {
            StopCoroutine(Set_indicator_darkbluecolor_2);
        }

        if (Set_indicator_yellowcolor_2 != null)
        {
            StopCoroutine(Set_indicator_yellowcolor_2);
        }
        if (Set_indicator_bluecolor_3 != null)
        {
            StopCoroutine(Set_indicator_bluecolor_3);
        }

        if (Set_indicator_darkbluecolor_3 != null)
        {
            StopCoroutine(Set_indicator_darkbluecolor_3);
        }

        if (Set_indicator_yellowcolor_3 != null)
        {
            StopCoroutine(Set_indicator_yellowcolor_3);
        }
        if (Set_indicator_bluecolor_4 != null)
        {
            StopCoroutine(Set_indicator_bluecolor_4);
        }

        if (Set_indicator_darkbluecolor_4 != null)
        {
            StopCoroutine(Set_indicator_darkbluecolor_4);
        }

        if (Set_indicator_yellowcolor_4 != null)
        {
            StopCoroutine(Set_indicator_yellowcolor_4);
        }

        new_damage_level_indi = Gun_model[id].GetComponent<GunStatusInfo>().Damage_Levels_Indicator[level] * 7;             //active
        Set_indicator_bluecolor_0 = StartCoroutine(Set_indicator_bluecolor(new_damage_level_indi, Damage_Levels_Indicator_obj));
        Set_indicator_darkbluecolor_0 = StartCoroutine(Set_indicator_darkbluecolor(Gun_model[id].GetComponent<GunStatusInfo>().Damage_Levels_Indicator[5] * 7, Damage_Levels_Indicator_obj));
        Set_indicator_yellowcolor_0 = StartCoroutine(Set_indicator_yellowcolor(Gun_model[id].GetComponent<GunStatusInfo>().Damage_Levels_Indicator[0] * 7, Damage_Levels_Indicator_obj));

        new_magazine_level_indi = Gun_model[id].GetComponent<GunStatusInfo>().Magazine_Levels_Indicator[level] * 7;             //active
        Set_indicator_bluecolor_1 = StartCoroutine(Set_indicator_bluecolor(new_magazine_level_indi, Magazine_Levels_Indicator_obj));
        Set_indicator_darkbluecolor_1 = StartCoroutine(Set_indicator_darkbluecolor(Gun_model[id].GetComponent<GunStatusInfo>().Magazine_Levels_Indicator[5] * 7, Magazine_Levels_Indicator_obj));
        Set_indicator_yellowcolor_1 = StartCoroutine(Set_indicator_yellowcolor(Gun_model[id].GetComponent<GunStatusInfo>().Magazine_Levels_Indicator[0] * 7, Magazine_Levels_Indicator_obj));

        new_firerate_level_indi = Gun_model[id].GetComponent<GunStatusInfo>().Fire_rate_Levels_Indicator[level] * 7;             //active
        Set_indicator_bluecolor_2 = StartCoroutine(Set_indicator_bluecolor(new_firerate_level_indi, Fire_rate_Levels_Indicator_obj));
        Set_indicator_darkbluecolor_2 = StartCoroutine(Set_indicator_darkbluecolor(Gun_model[id].GetComponent<GunStatusInfo>().Fire_rate_Levels_Indicator[5] * 7, Fire_rate_Levels_Indicator_obj));
        Set_indicator_yellowcolor_2 = StartCoroutine(Set_indicator_yellowcolor(Gun_model[id].GetComponent<GunStatusInfo>().Fire_rate_Levels_Indicator[0] * 7, Fire_rate_Levels_Indicator_obj));

        new_raload_level_indi = Gun_model[id].GetComponent<GunStatusInfo>().Reload_Levels_Indicator[level] * 7;             //active
        Set_indicator_bluecolor_3 = StartCoroutine(Set_indicator_bluecolor(new_raload_level_indi, Reload_Levels_Indicator_obj));
        Set_indicator_darkbluecolor_3 = StartCoroutine(Set_indicator_darkbluecolor(Gun_model[id].GetComponent<GunStatusInfo>().Reload_Levels_Indicator[5] * 7, Reload_Levels_Indicator_obj));
        Set_indicator_yellowcolor_3 = StartCoroutine(Set_indicator_yellowcolor(Gun_model[id].GetComponent<GunStatusInfo>().Reload_Levels_Indicator[0] * 7, Reload_Levels_Indicator_obj));

        new_bullet_level_indi = Gun_model[id].GetComponent<GunStatusInfo>().No_of_Bullet_Levels_Indicator[level] * 7;             //active
        Set_indicator_bluecolor_4 = StartCoroutine(Set_indicator_bluecolor(new_bullet_level_indi, No_of_Bullet_Levels_Indicator_obj));
        Set_indicator_darkbluecolor_4 = StartCoroutine(Set_indicator_darkbluecolor(Gun_model[id].GetComponent<GunStatusInfo>().No_of_Bullet_Levels_Indicator[5] * 7, No_of_Bullet_Levels_Indicator_obj));
        Set_indicator_yellowcolor_4 = StartCoroutine(Set_indicator_yellowcolor(Gun_model[id].GetComponent<GunStatusInfo>().No_of_Bullet_Levels_Indicator[0] * 7, No_of_Bullet_Levels_Indicator_obj));
    }

    /// <summary>
    /// Grows or shrinks child 2 by 7 per step, one step each 0.005 s wait, which in practice means
    /// about one per frame. When start and target differ by a multiple of 7 it lands exactly, e.g.
    /// 84 to 140 in 8 steps; otherwise it overshoots once, steps back, and stops within 7 of the
    /// target.
    /// </summary>
    public IEnumerator Set_indicator_bluecolor(float new_width, GameObject indicator_object)
    {
        while (indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta.x < new_width)             //active
        {
            yield return new WaitForSeconds(0.005f);
            indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta.x + 7, indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta.y);

            if (indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta.x == new_width)                   //check
            {
                yield break;
            }
        }
        while (indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta.x > new_width)             //active
        {
            yield return new WaitForSeconds(0.005f);
            indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta.x - 7, indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta.y);

            if (indicator_object.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta.x == new_width)                   //check
            {
                yield break;
            }
        }

    }

    /// <summary>
    /// Same stepping for child 1, the bar drawn at the gun's top level.
    /// </summary>
    public IEnumerator Set_indicator_darkbluecolor(float new_width, GameObject indicator_object)
    {
        while (indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta.x < new_width)             //active
        {
            yield return new WaitForSeconds(0.005f);
            indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta.x + 7, indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta.y);

            if (indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta.x == new_width)                   //check
            {
                yield break;
            }
        }
        while (indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta.x > new_width)             //active
        {
            yield return new WaitForSeconds(0.005f);
            indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta.x - 7, indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta.y);

            if (indicator_object.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta.x == new_width)                   //check
            {
                yield break;
            }
        }
    }

    /// <summary>
    /// Same stepping for child 3, the bar drawn at level 0.
    /// </summary>
    public IEnumerator Set_indicator_yellowcolor(float new_width, GameObject indicator_object)
    {
        while (indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta.x < new_width)             //active
        {
            yield return new WaitForSeconds(0.005f);
            indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta = new Vector2(indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta.x + 7, indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta.y);

            if (indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta.x == new_width)                   //check
            {
                yield break;
            }
        }
        while (indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta.x > new_width)             //active
        {
            yield return new WaitForSeconds(0.005f);
            indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta = new Vector2(indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta.x - 7, indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta.y);

            if (indicator_object.transform.GetChild(3).GetComponent<RectTransform>().sizeDelta.x == new_width)                   //check
            {
                yield break;
            }
        }
    }

    /// <summary>
    /// Copies every gun in Gun_model into Gun_Details at the same index: name, level, lock, buy,
    /// index, status and per-level stats. It sets _Current_Gun from the CurrentGun pref, saves with
    /// Play, then stores each row's shown number in prefs under that row's gun name.
    /// </summary>
    public void SetGunDataInfo(int gun_i)
    {
        GunDetail._Current_Gun = PlayerPrefs.GetInt("CurrentGun", 0);
        for (int i = 0; i < Gun_model.Count; i++)
        {
            GunDetail.Gun_Details[i]._Gun_Name = Gun_model[i].name;
            GunDetail.Gun_Details[i]._Upgrade_Level = Gun_model[i].GetComponent<GunStatusInfo>().Upgrade_level;
            GunDetail.Gun_Details[i]._Gun_Lock = Gun_model[i].GetComponent<GunStatusInfo>().gunLock;
            GunDetail.Gun_Details[i]._Gun_Buy = Gun_model[i].GetComponent<GunStatusInfo>().gunBuy;
            GunDetail.Gun_Details[i]._Index_no = i;
            GunDetail.Gun_Details[i]._Gun_Status = Gun_model[i].GetComponent<GunStatusInfo>().gunStatus;
            // The loop bound is the length of Damage_power, so the other four arrays need at least
            // that many entries. The int casts drop fractions, e.g. 12.9 becomes 12; fire rate is
            // copied without a cast.
            for (int j = 0; j < GunDetail.Gun_Details[i].Damage_power.Length; j++)
            {
                GunDetail.Gun_Details[i].Damage_power[j] = (int)Gun_model[i].GetComponent<GunStatusInfo>().Damage_Levels[j];
                GunDetail.Gun_Details[i].Magazine_power[j] = (int)Gun_model[i].GetComponent<GunStatusInfo>().Magazine_Levels[j];
                GunDetail.Gun_Details[i].Fire_rate_power[j] = Gun_model[i].GetComponent<GunStatusInfo>().Fire_rate_Levels[j];
                GunDetail.Gun_Details[i].Reload_power[j] = (int)Gun_model[i].GetComponent<GunStatusInfo>().Reload_Levels[j];
                GunDetail.Gun_Details[i].Bullet_per_mag_power[j] = (int)Gun_model[i].GetComponent<GunStatusInfo>().No_of_Bullet_Levels[j];
            }
        }
        Play();
        // Row number labels are parsed here, so they must hold whole numbers.
        for (int i = 0; i < Weapons_Bottom_panel_content.transform.childCount; i++)                                // store current gun top bar number for equip and unequip
        {
            PlayerPrefs.SetInt(GunDetail.Gun_Details[i]._Gun_Name, int.Parse(Weapons_Bottom_panel_content.transform.GetChild(i).GetChild(2).GetComponent<Text>().text));

        }
    }
    #endregion

    #region Setting_panel
    /// <summary>
    /// Settings buttons. Each flips its key ("0 means on") and applies it at once; the bat sound
    /// follows the sound setting.
    /// </summary>
    public void Sound_On_Off()
    {
        PlayerPrefs.SetInt("Sound", PlayerPrefs.GetInt("Sound", 0) == 0 ? 1 : 0);
        PlayerPrefs.SetInt("BatSound_play_or_not", PlayerPrefs.GetInt("Sound", 0));
        audioSource.mute = PlayerPrefs.GetInt("Sound", 0) == 1;
    }

    public void Music_On_Off()
    {
        // Music key 0 means on, at volume 0.7; off sets volume 0.
        PlayerPrefs.SetInt("Music", PlayerPrefs.GetInt("Music", 0) == 0 ? 1 : 0);
        m_audioSource.volume = PlayerPrefs.GetInt("Music", 0) == 0 ? 0.7f : 0;
    }

    #region Upgrade Ability
    /// <summary>
    /// Writes all six level labels with two digits, e.g. 3 shows "03", then selects the saved
    /// ability tab. A saved mode outside the six names leaves no tab selected.
    /// </summary>
    public void SetPlayerAbilityMode()
    {
        print("bomb - level- when open- - -  >  " + PlayerPrefs.GetInt("IncreaseBomb_Level", 0));
        print("Bullet power - level- when open- - -  >  " + PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0));
        print("IncreasePlayerAbilityMode - - - - -111 - -0000 - -  >> > >" + PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health"));
        SetPlayerAbilityMode_Perent.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreaseHealth_Level", 0).ToString("00");
        SetPlayerAbilityMode_Perent.transform.GetChild(1).GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreasePower_Level", 0).ToString("00");
        SetPlayerAbilityMode_Perent.transform.GetChild(2).GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreasePoint_Level", 0).ToString("00");
        SetPlayerAbilityMode_Perent.transform.GetChild(3).GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreaseBomb_Level", 0).ToString("00");
        SetPlayerAbilityMode_Perent.transform.GetChild(4).GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0).ToString("00");
        SetPlayerAbilityMode_Perent.transform.GetChild(5).GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreaseMagazine_Level", 0).ToString("00");

        if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Health")
        {
            Increase_Health_Player(SetPlayerAbilityMode_Perent.transform.GetChild(0).gameObject);
        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Power")
        {
            Increase_Power_Player(SetPlayerAbilityMode_Perent.transform.GetChild(1).gameObject);

        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Point")
        {
            Increase_Point_Player(SetPlayerAbilityMode_Perent.transform.GetChild(2).gameObject);

        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Bomb")
        {
            Increase_Bombs(SetPlayerAbilityMode_Perent.transform.GetChild(3).gameObject);
        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "BulletTime")
        {
            Increase_BulletTime(SetPlayerAbilityMode_Perent.transform.GetChild(4).gameObject);
        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Magazine")
        {
            Increase_Magazine(SetPlayerAbilityMode_Perent.transform.GetChild(5).gameObject);
        }
    }

    /// <summary>
    /// Selects the Health tab. It saves the mode, clears every tab, marks this one (child 0 shown,
    /// icon scaled to 0.8) and fills heading, level, price and description. The price is
    /// PlayerHealthPrice at the current level, and the button turns grey and disabled at level 10.
    /// </summary>
    public void Increase_Health_Player(GameObject obj)
    {
        PlayerPrefs.SetString("IncreasePlayerAbilityMode", "Health");
        remove_player_ability_position();

        obj.transform.GetChild(0).gameObject.SetActive(true);
        obj.transform.GetChild(1).localScale = new Vector3(0.8f, 0.8f, 0.8f);
        UpgradeAbility_player_heading.GetComponent<Image>().sprite = UpgradeAbility_player_sprite[0];
        obj.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreaseHealth_Level", 0).ToString("00");

        UpgradeAbility_player_heading1.GetComponent<Text>().text = "Health LV." + PlayerPrefs.GetInt("IncreaseHealth_Level", 0);
        UpgradeAbility_player_heading2.text = "LV   " + PlayerPrefs.GetInt("IncreaseHealth_Level", 0);
        PlayerHealthPrice_text.text = PlayerHealthPrice[PlayerPrefs.GetInt("IncreaseHealth_Level", 0)] + "";
        UpgradeAbility_info_heading.text = "Increase Health";
        UpgradeAbility_info_detail.text = "Increase 10% Player Health.";

        if (PlayerPrefs.GetInt("IncreaseHealth_Level", 0) < 10)
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = true;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 50, 255);
        }
        else
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = false;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(140, 140, 40, 255);
        }
    }

    /// <summary>
    /// Same layout for the Power tab, with sprite 1; it shares the PlayerHealthPrice table.
    /// </summary>
    public void Increase_Power_Player(GameObject obj)
    {
        PlayerPrefs.SetString("IncreasePlayerAbilityMode", "Power");
        remove_player_ability_position();

        obj.transform.GetChild(0).gameObject.SetActive(true);
        obj.transform.GetChild(1).localScale = new Vector3(0.8f, 0.8f, 0.8f);
        UpgradeAbility_player_heading.GetComponent<Image>().sprite = UpgradeAbility_player_sprite[1];
        obj.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreasePower_Level", 0).ToString("00");


        UpgradeAbility_player_heading1.GetComponent<Text>().text = "Power LV." + PlayerPrefs.GetInt("IncreasePower_Level", 0);
        UpgradeAbility_player_heading2.text = "LV   " + PlayerPrefs.GetInt("IncreasePower_Level", 0);
        PlayerHealthPrice_text.text = PlayerHealthPrice[PlayerPrefs.GetInt("IncreasePower_Level", 0)] + "";
        UpgradeAbility_info_heading.text = "Increase Bullet Power";
        UpgradeAbility_info_detail.text = "Increase 10% Bullet Power.";

        if (PlayerPrefs.GetInt("IncreasePower_Level", 0) < 10)
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = true;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 50, 255);
        }
        else
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = false;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(140, 140, 40, 255);
        }


    }
    /// <summary>
    /// Same layout for the Point tab, with sprite 2 and the same price table.
    /// </summary>
    public void Increase_Point_Player(GameObject obj)
    {
        PlayerPrefs.SetString("IncreasePlayerAbilityMode", "Point");
        remove_player_ability_position();

        obj.transform.GetChild(0).gameObject.SetActive(true);
        obj.transform.GetChild(1).localScale = new Vector3(0.8f, 0.8f, 0.8f);
        UpgradeAbility_player_heading.GetComponent<Image>().sprite = UpgradeAbility_player_sprite[2];
        obj.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreasePoint_Level", 0).ToString("00");

        UpgradeAbility_player_heading1.GetComponent<Text>().text = "Point LV." + PlayerPrefs.GetInt("IncreasePoint_Level", 0);
        UpgradeAbility_player_heading2.text = "LV   " + PlayerPrefs.GetInt("IncreasePoint_Level", 0);
        PlayerHealthPrice_text.text = PlayerHealthPrice[PlayerPrefs.GetInt("IncreasePoint_Level", 0)] + "";




        UpgradeAbility_info_heading.text = "Increase Zombie Point";
        UpgradeAbility_info_detail.text = "Increase 10% Zombie kill Point.";
        if (PlayerPrefs.GetInt("IncreasePoint_Level", 0) < 10)
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = true;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 50, 255);
        }
        else
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = false;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(140, 140, 40, 255);
        }
    }

    /// <summary>
    /// Unmarks every tab: hides child 0 and brings the icon back to full scale.
    /// </summary>
    void remove_player_ability_position()
    {
        for (int i = 0; i < SetPlayerAbilityMode_Perent.transform.childCount; i++)
        {
            SetPlayerAbilityMode_Perent.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            SetPlayerAbilityMode_Perent.transform.GetChild(i).GetChild(1).localScale = new Vector3(1f, 1f, 1f);
        }
        print("IncreasePlayerAbilityMode - - - - -111 -set - - -  >> > >" + PlayerPrefs.GetString("IncreasePlayerAbilityMode"));
    }

    /// <summary>
    /// Bomb tab, with a fixed price of 1000 coins and the same level-10 ceiling.
    /// </summary>
    public void Increase_Bombs(GameObject obj)
    {
        PlayerPrefs.SetString("IncreasePlayerAbilityMode", "Bomb");
        remove_player_ability_position();

        obj.transform.GetChild(0).gameObject.SetActive(true);
        obj.transform.GetChild(1).localScale = new Vector3(0.8f, 0.8f, 0.8f);
        UpgradeAbility_player_heading.GetComponent<Image>().sprite = UpgradeAbility_player_sprite[3];
        obj.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreaseBomb_Level", 0).ToString("00");

        UpgradeAbility_player_heading1.GetComponent<Text>().text = "Bomb LV." + PlayerPrefs.GetInt("IncreaseBomb_Level", 0);
        UpgradeAbility_player_heading2.text = "LV   " + PlayerPrefs.GetInt("IncreaseBomb_Level", 0);
        PlayerHealthPrice_text.text = 1000 + "";
        UpgradeAbility_info_heading.text = "Increase Bomb";
        UpgradeAbility_info_detail.text = "Purchase one Bomb. \n You can use up to three times in each level.";
        if (PlayerPrefs.GetInt("IncreaseBomb_Level", 0) < 10)
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = true;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 50, 255);
        }
        else
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = false;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(140, 140, 40, 255);
        }
    }

    /// <summary>
    /// Bullet Time tab, with a fixed price of 1000 coins.
    /// </summary>
    public void Increase_BulletTime(GameObject obj)
    {
        PlayerPrefs.SetString("IncreasePlayerAbilityMode", "BulletTime");
        remove_player_ability_position();

        obj.transform.GetChild(0).gameObject.SetActive(true);
        obj.transform.GetChild(1).localScale = new Vector3(0.8f, 0.8f, 0.8f);
        UpgradeAbility_player_heading.GetComponent<Image>().sprite = UpgradeAbility_player_sprite[4];
        obj.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0).ToString("00");

        UpgradeAbility_player_heading1.GetComponent<Text>().text = "Bullet Time LV." + PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0);
        UpgradeAbility_player_heading2.text = "LV   " + PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0);
        PlayerHealthPrice_text.text = 1000 + "";
        UpgradeAbility_info_heading.text = "Increase Bullet Time";
        UpgradeAbility_info_detail.text = "Purchase one Bullet Time. \n You can use up to three times in each level.";
        if (PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0) < 10)
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = true;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 50, 255);
        }
        else
        {
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = false;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(140, 140, 40, 255);
        }
    }

    /// <summary>
    /// Magazine tab, with a fixed price of 1000 coins; at level 10 the description changes to the
    /// fully upgraded text.
    /// </summary>
    public void Increase_Magazine(GameObject obj)
    {
        PlayerPrefs.SetString("IncreasePlayerAbilityMode", "Magazine");
        remove_player_ability_position();

        obj.transform.GetChild(0).gameObject.SetActive(true);
        obj.transform.GetChild(1).localScale = new Vector3(0.8f, 0.8f, 0.8f);
        UpgradeAbility_player_heading.GetComponent<Image>().sprite = UpgradeAbility_player_sprite[5];
        obj.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("IncreaseMagazine_Level", 0).ToString("00");

        UpgradeAbility_player_heading1.GetComponent<Text>().text = "Magazine LV." + PlayerPrefs.GetInt("IncreaseMagazine_Level", 0);
        UpgradeAbility_player_heading2.text = "LV   " + PlayerPrefs.GetInt("IncreaseMagazine_Level", 0);
        PlayerHealthPrice_text.text = 1000 + "";

        UpgradeAbility_info_heading.text = "Increase Magazine";
        if (PlayerPrefs.GetInt("IncreaseMagazine_Level", 0) < 10)
        {
            UpgradeAbility_info_detail.text = "Magazine Capacity 10% increase, it is used automatically.";
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = true;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 50, 255);
        }
        else
        {
            UpgradeAbility_info_detail.text = "Magazine Capacity Fully Upgraded.";
            UpgradeAbility_Upgrade_btn.GetComponent<Button>().interactable = false;
            UpgradeAbility_Upgrade_btn.transform.GetChild(0).GetComponent<Text>().color = new Color32(140, 140, 40, 255);
        }

    }
    /// <summary>
    /// Spends coins on the selected ability. Health, Power and Point cost PlayerHealthPrice at the
    /// level; Bomb, BulletTime and Magazine a flat 1000. Price is checked before the cap, so at
    /// level 10 with too few coins the not-enough dialog shows instead of the limit alert. Each
    /// success adds one level, redraws the tab and labels and reports to CustomCalculation.
    /// </summary>
    public void IncreasePlayerAbility_UpgradeBtnClick()
    {
        print("IncreasePlayerAbilityMode - - - - -111 - - - -  >> > >" + PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health"));
        if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Health")
        {
            if (PlayerPrefs.GetInt("TotalCoins", 0) >= PlayerHealthPrice[PlayerPrefs.GetInt("IncreaseHealth_Level", 0)])
            {
                if (PlayerPrefs.GetInt("IncreaseHealth_Level", 0) < 10)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - PlayerHealthPrice[PlayerPrefs.GetInt("IncreaseHealth_Level", 0)]);
                    PlayerPrefs.SetInt("IncreaseHealth_Level", PlayerPrefs.GetInt("IncreaseHealth_Level", 0) + 1);
                    Increase_Health_Player(SetPlayerAbilityMode_Perent.transform.GetChild(0).gameObject);
                    set_coin_n_daimond_value();
                    CustomCalculation.instance.Cal_Upgrade_Skill3_Times();
                }
                else
                {
                    print("alert msg");
                    Equipped_alert.SetActive(true);
                    Equipped_alert.transform.GetChild(0).GetComponent<Text>().text = "Your Upgrade Limit Over.";
                    StartCoroutine(Destroy_alerts(Equipped_alert));
                }
            }
            else
            {

                // Coin shortfall: remembers the ability panel so Go_For_Store can hide it.
                daimond_or_cash_flag = true;
                IAP_panel_flag = true;
                GameObjectName_UseInIAP(UpgradeAbility_panel);
                enough_dailog_panel.SetActive(true);
                enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(true);
                enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Power")
        {
            if (PlayerPrefs.GetInt("TotalCoins", 0) >= PlayerHealthPrice[PlayerPrefs.GetInt("IncreasePower_Level", 0)])
            {
                if (PlayerPrefs.GetInt("IncreasePower_Level", 0) < 10)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - PlayerHealthPrice[PlayerPrefs.GetInt("IncreasePower_Level", 0)]);
                    PlayerPrefs.SetInt("IncreasePower_Level", PlayerPrefs.GetInt("IncreasePower_Level", 0) + 1);
                    Increase_Power_Player(SetPlayerAbilityMode_Perent.transform.GetChild(1).gameObject);
                    set_coin_n_daimond_value();
                    CustomCalculation.instance.Cal_Upgrade_Skill3_Times();
                }
                else
                {
                    print("alert msg");
                    Equipped_alert.SetActive(true);
                    Equipped_alert.transform.GetChild(0).GetComponent<Text>().text = "Your Upgrade Limit Over.";
                    StartCoroutine(Destroy_alerts(Equipped_alert));
                }
            }
            else
            {
                daimond_or_cash_flag = true;
                IAP_panel_flag = true;
                GameObjectName_UseInIAP(UpgradeAbility_panel);
                enough_dailog_panel.SetActive(true);
                enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(true);
                enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(false);
            }

        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Point")
        {
            if (PlayerPrefs.GetInt("TotalCoins", 0) >= PlayerHealthPrice[PlayerPrefs.GetInt("IncreasePoint_Level", 0)])
            {
                if (PlayerPrefs.GetInt("IncreasePoint_Level", 0) < 10)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - PlayerHealthPrice[PlayerPrefs.GetInt("IncreasePoint_Level", 0)]);
                    PlayerPrefs.SetInt("IncreasePoint_Level", PlayerPrefs.GetInt("IncreasePoint_Level", 0) + 1);
                    print("IncreasePoint_Level=======>>>>>  " + PlayerPrefs.GetInt("IncreasePoint_Level", 0));
                    Increase_Point_Player(SetPlayerAbilityMode_Perent.transform.GetChild(2).gameObject);
                    set_coin_n_daimond_value();
                    CustomCalculation.instance.Cal_Upgrade_Skill3_Times();
                }
                else
                {
                    print("alert msg");
                    Equipped_alert.SetActive(true);
                    Equipped_alert.transform.GetChild(0).GetComponent<Text>().text = "Your Upgrade Limit Over.";
                    StartCoroutine(Destroy_alerts(Equipped_alert));
                }
            }
            else
            {
                daimond_or_cash_flag = true;
                IAP_panel_flag = true;
                GameObjectName_UseInIAP(UpgradeAbility_panel);
                enough_dailog_panel.SetActive(true);
                enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(true);
                enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(false);
            }

        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Bomb")
        {
            if (PlayerPrefs.GetInt("TotalCoins", 0) >= 1000)
            {
                if (PlayerPrefs.GetInt("IncreaseBomb_Level", 0) < 10)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
                    PlayerPrefs.SetInt("IncreaseBomb_Level", PlayerPrefs.GetInt("IncreaseBomb_Level", 0) + 1);
                    Increase_Bombs(SetPlayerAbilityMode_Perent.transform.GetChild(3).gameObject);
                    set_coin_n_daimond_value();
                    CustomCalculation.instance.Cal_Upgrade_Skill3_Times();
                }
                else
                {
                    print("alert msg");
                    Equipped_alert.SetActive(true);
                    Equipped_alert.transform.GetChild(0).GetComponent<Text>().text = "Your Upgrade Limit Over.";
                    StartCoroutine(Destroy_alerts(Equipped_alert));
                }
            }
            else
            {
                daimond_or_cash_flag = true;
                IAP_panel_flag = true;
                GameObjectName_UseInIAP(UpgradeAbility_panel);
                enough_dailog_panel.SetActive(true);
                enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(true);
                enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(false);
            }

        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "BulletTime")
        {
            if (PlayerPrefs.GetInt("TotalCoins", 0) >= 1000)
            {
                if (PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0) < 10)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
                    PlayerPrefs.SetInt("IncreaseBulletTime_Level", PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0) + 1);
                    Increase_BulletTime(SetPlayerAbilityMode_Perent.transform.GetChild(4).gameObject);
                    set_coin_n_daimond_value();
                    CustomCalculation.instance.Cal_Upgrade_Skill3_Times();
                }
                else
                {
                    print("alert msg");
                    Equipped_alert.SetActive(true);
                    Equipped_alert.transform.GetChild(0).GetComponent<Text>().text = "Your Upgrade Limit Over.";
                    StartCoroutine(Destroy_alerts(Equipped_alert));
                }
            }
            else
            {
                daimond_or_cash_flag = true;
                IAP_panel_flag = true;
                GameObjectName_UseInIAP(UpgradeAbility_panel);
                enough_dailog_panel.SetActive(true);
                enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(true);
                enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(false);
            }

        }
        else if (PlayerPrefs.GetString("IncreasePlayerAbilityMode", "Health") == "Magazine")
        {
            // Reads PlayerHealthPrice at the magazine level, so the table needs an entry for each
            // level up to 10 here too.
            print("PlayerPrefs.GetInt(TotalCoins, 0)--->" + PlayerPrefs.GetInt("TotalCoins", 0) + "--->IncreaseMagazine_Level==>" + PlayerHealthPrice[PlayerPrefs.GetInt("IncreaseMagazine_Level", 0)]);
            if (PlayerPrefs.GetInt("TotalCoins", 0) >= 1000)
            {
                if (PlayerPrefs.GetInt("IncreaseMagazine_Level", 0) < 10)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
                    PlayerPrefs.SetInt("IncreaseMagazine_Level", PlayerPrefs.GetInt("IncreaseMagazine_Level", 0) + 1);
                    Increase_Magazine(SetPlayerAbilityMode_Perent.transform.GetChild(5).gameObject);
                    set_coin_n_daimond_value();
                    CustomCalculation.instance.Cal_Upgrade_Skill3_Times();
                }
                else
                {
                    print("alert msg");
                    Equipped_alert.SetActive(true);
                    Equipped_alert.transform.GetChild(0).GetComponent<Text>().text = "Your Upgrade Limit Over.";
                    StartCoroutine(Destroy_alerts(Equipped_alert));
                }

            }
            else
            {
                daimond_or_cash_flag = true;
                IAP_panel_flag = true;
                GameObjectName_UseInIAP(UpgradeAbility_panel);
                enough_dailog_panel.SetActive(true);
                enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(true);
                enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }
    #endregion

    #region quit
    /// <summary>
    /// Plays the click sound, then quits.
    /// </summary>
    public void QuitGAme()
    {
        BtnClickSound();
        Application.Quit();
    }
    #endregion
    #endregion

    void OnApplicationPause(bool pause)
    {
    }
    #endregion
    #endregion

    /// <summary>
    /// Records which panel Go_For_Store must hide when the purchase panel opens.
    /// </summary>
    public void GameObjectName_UseInIAP(GameObject obj)
    {
        game_obj_use_in_IAP = obj;
    }

    #region Exit_panel_functions
    /// <summary>
    /// Chosen face index, its anchored position, and its object, shared by Rate_emoj and its
    /// coroutines.
    /// </summary>
    int emoj_index;
    Vector2 emoj_po;
    GameObject emoj;
    public GameObject Exit_Panel;
    public GameObject Thnku;
    public GameObject Main_emoji;
    public List<Sprite> emoji_list;


    /// <summary>
    /// Handles a face tap on the exit panel. Children 2 to 6 are the faces and emoji_list[index -
    /// 2] is the large sprite, so index must be 2 to 6. The first tap places the large face at
    /// once; later taps slide it over. Faces 5 and 6 open the store listing once the face arrives,
    /// and faces 2 to 4 replay the thank-you object.
    /// </summary>
    public void Rate_emoj(int index)
    {
        BtnClickSound();
        // Started by name below, so stopping by name ends the earlier runs before new ones begin.
        StopCoroutine("Rate_emoj_1");
        StopCoroutine("emoji_text_anim");
        emoj_index = index;
        emoj = Exit_Panel.transform.GetChild(0).GetChild(emoj_index).gameObject;
        emoj_po = emoj.GetComponent<RectTransform>().anchoredPosition;

        if (index == 2 || index == 3 || index == 4)
        {
            // Turning it off then on restarts its enable logic even when it is already shown.
            Thnku.SetActive(false);
            Thnku.SetActive(true);
        }

        if (Main_emoji.activeSelf == false)
        {
            Main_emoji.SetActive(true);
            Main_emoji.GetComponent<Image>().sprite = emoji_list[emoj_index - 2];
            Main_emoji.GetComponent<RectTransform>().anchoredPosition = emoj_po;
            if (emoj_index == 5 || emoj_index == 6)
            {
                Rate_App_1();
            }
        }
        else
        {
            Main_emoji.GetComponent<Image>().sprite = emoji_list[emoj_index - 2];
            StartCoroutine("Rate_emoj_1");
        }

        // Resets the labels of faces 2 to 6 to grey, size 13, at y -32; the chosen label then
        // turns white, size 14, and moves down.
        for (int i = 2; i < 7; i++)
        {
            Exit_Panel.transform.GetChild(0).GetChild(i).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -32);
            Exit_Panel.transform.GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color = new Color32(178, 178, 178, 255);
            Exit_Panel.transform.GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().fontSize = 13;
        }
        StartCoroutine("emoji_text_anim");
        emoj.transform.GetChild(0).GetComponent<Text>().fontSize = 14;
        emoj.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
    }

    /// <summary>
    /// Moves the large face 30 units toward the chosen face every 0.01 s. The loop tests only x,
    /// then snaps the full position, so a y difference is fixed in one jump.
    /// </summary>
    IEnumerator Rate_emoj_1()
    {
        while (Main_emoji.GetComponent<RectTransform>().anchoredPosition.x != emoj_po.x)
        {
            yield return new WaitForSeconds(0.01f);
            Main_emoji.GetComponent<RectTransform>().anchoredPosition = Vector2.MoveTowards(Main_emoji.GetComponent<RectTransform>().anchoredPosition, emoj_po, 30f);
        }
        Main_emoji.GetComponent<RectTransform>().anchoredPosition = emoj_po;
        if (emoj_index == 5 || emoj_index == 6)
        {
            Rate_App_1();
        }
    }

    /// <summary>
    /// Hides the large face so that the next tap places it again.
    /// </summary>
    public void reset_Emojy()
    {
        Main_emoji.SetActive(false);
    }

    /// <summary>
    /// Opens the store listing built from this app's own identifier.
    /// </summary>
    void Rate_App_1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    /// <summary>
    /// Moves the chosen label down 2 per step until it reaches -40 or lower; from -32 that takes 4
    /// steps.
    /// </summary>
    IEnumerator emoji_text_anim()
    {
        while (emoj.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y > -40)
        {
            yield return new WaitForSeconds(0.01f);
            emoj.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, emoj.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y - 2f);
        }
    }

    public void exitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Opens the developer's store page.
    /// </summary>
    public void more_games()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Placeholder+Developer");
    }
    #endregion
    /// <summary>
    /// Sets the ad reward callback before showing the ad. rewardEvent holds one action, so the last
    /// button pressed decides the reward: here +10 diamonds, the extra-bonus keys cleared and the
    /// buttons swapped back. Without a loaded video it runs the connection check instead.
    /// </summary>
    public void ClickOnGetDoubleDaimond()
    {
        GoogleMobileAdsDemoScript.instance.rewardEvent = () =>
        {
            PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond") + 10);
            PlayerPrefs.SetInt("ExtraBonus", 0);
            PlayerPrefs.SetInt("Extrabouns_btn_show", 0);
            extrabonus_btn.SetActive(false);
            bonus_btn.SetActive(true);
            print("you get double coin/...");
            StartCoroutine("UpdateExtraDaimondValue");
        };
        
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            RewardedVideoAdsPanel.SetActive(false);
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
        }
        else
        {
            StartCoroutine(checkInternetConnection());
        }
    }

    /// <summary>
    /// Counts the labels up to the stored total after a 0.5 s wait, 0.25 s per step; e.g. a stored
    /// 60 shows 51 through 60. The stored value is already final.
    /// </summary>
    IEnumerator UpdateExtraDaimondValue()
    {
        yield return new WaitForSeconds(.5f);
        int ans = PlayerPrefs.GetInt("TotalDaimond", 0) - 10;
        for (int i = 0; i < 10; i++)
        {
            ans++;
            print("daimond_temp--->>" + ans);
            total_daimond.text = ans.ToString();
            total_daimond0.text = ans.ToString();
            total_daimond1.text = ans.ToString();
            total_daimond2.text = ans.ToString();
            yield return new WaitForSeconds(.25f);
        }
    }

    /// <summary>
    /// Single reward: +5 diamonds with a five-step count-up, otherwise the same flow as
    /// ClickOnGetDoubleDaimond.
    /// </summary>
    public void ClickOnGetDaimond()
    {
        GoogleMobileAdsDemoScript.instance.rewardEvent = () =>
        {
            PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond") + 5);
            print("you single double coin/...");
            StartCoroutine("UpdateDaimondValue");
        };
        StopCoroutine(WaitForVideo());
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            RewardedVideoAdsPanel.SetActive(false);
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
        }
        else
        {
            StartCoroutine(checkInternetConnection());
        }
    }

    /// <summary>
    /// Same count-up over 5 steps, e.g. a stored 25 shows 21 through 25.
    /// </summary>
    IEnumerator UpdateDaimondValue()
    {
        yield return new WaitForSeconds(.5f);
        int ans = PlayerPrefs.GetInt("TotalDaimond", 0) - 5;
        for (int i = 0; i < 5; i++)
        {
            ans++;
            print("daimond_temp--->>" + ans);
            total_daimond.text = ans.ToString();
            total_daimond0.text = ans.ToString();
            total_daimond1.text = ans.ToString();
            total_daimond2.text = ans.ToString();
            yield return new WaitForSeconds(.25f);
        }
    }

    /// <summary>
    /// Rewarded-ad panel parts. The watch button is hidden by scaling it to zero, not by
    /// deactivating it.
    /// </summary>
    public GameObject RewardedVideoAdsPanel, RewardedVideoAdsPanel_close;
    public Text RewardeVideoAvailableText;
    public Button WatchRewardedAdsBtn;
    public Text RewardedVideoAdsPanel_TOP_text;
    /// <summary>
    /// Opens the ads panel in a waiting state and requests a public web page to test the
    /// connection. On error it shows the retry text and the close button; on success it shows the
    /// watch button if an ad is ready, otherwise it starts WaitForVideo.
    /// </summary>
    IEnumerator checkInternetConnection()
    {
        print("checkInternetConnection============>");
        RewardedVideoAdsPanel.SetActive(true);
        RewardeVideoAvailableText.text = "No video ads available right now!\n";
        RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait.";
        WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        WWW www = new WWW("https://www.google.com");
        yield return www;
        if (www.error != null)
        {
            RewardedVideoAdsPanel_TOP_text.text = "FREE DIAMONDS";
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
            RewardeVideoAvailableText.text = "Check your internet connection and try again.\n";
            WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
            RewardedVideoAdsPanel_close.SetActive(true);
        }
        else
        {
            RewardedVideoAdsPanel_close.SetActive(false);
            RewardedVideoAdsPanel_TOP_text.text = "FREE DIAMONDS";
            if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag == true)
            {
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
                RewardeVideoAvailableText.text = "Watch full video to get 5 Diamonds.\n";
                WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            }
            else
            {
                RewardeVideoAvailableText.text = "No video ads available right now!\n";
                WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                StartCoroutine(WaitForVideo());
            }
        }
    }

    /// <summary>
    /// Polls until the ads script reports a video ready, asking it to load one on each pass and
    /// animating the dots over three 0.5 s real-time waits; real-time waits keep running when
    /// timeScale is 0. It then shows the watch button and ends.
    /// </summary>
    IEnumerator WaitForVideo()
    {
        print("WaitForVideo============>");
        while (true)
        {
            if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag == true)
            {
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
                RewardeVideoAvailableText.text = "Watch full video to get 5 Diamonds.\n";
                WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                break;
            }
            else if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag == false)
            {
                GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait.";
                yield return new WaitForSecondsRealtime(.5f);
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait..";
                yield return new WaitForSecondsRealtime(.5f);
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait...";
                yield return new WaitForSecondsRealtime(.5f);
            }
        }
    }
    /// <summary>
    /// Hides the panel, and waitforLoadVideo shows the ad 0.3 s later.
    /// </summary>
    public void WatchRewardedAds()
    {
        print("WatchRewardedAds============>");
        RewardedVideoAdsPanel.SetActive(false);
        StartCoroutine(waitforLoadVideo());
    }

    IEnumerator waitforLoadVideo()
    {
        print("waitforLoadVideo============>");
        yield return new WaitForSeconds(0.3f);
        GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
    }
}
