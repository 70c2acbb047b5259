/*
 * Runs the in-level HUD and session flow for a first-person zombie shooter. Start reads saved
 * PlayerPrefs keys (game mode, area, tutorial status, music, consumable levels) and uses them to
 * set up panels, audio and counters; Update then drives the side-threat indicators, the skybox
 * flash and the Escape key. The button handlers pass taps on to WeaponBase, WeaponManager, Player
 * and EnemySpawner, and they ignore input while the intro2 panel is visible. Bombs and bullet time
 * are counted both in fields and in saved keys, and each use lowers both. Rewarded-video features
 * first store a reward delegate on GoogleMobileAdsDemoScript and then either show the ad or open a
 * waiting panel that polls until one loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// A single scene-level component. Awake publishes it through the static instance, and the reward
/// delegates below use that property to reach it.
/// </summary>
public class InputManager : MonoBehaviour
{
    /// <summary>
    /// When autoSwitch is on, Start forces this to InputType.Mobile. Otherwise it keeps its
    /// Inspector value.
    /// </summary>
    public InputType controllType;

    /// <summary>
    /// Start replaces this with ScriptableObj.Instance, so any reference set in the Inspector is
    /// overwritten.
    /// </summary>
    public ScriptableObj GunDetail;
    public GameObject Next_Lap_Gameobj;
    public GameObject Next_Lap_posi;
    GameObject Next_Lap_temp;

    public bool autoSwitch;

    public GameObject bomb_image, bullet_timr_image;
    public GameObject Bomb;
    public GameObject Bomb_FireEffect;
    public GameObject attack_image;

    /// <summary>
    /// Start hides the lap indicator in BOSS and SERVIVAL_LEVEL modes. SetLapIndicator expects its
    /// first child to hold one image per lap.
    /// </summary>
    [SerializeField]
    public GameObject lap;
    public GameObject PlayerHealthIndicator;
    public GameObject Slow_Gun_kill_effect;
    public GameObject enemySpawner;
    [HideInInspector]
    public GameObject Bomb1;
    [SerializeField]
    public GameObject[] BAT_Control_hide;

    /// <summary>
    /// Start sets the three counters to zero. kill_count is the multiplier for each_zombie_point in
    /// RankCounter.
    /// </summary>
    public int HeadShot_count;
    public int kill_count;
    public int Consecutive_HeadShot_count;

    /// <summary>
    /// Zombie_Copunt_Text shows "killed / total" through SetZombieText. The other two texts show
    /// the bomb and bullet-time stock, and each one swaps places with its watch-video button when
    /// the stock is zero.
    /// </summary>
    [SerializeField]
    public Text Zombie_Copunt_Text, bomb_count_text, Bullet_power_text;

    public GameObject bomb_count_watchvideo , Bullet_power_watchvideo;
    /// <summary>
    /// Bomb stock for the level. setBombANDBulletTime loads it from "IncreaseBomb_Level" and caps
    /// it at 3, and Bomb_throw lowers the field and the key together. Example: a key of 5 loads as
    /// 3; one throw leaves the key at 4 and the count at 2.
    /// </summary>
    public int bomb_count; 
    /// <summary>
    /// Bullet-time stock, loaded and capped at 3 the same way from "IncreaseBulletTime_Level".
    /// ZombieAnimSlowNKill lowers it together with that key.
    /// </summary>
    public int Bullet_power_count;

    public GameObject GunSwitch_Images;
    public GameObject Count_HeadShot_image;

    public GameObject  DailogsPanels;
    public GameObject Level_Complete_Panel, Congress_panel, IAP_panel, WatchVideo_at_GameComplete;
    public GameObject Game_over;
    public GameObject Bonus_complete_Panel;
    public GameObject Tap_to_continue_panel;

    /// <summary>
    /// These are static, so their values survive a scene reload, and Start clears both. The fire
    /// button sets fire_ButtonClick while it is held down.
    /// </summary>
    public static bool fire_ButtonClick = false;
    public static bool fire_flag_during_walk = false;

    public GameObject Pause_panel;
    public GameObject Setting_panel;

    public GameObject loading_panel;
    public GameObject fire_flame_gun_time_text;

    bool holding;
    public Material[] wall_color_black;
    public GameObject fire_flame_partical_in_zombie;
    [HideInInspector]
    public bool Bomb_Kill_handler_triger_flag;
    [HideInInspector]
    public bool bomb_flag;
    public GameObject Bomb_Zombie_kill_Area;

    /// <summary>
    /// The bat counters are static too and are reset in Start for the same reason.
    /// </summary>
    public static int Bat_Bird_Score_Point = 0;

    public static int No_of_Bat_bird = 100;

    public static int No_of_Bat_Count = 0;

    public static List<GameObject> Player_dead_remain_Zombie = new List<GameObject>();

    #region RankShower

    [SerializeField]
    public Image Rank_image, inner_rank_image;
    [SerializeField]
    public Sprite[] Rank_Sprite;
    
    /// <summary>
    /// Starts at 10 and is recomputed from the player's remaining health on every RankCounter call.
    /// </summary>
    [HideInInspector]
    public float each_zombie_point = 10;

    [HideInInspector]
    public float which_rank_select = 0;

    [HideInInspector]
    public float Total_no_of_Zombie = 0;

    /// <summary>
    /// RankCounter divides by this total, so the total must be above zero before that method runs
    /// for the rank values to be finite.
    /// </summary>
    [HideInInspector]
    public float total_value_of_Rank = 0;

    [HideInInspector]
    public string Rank_str;

    public GameObject zombie_kill_point_text;
    public GameObject Crosshair;

    [HideInInspector]
    public List<int> Temp_LapWise_TotalZombies;
    [HideInInspector]
    public List<int> Temp_TypeOfZombie_in_thisLevel;
  
    #endregion

    /// <summary>
    /// Two fixed tables of eleven values each: 0 to 50 in steps of 5, and 4 to 44 in steps of 4.
    /// Valid indices are 0 to 10.
    /// </summary>
    [HideInInspector]
    public static int[] per_of_zombiekill_value = { 0, 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };
    [HideInInspector]
    public static int[] Magazin_points_upgrade_values = {4, 8, 12, 16,  20, 24, 28, 32, 36, 40, 44 };

    /// <summary>
    /// The continue-game reward sets this to true. SetTimeScle1 and Start clear it.
    /// </summary>
    public bool continus_game_after_kill_player_flag;
    public string continus_game_after_kill_player_Gun_name;

    /// <summary>
    /// The counts and flags are static. Update reads only the two bools. continus_game zeroes the
    /// counts but leaves the bools alone.
    /// </summary>
    public static int Rightside_zombie_count = 0, Leftside_zombie_count = 0;
    public static bool Rightside_zombie_count_bool = false, Leftside_zombie_count_bool = false;

    #region sound

    public AudioSource audioSource;
    public AudioSource Sound_AudioSource;
    public AudioSource bg_sound;
    public AudioClip[] audios;

    #endregion
    /// <summary>
    /// Start sets the aim counter and its completion flag back to zero and false.
    /// </summary>
    [HideInInspector]

    public float Aim_area_count;
    [HideInInspector]
    public bool Aim_area_count_complete_flag;
    [HideInInspector]
    public bool boss_kill_flag_for_blast;

    /// <summary>
    /// Index of the tutorial step, running from 0 to 4. Click_on_Cricle_btn moves it forward, and
    /// TuotoCallForBulletTime uses it to pick which hint to show and which button to enable.
    /// </summary>
    private int Tuto_currnt_btn_posi;
    /// <summary>
    /// At least five entries are needed, because the tutorial indexes 0 to 4. On a first play Start
    /// disables each entry's parent Button, and TuotoCallForBulletTime enables one per step.
    /// </summary>
    [SerializeField]
    public GameObject[] Tutorial_points;
    public Image Tuto_riund_image;

    public GameObject intro1, intro2, archiv_msg_show;

    public Text aim_complet_txt;

    /// <summary>
    /// The continue reward copies this from "Current_Gun". Start sets that key to 0.
    /// </summary>
    [HideInInspector]
    public int current_weapon_posi;

    /// <summary>
    /// Set just before loading_panel is shown: ClickOnNextBtn sets 1, and ResetScene,
    /// ClickOnMenuBtn and ClickOnCountionusBtn set 0.
    /// </summary>
    [HideInInspector]
    public int scene_flag = 0;

    public bool PlayercanRotate;

    public GameObject LeftSideZombie_indi_image;
    public GameObject RightSideZombie_indi_image;
    /// <summary>
    /// While this is true, ClickOnPauseBtn does nothing. That includes the pause requested by the
    /// Escape key in Update.
    /// </summary>
    [HideInInspector]
    public bool preventPausePAnel = false;
    public GameObject Pause_btn;

    /// <summary>
    /// Gate for bullet time. ZombieAnimSlowNKill clears it when bullet time starts, and
    /// ZombieAnim_Slow_N_Kill sets it again after the ten seconds.
    /// </summary>
    public static bool ZombieAnim_Slow_N_Kill_bool = true;
    /// <summary>
    /// Start zeroes it. The continue reward copies FundSystem.instance.fund into it before the
    /// player object is destroyed.
    /// </summary>
    public static int fund = 0;

    /// <summary>
    /// In STAGE_LEVEL mode Start sets just the flag that matches "Area_No"; nothing here clears it.
    /// Update requires the matching flag before it writes the diamond-area key or flashes the
    /// skybox.
    /// </summary>
    [HideInInspector]
    public bool Area_no_0_start_bool;
    [HideInInspector]
    public bool Area_no_1_start_bool;
    [HideInInspector]
    public bool Area_no_2_start_bool;
    public int GamePlay_Howmany_time = 0;
    public bool Have_OnlyOneGun;

    private GameObject[] zombies_temps;

    public Text RewardeVideoAvailableText;
    public GameObject RewardedVideoAdsPanel;
    public GameObject RewardedVideoAdsPanel_close;
    public Button WatchRewardedAdsBtn;
    public Text RewardedVideoAdsPanel_TOP_text;

    /// <summary>
    /// Title and body text shown by checkInternetConnection and WaitForVideo. Each reward method
    /// sets its own pair before starting the check, so the panel shows whichever pair was written
    /// last.
    /// </summary>
    public string videoTitle = "FREE DIAMONDS";
    public string videoSubject = "Watch full video to get 5 Diamonds.\n";

    public static InputManager instance { get; set; }
    /// <summary>
    /// Awake runs before Start on objects that are active when the scene loads, so other components
    /// can use instance from their own Start.
    /// </summary>
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Have_OnlyOneGun = false;
        fund = 0;
        GamePlay_Howmany_time = 0;
        preventPausePAnel = false;
        Pause_btn.GetComponent<Button>().interactable = true;
        // Both indicators get a red colour with alpha 0, so they begin invisible.
        RightSideZombie_indi_image.GetComponent<Image>().color = new Color32(255, 1, 13, 0);
        LeftSideZombie_indi_image.GetComponent<Image>().color = new Color32(255, 1, 13, 0);
        scene_flag = 0;

        Leftside_zombie_count_bool = false;
        Rightside_zombie_count_bool = false;

        GunDetail = ScriptableObj.Instance;

        // "GameModeName" defaults to "STAGE_LEVEL". The modes this code compares against are
        // BONUS_LEVEL, BOSS, SERVIVAL_LEVEL and STAGE_LEVEL.
        if ( PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BONUS_LEVEL")
        {
            for (int i = 0; i < BAT_Control_hide.Length; i++)
            {
                BAT_Control_hide[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < BAT_Control_hide.Length; i++)
            {
                BAT_Control_hide[i].SetActive(true);
            }
            
            if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BOSS")
            {
                lap.SetActive(false);
                Zombie_Copunt_Text.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "SERVIVAL_LEVEL")
            {
                lap.SetActive(false);
                // In survival mode the lap indicator is hidden but the zombie counter stays, moved
                // to the anchored position (34, -270).
                Zombie_Copunt_Text.GetComponent<RectTransform>().anchoredPosition = new Vector3(34, -270, 0);
            }

        }

        Aim_area_count = 0;
        Aim_area_count_complete_flag = false;

        // Example: 1920x1080 gives 1.78, which is above 1.55, so the loading canvas scales to
        // width (0). A ratio of 1024x768, or 1.33, blends towards height with 0.65.
        float ratio = (float)Screen.width / (float)Screen.height;
        print("ratio = = === >>>> " +ratio);
        if (ratio > 1.55f)
        {
            loading_panel.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
        }
        else
        {
            loading_panel.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.65f;
        }
        

        // On a first play every tutorial button starts disabled and intro1 is shown. The
        // bomb-tutorial key is cleared so that the tutorial can run again.
        if (PlayerPrefs.GetInt("TuTorial_Status", 0) == 0)
        {
            for (int i = 0; i < Tutorial_points.Length; i++)
            {
                Tutorial_points[i].transform.parent.GetComponent<Button>().interactable = false;
            }

            intro1.SetActive(true);
            PlayerPrefs.SetInt("TuTorial_Status_for_bomb", 0);
        }


        
        // In "Music", 0 means on. Only the two music sources are set here; sound effects are
        // applied when the game resumes from pause.
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            audioSource.volume = 0.9f;
            bg_sound.volume = 0.9f;
        }
        else
        {
            audioSource.volume = 0;
            bg_sound.volume = 0;
        }

        Consecutive_HeadShot_count = 0;
        HeadShot_count = 0;
        kill_count = 0;

        No_of_Bat_bird = 100;
        No_of_Bat_Count = 0;
        Bat_Bird_Score_Point = 0;

        continus_game_after_kill_player_flag = false;
        fire_flag_during_walk = false;
        fire_ButtonClick = false;
        // A bullet time cut short by leaving the level never set this back.
        ZombieAnim_Slow_N_Kill_bool = true;
        // Every level starts on gun slot 0. The continue reward later reads this key back into
        // current_weapon_posi.
        PlayerPrefs.SetInt("Current_Gun", 0);
      

        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL")
        {

            if (PlayerPrefs.GetInt("Area_No", 0) == 1)
            {
                Area_no_1_start_bool = true;
            }
            else if (PlayerPrefs.GetInt("Area_No", 0) == 2)
            {
               Area_no_2_start_bool = true;
            }
            else if (PlayerPrefs.GetInt("Area_No", 0) == 0)
            {
                Area_no_0_start_bool = true;
            }

        }

        // FindGameObjectWithTag returns a single object, so this destroys at most one leftover
        // slow-motion effect.
        if (GameObject.FindGameObjectWithTag("Slow_Gun_Kill_effect") != null)
        {
            GameObject.DestroyObject(GameObject.FindGameObjectWithTag("Slow_Gun_Kill_effect"));
        }


        // These are Material assets, so a colour change made to them outlasts the scene. Start
        // sets them back to the normal grey (106), which is the same value the end of bullet time
        // restores.
        for (int i = 0; i < wall_color_black.Length; i++)
        {
            wall_color_black[i].color = new Color32(106, 106, 106, 255);
        }

        setBombANDBulletTime();

        

        // For areas 1 and 2, only STAGE_LEVEL mode dims the skybox to exposure 0.1. Only area 1
        // also starts bg_sound and the looping clip. Any other area value starts bg_sound alone.
        if (PlayerPrefs.GetInt("Area_No", 0) == 1 || PlayerPrefs.GetInt("Area_No", 0) == 2)
        {
            print("stagename - - - - >" + PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL"));
            if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL")
            {
                RenderSettings.skybox.SetFloat("_Exposure", 0.1f);


                if(PlayerPrefs.GetInt("Area_No", 0) == 1)
                {
                    StartCoroutine(setBgSound());
                    StartCoroutine(setBgSound1());
                }
            }
        }
        else
        {
            StartCoroutine(setBgSound());
        }

        if (autoSwitch)
        {
            controllType = InputType.Mobile;
        }
        
        // Start reads mission index 9, so it depends on CustomCalculation.instance being set with
        // at least ten missions.
        print("status - -- <<>>> " + CustomCalculation.instance.Custom_Mission_Archiev.My_Missions[9].Mission_com_show_status.ToString());
    }

    /// <summary>
    /// Advances the tutorial by one step. Step 0 fires the weapon directly; steps 1 to 4 invoke the
    /// onClick of that step's tutorial button. Steps 0 to 3 hide the hint ring, move the index on
    /// and start the next hint. That hint ends with timeScale 0, which is why this method starts by
    /// restoring it to 1. Step 4 does not move the index, so later taps repeat step 4.
    /// </summary>
    public void Click_on_Cricle_btn()
    {
        Time.timeScale = 1;
        if (Tuto_currnt_btn_posi == 0)
        {       
            WeaponBase.instance.Fire();
            Tuto_riund_image.gameObject.SetActive(false);
            // StopCoroutine by name only stops coroutines that were started by name, and that is
            // how MovieCircle_On_Position is always started.
            StopCoroutine("MovieCircle_On_Position");
            Tuto_currnt_btn_posi++;
            // Moves the hidden ring to a fixed local position, so the next glide starts from the
            // same place.
            Tuto_riund_image.transform.localPosition = new Vector3(460, 600, 0);
            StartCoroutine("TuotoCallForBulletTime");
        }
        else if (Tuto_currnt_btn_posi == 1)
        {
            Tutorial_points[Tuto_currnt_btn_posi].GetComponent<Button>().onClick.Invoke();
            Tuto_riund_image.gameObject.SetActive(false);
            StopCoroutine("MovieCircle_On_Position");
            Tuto_currnt_btn_posi++;
            Tuto_riund_image.transform.localPosition = new Vector3(460, 600, 0);
            StartCoroutine("TuotoCallForBulletTime");
        }
        else if (Tuto_currnt_btn_posi == 2)
        {
            Tutorial_points[Tuto_currnt_btn_posi].GetComponent<Button>().onClick.Invoke();
            Tuto_riund_image.gameObject.SetActive(false);
            StopCoroutine("MovieCircle_On_Position");
            Tuto_currnt_btn_posi++;
            Tuto_riund_image.transform.localPosition = new Vector3(460, 600, 0);
            StartCoroutine("TuotoCallForBulletTime");
        }
        else if (Tuto_currnt_btn_posi == 3)
        {
            Tutorial_points[Tuto_currnt_btn_posi].GetComponent<Button>().onClick.Invoke();
            Tuto_riund_image.gameObject.SetActive(false);
            StopCoroutine("MovieCircle_On_Position");
            Tuto_currnt_btn_posi++;
            Tuto_riund_image.transform.localPosition = new Vector3(460, 600, 0);
            StartCoroutine("TuotoCallForBulletTime");
        }
        else if (Tuto_currnt_btn_posi == 4)
        {
            Tutorial_points[Tuto_currnt_btn_posi].GetComponent<Button>().onClick.Invoke();
            Time.timeScale = 1;
            Tuto_riund_image.gameObject.SetActive(false);
            Tuto_riund_image.transform.localPosition = new Vector3(460, 600, 0);
        }
    }

    /// <summary>
    /// Shows the hint for the current step. Only one block can match, because the index does not
    /// change inside this method. Steps 1 to 4 wait 3 seconds and step 0 waits 0.5 seconds. The
    /// waits use real time because timeScale may already be 0. Each hint gets its text and its
    /// enabled button, and then the game freezes at timeScale 0 until Click_on_Cricle_btn runs.
    /// </summary>
    IEnumerator TuotoCallForBulletTime()
    {
        if (Tuto_currnt_btn_posi == 0)
        {
            Tuto_riund_image.gameObject.SetActive(true);
            StartCoroutine("MovieCircle_On_Position", Tutorial_points[Tuto_currnt_btn_posi].transform);
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(false);
            yield return new WaitForSecondsRealtime(.5f);
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(true);
            Tuto_riund_image.transform.GetChild(1).GetComponent<Text>().text = "Tap fire to Shoot.";
            Tutorial_points[0].transform.parent.GetComponent<Button>().interactable = true;
        }
        if (Tuto_currnt_btn_posi == 3)
        {
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(false);
            yield return new WaitForSecondsRealtime(3f);
            Tuto_riund_image.gameObject.SetActive(true);
            StartCoroutine("MovieCircle_On_Position", Tutorial_points[Tuto_currnt_btn_posi].transform);
            yield return new WaitForSecondsRealtime(.5f);
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(true);
            Tuto_riund_image.transform.GetChild(1).GetComponent<Text>().text = "Tap to fire Bomb.";
            Tutorial_points[3].transform.parent.GetComponent<Button>().interactable = true;
        }
        if (Tuto_currnt_btn_posi == 4)
        {
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(false);
            yield return new WaitForSecondsRealtime(3f);
            Tuto_riund_image.gameObject.SetActive(true);
            StartCoroutine("MovieCircle_On_Position", Tutorial_points[Tuto_currnt_btn_posi].transform);
            yield return new WaitForSecondsRealtime(.5f);
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(true);
            Tuto_riund_image.transform.GetChild(1).GetComponent<Text>().text = "Tap to increase Bullet Power.";
            Tutorial_points[4].transform.parent.GetComponent<Button>().interactable = true;
        }
        if (Tuto_currnt_btn_posi == 1)
        {
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(false);
            yield return new WaitForSecondsRealtime(3f);
            Tuto_riund_image.gameObject.SetActive(true);
            StartCoroutine("MovieCircle_On_Position", Tutorial_points[Tuto_currnt_btn_posi].transform);
            yield return new WaitForSecondsRealtime(.5f);
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(true);
            Tuto_riund_image.transform.GetChild(1).GetComponent<Text>().text = "Tap to reload current weapon.";
            Tutorial_points[1].transform.parent.GetComponent<Button>().interactable = true;
        }
        if (Tuto_currnt_btn_posi == 2)
        {
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(false);
            yield return new WaitForSecondsRealtime(3);
            Tuto_riund_image.gameObject.SetActive(true);
            StartCoroutine("MovieCircle_On_Position", Tutorial_points[Tuto_currnt_btn_posi].transform);
            yield return new WaitForSecondsRealtime(.5f);
            Tuto_riund_image.transform.GetChild(1).gameObject.SetActive(true);
            Tuto_riund_image.transform.GetChild(1).GetComponent<Text>().text = "Tap to change weapons.";
            Tutorial_points[2].transform.parent.GetComponent<Button>().interactable = true;
        }

        Time.timeScale = 0;
    }

  

    /// <summary>
    /// Each frame the ring moves 30% of the remaining distance to the target. Example: 100 units
    /// becomes 70, then 49, and so on. Unity's Vector3 != compares approximately, so the loop ends
    /// once the two positions are nearly equal. WaitForSecondsRealtime(0) lets this work while
    /// timeScale is 0.
    /// </summary>
    public IEnumerator MovieCircle_On_Position(Transform target_posi)
    {
        yield return null;
        while (Tuto_riund_image.transform.position != target_posi.transform.position)
        {
            print("move thay che ---- >>>" + Tuto_riund_image.transform.position + " ------ >>>>" + target_posi.transform.position);
            yield return new WaitForSecondsRealtime(0);
            Tuto_riund_image.transform.position = Vector3.Lerp(Tuto_riund_image.transform.position, target_posi.transform.position, .3f);

        }

    }

    /// <summary>
    /// In "Sound", 0 means on. Plays audios[2], so the audios array needs at least three clips.
    /// </summary>
    public void PlayBtn_ClickSOund()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            Sound_AudioSource.PlayOneShot(audios[2]);
        }
    }

    /// <summary>
    /// Converts the saved consumable levels into in-level counts, each capped at 3. Example: a
    /// level of 0 shows the watch-video button instead of a number, 2 gives 2, and 7 gives 3. Start
    /// and the continue reward call it.
    /// </summary>
    public void setBombANDBulletTime()
    {
        print("bomb - level- - - -  >  " + PlayerPrefs.GetInt("IncreaseBomb_Level", 0));
        print("Bullet power - level- - - -  >  " + PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0));

        if (PlayerPrefs.GetInt("IncreaseBomb_Level", 0) > 0)
        {
            bomb_count_watchvideo.SetActive(false);
            bomb_count_text.gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("IncreaseBomb_Level", 0) >= 3)
            {
                bomb_count_text.text = 3.ToString();
                bomb_count = 3;
            }
            else
            {
                bomb_count = PlayerPrefs.GetInt("IncreaseBomb_Level", 0);
                bomb_count_text.text = bomb_count.ToString();
            }
        }
        else
        {
            bomb_count_watchvideo.SetActive(true);
            bomb_count_text.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0) > 0)
        {
            Bullet_power_watchvideo.SetActive(false);
            Bullet_power_text.gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0) >= 3)
            {
                Bullet_power_text.text = 3.ToString();
                Bullet_power_count = 3;
            }
            else
            {
                Bullet_power_count = PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0);
                Bullet_power_text.text = Bullet_power_count.ToString();
            }
        }
        else
        {
            Bullet_power_watchvideo.SetActive(true);
            Bullet_power_text.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Shows intro1 for 1.5 seconds, then intro2 for 12 seconds. These waits use scaled time, so
    /// they pause when timeScale is 0. Most button handlers ignore taps while intro2 is visible.
    /// </summary>
    public IEnumerator intro_lpanel_set()
    {
        yield return new WaitForSeconds(1.5f);
        intro1.SetActive(false);
        intro2.SetActive(true);
        StartCoroutine(intro_lpanel_set1());
    }
    /// <summary>
    /// When intro2 closes, zombie spawning starts. Four seconds later a first-play tutorial begins
    /// at step 0.
    /// </summary>
    public IEnumerator intro_lpanel_set1()
    {
        yield return new WaitForSeconds(12f);
        intro2.SetActive(false);
        StartCoroutine(EnemySpawner.instance.zombie_created());
        StartCoroutine(EnemySpawner.instance.ScanZombiePanelTrue());

        yield return new WaitForSeconds(4f);
        if (PlayerPrefs.GetInt("TuTorial_Status", 0) == 0)
        {
            StartCoroutine("TuotoCallForBulletTime");
        }
    }
    /// <summary>
    /// Starts the background music at once; the yield only exists so this can run as a coroutine.
    /// </summary>
    public IEnumerator setBgSound()
    {
        bg_sound.Play();
        yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// Plays audios[1], then after 4 scaled seconds starts a new copy of itself, so the clip
    /// repeats for as long as the object lives. Each copy ends after starting the next one, so a
    /// single start call keeps one chain running.
    /// </summary>
    public IEnumerator setBgSound1()
    {
        audioSource.PlayOneShot(audios[1]);

        yield return new WaitForSeconds(4f);
        StartCoroutine(setBgSound1());
    }
    /// <summary>
    /// The side indicators run only after the tutorial is done, and not while the game over, level
    /// complete or pause panel is open. Each is switched on when its static
    /// flag is set and off otherwise. Its Animator is toggled with it, so the pulse restarts each
    /// time it appears.
    /// </summary>
    void Update()
    {

        if (Game_over.activeSelf == false && Level_Complete_Panel.activeSelf == false && Pause_panel.activeSelf == false)
        {
            if (PlayerPrefs.GetInt("TuTorial_Status", 0) == 1)
            {
                if (Rightside_zombie_count_bool)
                {
                    // Acts only on the change from hidden to shown, not on every frame.
                    if (!RightSideZombie_indi_image.activeSelf)
                    {
                        RightSideZombie_indi_image.SetActive(true);
                        RightSideZombie_indi_image.GetComponent<Animator>().enabled = true;
                    }
                }
                else
                {
                    RightSideZombie_indi_image.SetActive(false);
                    RightSideZombie_indi_image.GetComponent<Animator>().enabled = false;
                }
                if (Leftside_zombie_count_bool)
                {
                    if (!LeftSideZombie_indi_image.activeSelf)
                    {
                        LeftSideZombie_indi_image.SetActive(true);
                        LeftSideZombie_indi_image.GetComponent<Animator>().enabled = true;
                    }
                }
                else
                {
                    LeftSideZombie_indi_image.SetActive(false);
                    LeftSideZombie_indi_image.GetComponent<Animator>().enabled = false;
                }


            }
        }

      
        // In area 1 or 2 of stage mode, Random.Range(0, 15) returns 0 to 14, so each frame has a 1
        // in 15 chance of a brief bright flash. At 60 frames per second that averages about four
        // flashes a second. The diamond-area key is rewritten on every frame.
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL")
        {
            if (PlayerPrefs.GetInt("Area_No", 0) == 1 && Area_no_1_start_bool == true)
            {
                PlayerPrefs.SetInt("Area_No_Temp_for_Collect_Daimond", 1);
                if (UnityEngine.Random.Range(0, 15) == 2)
                {
                    RenderSettings.skybox.SetFloat("_Exposure", 0.3f);
                    StartCoroutine(WaitFor_changeSkybox_setting());
                }
            }
            else if (PlayerPrefs.GetInt("Area_No", 0) == 2 && Area_no_2_start_bool == true)
            {

                PlayerPrefs.SetInt("Area_No_Temp_for_Collect_Daimond", 2);

                if (UnityEngine.Random.Range(0, 15) == 2)
                {
                    RenderSettings.skybox.SetFloat("_Exposure", 0.3f);
                    StartCoroutine(WaitFor_changeSkybox_setting());
                }
            }
            else if (PlayerPrefs.GetInt("Area_No", 0) == 0 && Area_no_0_start_bool == true)
            {
                PlayerPrefs.SetInt("Area_No_Temp_for_Collect_Daimond", 0);
            }
         }
        // Escape is ignored while a "Loading"-tagged object exists and during the first-play
        // tutorial. The checks run in order. Ad and shop panels are closed first and the game
        // resumes. Any end-of-level or death panel blocks the key. Settings steps back to the
        // pause panel. Only after all of these does Escape toggle pause.
        if (Input.GetKeyDown(KeyCode.Escape) && !GameObject.FindWithTag("Loading") && PlayerPrefs.GetInt("TuTorial_Status", 0) != 0)
        {
            if (PlayerPrefs.GetInt("Area_No", 0) == 2 && Congress_panel.activeSelf == true)
                return;

            if (RewardedVideoAdsPanel.activeSelf == true)
            {
                RewardedVideoAdsPanel.SetActive(false);
                Time.timeScale = 1;
                return;
            }

            if (IAP_panel.activeSelf == true)
            {
                IAP_panel.SetActive(false);
                Time.timeScale = 1;
                return;
            }

            if (Player.instance.deadScreen.activeSelf == true)
                return;

            if (Bonus_complete_Panel.activeSelf == true)
                return;
            if (Player.instance.fail_in_BOSS.activeSelf == true || Player.instance.complete_BOSS.activeSelf == true)
            {
                return;
            }

            if (Level_Complete_Panel.activeSelf == true)
            {
                return;
            }
            if (Tap_to_continue_panel.activeSelf == true)
            {
                return;
            }

            if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BOSS")
            {
                if (Player.instance.fail_in_BOSS.activeSelf == true)
                {
                    return;
                }

                if(Player.instance.complete_BOSS.activeSelf == true)
                {
                    return;
                }
            }
            // The game stays paused here: timeScale is still 0 from when the pause panel opened.
            if (Setting_panel.activeSelf == true)
            {
                Setting_panel.SetActive(false);
                Pause_panel.SetActive(true);
                return;
            }


            ClickOnPauseBtn();
        }

    }
    /// <summary>
    /// Puts the exposure back to 0.1 after 0.05 scaled seconds. When flashes overlap, each one
    /// restores it on its own.
    /// </summary>
    IEnumerator WaitFor_changeSkybox_setting()
    {
        yield return new WaitForSeconds(.05f);
        RenderSettings.skybox.SetFloat("_Exposure", 0.1f);
    }

   



    /// <summary>
    /// Sets the shared static fire flag while the button is held. It is skipped while intro2 is
    /// visible.
    /// </summary>
    public void fireButtonClickDown()
    {
        if (!intro2.activeSelf)
        {
            print("hiihiihihihih");
            fire_ButtonClick = true;
        }
    }

    /// <summary>
    /// Releasing the button also stops the flame gun: it hides the current weapon's first child and
    /// clears WeaponManager's flame timing flag.
    /// </summary>
    public void fireButtonClickUp()
    {
        if (!intro2.activeSelf)
        {
            fire_ButtonClick = false;
            if (WeaponManager.instance.currentWeaponGO.GetComponent<WeaponBase>().weaponType == WeaponType.FIRE_FLAME_GUN )
            {
                WeaponManager.instance.currentWeaponGO.transform.GetChild(0).gameObject.SetActive(false);
                WeaponManager.instance.fire_flame_gun_time_flag = false;
            }
        }
       
    }

    /// <summary>
    /// Player.fire_flag is cleared before the reload or weapon change is passed on.
    /// </summary>
    public void reloadgun()
    {
        if (!intro2.activeSelf)
        {
          Player.fire_flag = false;
            WeaponBase.instance.StartReload();
        }
    }

    public void change_gun()
    {
        if (!intro2.activeSelf)
        {
            Player.fire_flag = false;
            WeaponManager.instance.changeGun();
        }
    }

    /// <summary>
    /// Restarts through the loading panel with scene_flag 0. An interstitial ad is requested unless
    /// the active scene is "Home". Unlike ClickOnNextBtn, this method does not change
    /// Time.timeScale.
    /// </summary>
    public void ResetScene()
    {
        PlayBtn_ClickSOund();
        Player.fire_flag = false;
        scene_flag = 0;
        loading_panel.SetActive(true);
        if (SceneManager.GetActiveScene().name != "Home")
        {
            GoogleMobileAdsDemoScript.instance.ShowInterstitial();
        }
    }
    /// <summary>
    /// Resets the side indicators, then stores the continue reward and either shows a loaded ad or
    /// opens the waiting panel. The reward destroys the Player-tagged object and calls
    /// NetworkManager.instance.Start(), whose playerObj gets health again from health_player,
    /// indexed by "IncreaseHealth_Level". Consumables are reloaded and the health bar is reset to
    /// width 250.
    /// </summary>
    public void continus_game()
    {
        Leftside_zombie_count = 0;
        Rightside_zombie_count = 0;

        LeftSideZombie_indi_image.SetActive(false);
        LeftSideZombie_indi_image.GetComponent<Animator>().enabled = false;
        RightSideZombie_indi_image.SetActive(false);
        RightSideZombie_indi_image.GetComponent<Animator>().enabled = false;
        
        PlayBtn_ClickSOund();
        // rewardEvent is a single field that is assigned rather than added to. Whichever method
        // set it last decides what a finished video grants.
        GoogleMobileAdsDemoScript.instance.rewardEvent = delegate ()
        {
            print("countinous- - - - >>>");
            continus_game_after_kill_player_flag = true;

            instance.attack_image.SetActive(false);
            Player.instance.deadScreen.SetActive(false);
            current_weapon_posi = PlayerPrefs.GetInt("Current_Gun", 0);

            Player.fire_flag = false;

            // The fund is copied before the player object is removed.
            fund = FundSystem.instance.fund;

            Destroy(GameObject.FindGameObjectWithTag("Player"));

            NetworkManager.instance.Start();
            // The diamond key is lowered by 5 without a lower bound here, so a balance of 3
            // becomes -2.
            PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond") - 5);
            print("countinous- - - - >>>");
            NetworkManager.instance.playerObj.GetComponent<HealthManager>().health = Player.instance.health_player[PlayerPrefs.GetInt("IncreaseHealth_Level", 0)];
            Player.instance.Health_Player = Player.instance.health_player[PlayerPrefs.GetInt("IncreaseHealth_Level", 0)];

            setBombANDBulletTime();

            instance.PlayerHealthIndicator.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 0);
            EnemySpawner.instance.GameOver_Than_countinous1();

            Time.timeScale = 1;
        };
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            RewardedVideoAdsPanel.SetActive(false);
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
        }
        else
        {
            videoTitle = "CONTINUE GAME";
            videoSubject = "Watch full video to continue game.\n";

            StartCoroutine(checkInternetConnection());
        }
    }
    /// <summary>
    /// After one real-time second, replaces the not-enough-diamonds message with the IAP panel.
    /// Real time lets it run while the game is paused.
    /// </summary>
    IEnumerator WaitToToastMassage()
    {
        yield return new WaitForSecondsRealtime(1f);
        instance.IAP_panel.SetActive(true);
        Player.instance.enough_daimond.SetActive(false);
    }

    /// <summary>
    /// SetTimeScle1 also clears the continue flag; SetTimeScle1_1 only resumes time.
    /// </summary>
    public void SetTimeScle1()
    {
        instance.continus_game_after_kill_player_flag = false;
        Time.timeScale = 1;
    }
    public void SetTimeScle1_1()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// After a continue, the game finishes if the last lap's counter has reached its total. If an
    /// earlier lap's counter is full, the player moves on to the next position. Otherwise nothing
    /// happens.
    /// </summary>
    public void MoveForward_afterPlayerLive()
    {
        print("EnemySpawner.lap  == LevelGenrator._TotalLap---->>>"+EnemySpawner.lap+"- - - -- >>"+ LevelGenrator._TotalLap);
        if (EnemySpawner.lap == LevelGenrator._TotalLap && EnemySpawner.count_Zombie == EnemySpawner.temp_no_of_zombie_created_1)
        {
            StartCoroutine(GameObject.FindGameObjectWithTag("Player").GetComponent<HealthManager>().GameComplete());
        }
        else if (EnemySpawner.count_Zombie == EnemySpawner.temp_no_of_zombie_created_1)
        {
            Player.instance.MoveNextPosition_afterdead();
        }
    }

    public void Bomb_throw_input()
    {
        Bomb_throw();
    }
    /// <summary>
    /// A throw needs intro2 hidden, no "Bomb"-tagged object in the scene and bomb_flag clear.
    /// Together these allow only one bomb in flight. Each throw lowers both the saved key and the
    /// count, records the daily item use, and launches the bomb 0.2 above the player's first child.
    /// The impulse is 15 along that child's forward direction.
    /// </summary>
    public void Bomb_throw()
    {
        if (!intro2.activeSelf)
        {
            if (GameObject.FindGameObjectWithTag("Bomb") == null && !bomb_flag)
            {
                if (bomb_count > 0)
                {
                    bomb_count_watchvideo.SetActive(false);
                    bomb_count_text.gameObject.SetActive(true);

                    // Setting the flag here refuses further throws until something clears it.
                    bomb_flag = true;
                    PlayerPrefs.SetInt("IncreaseBomb_Level", PlayerPrefs.GetInt("IncreaseBomb_Level", 0) - 1);
                    CustomCalculation.instance.Cal_UseDaily3GunItemCount();
                    

                    bomb_count--;
                    bomb_count_text.text = bomb_count.ToString();
                    instance.Bomb_Kill_handler_triger_flag = false;
                    Player.fire_flag = false;
                    print("bomb throw -- - - - - - - - - - -  -- - - - -  - ");

                    Bomb1 = Instantiate(Bomb, (GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).transform.position + new Vector3(0, 0.2f, 0)), Quaternion.identity);

                    Bomb1.GetComponent<Rigidbody>().AddForce(GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).transform.forward * 15, ForceMode.Impulse);

                    // Once the last bomb is used, the counter is swapped for the watch-video
                    // button.
                    if (bomb_count == 0)
                    {
                        bomb_count_watchvideo.SetActive(true);
                        bomb_count_text.gameObject.SetActive(false);
                    }
                }
                else
                {
                    bomb_count_watchvideo.SetActive(true);
                    bomb_count_text.gameObject.SetActive(false);
                }

            }
        }
        
    }

    /// <summary>
    /// scene_flag 1 marks the load as going to the next level. Time is resumed first, because the
    /// end-of-level panels may have paused it.
    /// </summary>
    public void ClickOnNextBtn()
    {
        Time.timeScale = 1;
        PlayBtn_ClickSOund();
        scene_flag = 1;
        loading_panel.SetActive(true);
        if (SceneManager.GetActiveScene().name != "Home")
        {
            GoogleMobileAdsDemoScript.instance.ShowInterstitial();
        }
    }
    /// <summary>
    /// If "Area3_LockLevel_20" is 1, the first press swaps the level-complete panel for
    /// Congress_panel. The next press, with that panel now active, loads the menu. In every other
    /// case the menu loads at once.
    /// </summary>
    public void ClickOnMenuBtn()
    {
        if (PlayerPrefs.GetInt("Area3_LockLevel_20", 0) == 1 && Congress_panel.activeSelf == false)
        {
            Level_Complete_Panel.SetActive(false);
            Congress_panel.SetActive(true);

        }
        else
        {
            Time.timeScale = 1;
            PlayBtn_ClickSOund();
            scene_flag = 0;
            loading_panel.SetActive(true);
            if (SceneManager.GetActiveScene().name != "Home")
            {
                GoogleMobileAdsDemoScript.instance.ShowInterstitial();
            }
        }
        
    }

    /// <summary>
    /// If the tutorial is still unfinished, this records that the player left it through this
    /// button before loading.
    /// </summary>
    public void ClickOnCountionusBtn()
    {
        if (PlayerPrefs.GetInt("TuTorial_Status", 0) == 0)
        {
            PlayerPrefs.SetInt("TuTorial_Status_from_play", 1);
        }
        
        Time.timeScale = 1;
        PlayBtn_ClickSOund();
        scene_flag = 0;
        loading_panel.SetActive(true);
        if (SceneManager.GetActiveScene().name != "Home")
        {
            GoogleMobileAdsDemoScript.instance.ShowInterstitial();
        }
    }

    /// <summary>
    /// Setting panel buttons. Each flips its key ("0 means on"); resuming from pause applies it.
    /// </summary>
    public void Sound_On_Off()
    {
        PlayerPrefs.SetInt("Sound", PlayerPrefs.GetInt("Sound", 0) == 0 ? 1 : 0);
        // Copies the new Sound value into the bat-sound key so that the two always match.
        PlayerPrefs.SetInt("BatSound_play_or_not", PlayerPrefs.GetInt("Sound", 0));
    }

    public void Music_On_Off()
    {
        PlayerPrefs.SetInt("Music", PlayerPrefs.GetInt("Music", 0) == 0 ? 1 : 0);
    }

    /// <summary>
    /// Sound effects play at 0.7 when "Sound" is 0 and are muted otherwise. The click plays only
    /// when sound is on, because PlayBtn_ClickSOund checks the same key.
    /// </summary>
    public void set_ON_OFF_Sound(AudioSource audio_Source)
    {

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audio_Source.volume = 0.7f;
            PlayBtn_ClickSOund();
        }
        else
        {
            audio_Source.volume = 0;
        }
    }
    /// <summary>
    /// Music plays at 0.9 when "Music" is 0. The click here still depends on the Sound key.
    /// </summary>
    public void set_ON_OFF_Music(AudioSource m_audio_Source)
    {

        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            m_audio_Source.volume = 0.9f;

            PlayBtn_ClickSOund();
        }
        else
        {
            m_audio_Source.volume = 0;
        }
    }
    /// <summary>
    /// Toggles pause only when timeScale is exactly 1 or 0; any other value, such as 0.5, is left
    /// alone. Pausing sets AudioListener.volume to 0, muting all audio. Resuming sets it back to 1
    /// and applies the saved Sound and Music keys to the player, to the music sources and, outside
    /// bonus mode, to every "Enemy" object.
    /// </summary>
    public void ClickOnPauseBtn()
    {
        if (!preventPausePAnel)
        {
            if (Time.timeScale == 1)
            {
                PlayBtn_ClickSOund();
               print(" time scale  - - - - - - - - - set 0");
                Time.timeScale = 0;
                Pause_panel.SetActive(true);
                AudioListener.volume = 0;

            }
            else if (Time.timeScale == 0)
            {
                print(" time scale  - - - - - - - - - set 1");
                Time.timeScale = 1;
                Pause_panel.SetActive(false);
                AudioListener.volume = 1;

                if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BONUS_LEVEL")
                {
                    set_ON_OFF_Sound(FirstPersonController.instance.m_AudioSource);
                    set_ON_OFF_Music(instance.audioSource);
                    set_ON_OFF_Music(instance.bg_sound);


                }
                else
                {

                    print("sound - - -> "+ PlayerPrefs.GetInt("Sound", 0));
                    set_ON_OFF_Sound(FirstPersonController.instance.m_AudioSource);

                    // Each "Enemy"-tagged object needs an AudioSource. Its volume is set to 0.75
                    // or 0 from the Sound key.
                    zombies_temps = GameObject.FindGameObjectsWithTag("Enemy");
                    foreach (GameObject zombies_temp in zombies_temps)
                    {
                        if (PlayerPrefs.GetInt("Sound", 0) == 0)
                        {
                            zombies_temp.GetComponent<AudioSource>().volume = 0.75f;
                        }
                        else
                        {
                            zombies_temp.GetComponent<AudioSource>().volume = 0;
                        }
                    }

                    set_ON_OFF_Music(instance.audioSource);
                    set_ON_OFF_Music(instance.bg_sound);

                }
            }
        }
    }

    /// <summary>
    /// Shows the counter as killed over created. Example: "7 / 20".
    /// </summary>
    public void SetZombieText()
    {
        Zombie_Copunt_Text.text = EnemySpawner.count_Zombie + " / " + EnemySpawner.temp_no_of_zombie_created_1;
    }

    /// <summary>
    /// Shows one child per lap and hides the rest. Laps below EnemySpawner.lap get the lit colour
    /// and the others stay dark. Example: 3 laps with lap 1 gives one lit child and two dark
    /// children; all other children are hidden. The lap object's first child needs at least
    /// _TotalLap children.
    /// </summary>
    public void SetLapIndicator()
    {
        for (int i = 0; i < lap.transform.GetChild(0).childCount; i++)
        {
            if (i < LevelGenrator._TotalLap)
            {
                lap.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                lap.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < LevelGenrator._TotalLap; i++)
        {
            if (i < EnemySpawner.lap)
                lap.transform.GetChild(0).GetChild(i).GetComponent<Image>().color = new Color32(147, 138, 62, 255);
            else
                lap.transform.GetChild(0).GetChild(i).GetComponent<Image>().color = new Color32(41, 41, 41, 255);
        }

    }

    /// <summary>
    /// Starts bullet time only if none is running and both the saved level and the count are above
    /// zero. It uses one charge from each, records the mission counters, pauses spawning through
    /// Ready_4_Play, and starts the ten-second coroutine by name. The else branch also runs while
    /// bullet time is already active, and it shows the watch-video button.
    /// </summary>
    public void ZombieAnimSlowNKill()
    {
        if (!intro2.activeSelf)
        {
            print("call out ");
            print("  - - - -- - - - -  >> " + ZombieAnim_Slow_N_Kill_bool + " - - - - - > " + PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0) + " - - - - > " + Bullet_power_count);
            if (ZombieAnim_Slow_N_Kill_bool && PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0) > 0 && Bullet_power_count > 0)
            {
                Bullet_power_watchvideo.SetActive(false);
                Bullet_power_text.gameObject.SetActive(true);

                PlayerPrefs.SetInt("IncreaseBulletTime_Level", PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0) - 1);
                CustomCalculation.instance.Cal_UseBulletTime20Times();
                CustomCalculation.instance.Cal_UseDaily3GunItemCount();

                Bullet_power_count--;

                Bullet_power_text.text = Bullet_power_count.ToString();


                ZombieAnim_Slow_N_Kill_bool = false;
                EnemySpawner.instance.Ready_4_Play = false;
                print("call in ");
                StartCoroutine("ZombieAnim_Slow_N_Kill");

                if (Bullet_power_count == 0)
                {
                    Bullet_power_watchvideo.SetActive(true);
                    Bullet_power_text.gameObject.SetActive(false);
                }

            }
            else
            {
                Bullet_power_watchvideo.SetActive(true);
                Bullet_power_text.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Small helpers for UI events that switch a given object on or off.
    /// </summary>
    public void SetTrue(GameObject obj)
    {
        obj.SetActive(true);
    }

    public void SetFalse(GameObject obj)
    {
        obj.SetActive(false);
    }

    /// <summary>
    /// Bullet time lasts 10 scaled seconds, so pausing the game makes it longer. The wall materials
    /// are darkened to 20 grey and a slow-motion effect is spawned. In bonus mode the bats are
    /// slowed; in other modes the zombies are slowed, and the boss too in BOSS mode. The restore
    /// then sets the speeds to fixed values of 1 rather than to what they were before.
    /// </summary>
    public IEnumerator ZombieAnim_Slow_N_Kill()
    {
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BONUS_LEVEL")
        {
            for (int i = 0; i < wall_color_black.Length; i++)
            {
                wall_color_black[i].color = new Color32(20, 20, 20, 255);
            }

            GameObject Slow_Gun_kill_effect1;
            Slow_Gun_kill_effect1 = Instantiate(Slow_Gun_kill_effect);

            GameObject[] Bats_cl = GameObject.FindGameObjectsWithTag("BatEnemy");

            // Each bat's grandparent Animator runs at half speed. The shared bat material gets its
            // emission keyword once per bat, so the glow never turns on if there are no bats.
            foreach (GameObject Bats in Bats_cl)
            {
                Bats.transform.parent.parent.GetComponent<Animator>().speed = 0.5f;
                EnemySpawner.instance.BAT_Material.EnableKeyword("_EMISSION");
            }

            bullet_timr_image.GetComponent<Button>().interactable = false;
            yield return new WaitForSeconds(10);
            bullet_timr_image.GetComponent<Button>().interactable = true;

            // Bats are looked up again, so the bats that spawned during the ten seconds are reset
            // to normal speed as well.
            Bats_cl = GameObject.FindGameObjectsWithTag("BatEnemy");
            foreach (GameObject Bats in Bats_cl)
            {
                Bats.transform.parent.parent.GetComponent<Animator>().speed = 1f;
                EnemySpawner.instance.BAT_Material.DisableKeyword("_EMISSION");
            }

            EnemySpawner.instance.Ready_4_Play = true;

            ZombieAnim_Slow_N_Kill_bool = true;
            Destroy(Slow_Gun_kill_effect1);

            for (int i = 0; i < wall_color_black.Length; i++)
            {
                wall_color_black[i].color = new Color32(106, 106, 106, 255);
            }
        }
        else
        {
            print("ZOmbie gnrate nathi thata  . . . . . . . . . 1111 . . . " + EnemySpawner.instance.Ready_4_Play);
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

            for (int i = 0; i < wall_color_black.Length; i++)
            {
                wall_color_black[i].color = new Color32(20, 20, 20, 255);
            }

            GameObject Slow_Gun_kill_effect1;
            Slow_Gun_kill_effect1 = Instantiate(Slow_Gun_kill_effect);

            // Area 2 of stage mode places the effect at its own fixed point. Every other case uses
            // a shared point.
            if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL" && PlayerPrefs.GetInt("Area_No", 0) == 2)
            {
                Slow_Gun_kill_effect1.transform.position = new Vector3(38.07f, 2.41f, -10.23f);
            }
            else
            {
                Slow_Gun_kill_effect1.transform.position = new Vector3(22.8f, 2.41f, -8.87f);
            }

            // Each "Enemy" object needs Chasing, NavMeshAgent and Animator components. Only
            // zombies whose Chasing.shouldUpdate is true are slowed, but every zombie's materials
            // glow.
            for (int i = 0; i < enemies.Length; i++)
            {
                if (enemies[i].GetComponent<Chasing>().shouldUpdate)
                {
                    enemies[i].GetComponent<NavMeshAgent>().speed = 0.3f;
                    enemies[i].GetComponent<Animator>().speed = 0.5f;
                }
                for (int j = 0; j < enemies[i].GetComponent<Chasing>().Zombie_Materials.Length; j++)
                {
                    enemies[i].GetComponent<Chasing>().Zombie_Materials[j].EnableKeyword("_EMISSION");
                }
            }
            if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BOSS")
            {
                EnemySpawner.instance._Boss1.GetComponent<Animator>().speed = 0.5f;
                EnemySpawner.instance._Boss1.GetComponent<ChasingBoss>().Zombie_Materials[0].EnableKeyword("_EMISSION");
            }

            bullet_timr_image.GetComponent<Button>().interactable = false;
            yield return new WaitForSeconds(10);
            bullet_timr_image.GetComponent<Button>().interactable = true;

            // Zombies are looked up again after the wait. Those with shouldUpdate set go back to
            // speed 1, and every zombie stops glowing.
            enemies = GameObject.FindGameObjectsWithTag("Enemy");
            for (int i = 0; i < enemies.Length; i++)
            {
                if (enemies[i].GetComponent<Chasing>().shouldUpdate)
                {
                    enemies[i].GetComponent<NavMeshAgent>().speed = 1;
                    enemies[i].GetComponent<Animator>().speed = 1;
                }
                for (int j = 0; j < enemies[i].GetComponent<Chasing>().Zombie_Materials.Length; j++)
                {
                    enemies[i].GetComponent<Chasing>().Zombie_Materials[j].DisableKeyword("_EMISSION");
                }
            }
                       EnemySpawner.instance.Ready_4_Play = true;

            ZombieAnim_Slow_N_Kill_bool = true;

            Destroy(Slow_Gun_kill_effect1);

            for (int i = 0; i < wall_color_black.Length; i++)
            {
                wall_color_black[i].color = new Color32(106, 106, 106, 255);
            }
            print("ZOmbie gnrate thase  . . . . . . . . . 1111 . . . " + EnemySpawner.instance.Ready_4_Play);

            // Spawning resumes in the way that fits the mode: the stage spawner, or the survival
            // coroutine used after bullet time. BOSS mode only restores the boss.
            if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BOSS")
            {
                EnemySpawner.instance._Boss1.GetComponent<Animator>().speed = 1;
                EnemySpawner.instance._Boss1.GetComponent<ChasingBoss>().Zombie_Materials[0].DisableKeyword("_EMISSION");
            }
            else if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL")
            {
                StartCoroutine(EnemySpawner.instance.zombie_created());
            }
            else if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "SERVIVAL_LEVEL")
            {
                StartCoroutine(EnemySpawner.instance.zombie_Create_Servival_mode_after_use_BulletPower());
            }
            print("khfjkljjklfhjk  0-- - k---->-> " + EnemySpawner.k + "kfkkkfkf -  - = -=0 - =- = - >" + EnemySpawner.temp_no_of_zombie_created);
        }
    }



    /// <summary>
    /// Coming back from the background always sets timeScale to 1, even if the pause panel was
    /// open.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            print("pause");
            
        }
        else
        {
            print("resume");
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Working values for RankCounter, kept in fields between calls.
    /// </summary>
    private float collect_in_rank;
    private float _remain_HP_in_per;
    private float _remain_HP;
    private float HP;
    private float rank_band_width;

    /// <summary>
    /// Rank scoring splits total_value_of_Rank into five equal bands (D, C, B, A, S), each of width
    /// rank_band_width. Each kill's worth is scaled by the player's remaining health, so taking
    /// damage lowers the score of every kill, including earlier ones. Example: total 100 gives
    /// rank_band_width = 20. With 200 HP and 50 damage taken, _remain_HP_in_per is 75 and
    /// each_zombie_point is 7.5. Four kills give 30, so rank_modulo is 1.5, which is rank C with a
    /// fill of (30 - 20) / 20 = 0.5.
    /// </summary>
    public void RankCounter()
    {
        rank_band_width = total_value_of_Rank / 5;
        HP = Player.instance.Health_Player;
        _remain_HP = Player.instance.Health_Player - Player.instance.DamageHealth;
        _remain_HP_in_per = _remain_HP * total_value_of_Rank / HP;
        each_zombie_point = _remain_HP_in_per *10 / total_value_of_Rank;
        collect_in_rank = each_zombie_point * kill_count;
        // With no kills, or with health at or below zero, the score is 0 or less and nothing on
        // the rank display changes.
        if ( collect_in_rank > 0)
        {
            rank_modulo = (collect_in_rank / rank_band_width);
            if ((int)rank_modulo == 0)
            {
                Rank_image.sprite = Rank_Sprite[0];
                inner_rank_image.sprite = Rank_Sprite[0];
                inner_rank_image.fillAmount = collect_in_rank / rank_band_width;
                Rank_str = "D";
            }
            else if ((int)rank_modulo == 1)
            {
                Rank_image.sprite = Rank_Sprite[1];
                inner_rank_image.sprite = Rank_Sprite[1];
                inner_rank_image.fillAmount = (collect_in_rank - rank_band_width) / rank_band_width;
                Rank_str = "C";

            }
            else if ((int)rank_modulo == 2)
            {
                Rank_image.sprite = Rank_Sprite[2];
                inner_rank_image.sprite = Rank_Sprite[2];
                inner_rank_image.fillAmount = (collect_in_rank - rank_band_width * 2) / rank_band_width;
                Rank_str = "B";
            }
            else if ((int)rank_modulo == 3)
            {
                Rank_image.sprite = Rank_Sprite[3];
                inner_rank_image.sprite = Rank_Sprite[3];
                inner_rank_image.fillAmount = (collect_in_rank - rank_band_width * 3) / rank_band_width;
                Rank_str = "A";
            }
            else if ((int)rank_modulo == 4)
            {
                Rank_image.sprite = Rank_Sprite[4];
                inner_rank_image.sprite = Rank_Sprite[4];
                inner_rank_image.fillAmount = (collect_in_rank - rank_band_width * 4) / rank_band_width;
                Rank_str = "S";
            }
            else
            {
                // At five bands or more, only rank_modulo is clamped to 4. The sprite, fill and
                // Rank_str keep their values from the previous call.
                rank_modulo = 4;
            }
        }
    }

    /// <summary>
    /// The player's AudioSource is enabled first, because a disabled AudioSource does not play
    /// PlayOneShot clips.
    /// </summary>
    public void bomb_blast_sound_container()
    {
        FirstPersonController.instance.m_AudioSource.enabled = true;
        FirstPersonController.instance.m_AudioSource.PlayOneShot(FirstPersonController.instance.bomb_blast_sound);
    }

    /// <summary>
    /// RankCounter stores the band index plus the fraction within the band here.
    /// </summary>
    [HideInInspector]
    public float rank_modulo = 0;

    /// <summary>
    /// The reward adds 1000 coins and saves the earlier score, which UpdateScore then counts up
    /// from. Unlike the other reward methods, nothing is shown when no ad is loaded.
    /// </summary>
    public void WatchVideo()
    {
        GoogleMobileAdsDemoScript.instance.rewardEvent = delegate ()
        {
            print("pudate score - -- - +1000");
            last_score = HealthManager.instance.local_score;
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 1000);

            print("close--------------------------------------------------------video ads");
                instance.WatchVideo_at_GameComplete.SetActive(false);
                print("close-----------------------------------------------go foe update score--------------video ads");
                StartCoroutine("UpdateScore");
                print("close------------------------------------start co. called--------------------video ads");

        };
        print("call for 1000 +  coin - - - - - - - >>>>>>");
        PlayBtn_ClickSOund();
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            RewardedVideoAdsPanel.SetActive(false);
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
        }
    }
    /// <summary>
    /// The coin score captured when the reward is granted; it is the starting point of the
    /// count-up.
    /// </summary>
    private int last_score;

    /// <summary>
    /// After 0.5 seconds the score rises in 50 steps of 20, which adds 1000 in total. Example: 250
    /// shows 270, 290, and so on up to 1250. Each step lasts at least one frame and uses scaled
    /// time.
    /// </summary>
    IEnumerator UpdateScore()
    {
        yield return new WaitForSeconds(0.5f);

        for (int i = 1; i <= 50; i++)
        {
            int ans = last_score + 20 * i;
            print("ans--->>" + ans);
            GamePlayAudioHandler.instance.Score_txt.text = "Coin  :  " + ans.ToString();
            yield return new WaitForSeconds(0.01f);
        }

    }


    /// <summary>
    /// Restores the diamond texts, then sets the reward to add 5 diamonds and refresh HomeManager's
    /// display. HomeManager.instance has to exist when the reward runs.
    /// </summary>
    public void WatchVideoForDiamond()
    {
        videoTitle = "FREE DIAMONDS";
        videoSubject = "Watch full video to get 5 Diamonds.\n";

        GoogleMobileAdsDemoScript.instance.rewardEvent = delegate ()
        {
            PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond") + 5);
            HomeManager.instance.set_coin_n_daimond_value();
            print("you get double coin/...");
        };
        IAP_panel.SetActive(false);
        PlayBtn_ClickSOund();
       ClickOnGetDaimond();
    }

    /// <summary>
    /// The reward adds 2 to the saved key but sets the count to exactly 2. Example: key 1 and count
    /// 1 become key 3 and count 2. It resumes time because the waiting panel pauses the game.
    /// </summary>
    public void GetExtraBomb()
    {
        GoogleMobileAdsDemoScript.instance.rewardEvent = delegate ()
        {
            print("get extra bomb - - - ->>> "+ Time.timeScale);
            Time.timeScale = 1f;
            bomb_count_watchvideo.SetActive(false);
            bomb_count_text.gameObject.SetActive(true);
            PlayerPrefs.SetInt("IncreaseBomb_Level", PlayerPrefs.GetInt("IncreaseBomb_Level", 0) + 2);
            bomb_count = 2;
            bomb_count_text.text = bomb_count.ToString();
            print("get extra bomb/.......................................bomb ,..............");
        };
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            RewardedVideoAdsPanel.SetActive(false);
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
        }
        else
        {
            videoTitle = "EXTRA BOMBS.";
            videoSubject = "Watch full video to get 2 Bombs.\n";

            StartCoroutine(checkInternetConnection());
        }
    }
    /// <summary>
    /// Works the same way for bullet time: the key goes up by 2 and the count is set to 2.
    /// </summary>
    public void GetExtraBulletTime()
    {
        GoogleMobileAdsDemoScript.instance.rewardEvent = delegate ()
        {
            Time.timeScale = 1f;
            Bullet_power_watchvideo.SetActive(false);
            Bullet_power_text.gameObject.SetActive(true);
            PlayerPrefs.SetInt("IncreaseBulletTime_Level", PlayerPrefs.GetInt("IncreaseBulletTime_Level", 0) + 2);
            Bullet_power_count = 2;
            Bullet_power_text.text = Bullet_power_count.ToString();
            print("get extra Bullet_power/...................................Bullet_power.........."); 
        };
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            RewardedVideoAdsPanel.SetActive(false);
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);

        }
        else
        {
            videoTitle = "EXTRA BULLET POWER.";
            videoSubject = "Watch full video to get 2 Bullet power.\n";

            StartCoroutine(checkInternetConnection());
        }
    }

   
    /// <summary>
    /// Shows a loaded ad, or opens the waiting panel with whatever title and subject were set last.
    /// </summary>
    public void ClickOnGetDaimond()
    {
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
    /// Pauses the game and opens the ad panel with a waiting message. The watch button is hidden by
    /// setting its scale to 0. A web request tests whether the device is online. If it fails, a
    /// retry message and the close button appear. Otherwise the panel shows the offer when an ad is
    /// ready, or starts WaitForVideo.
    /// </summary>
    IEnumerator checkInternetConnection()
    {
        Time.timeScale = 0;
        print("checkInternetConnection============>");
        RewardedVideoAdsPanel.SetActive(true);
        RewardeVideoAvailableText.text = "No video ads available right now!\n";
        RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait.";
        WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        RewardedVideoAdsPanel_TOP_text.text = videoTitle;
        WWW www = new WWW("https://www.google.com");
        yield return www;
        if (www.error != null)
        {
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
            RewardeVideoAvailableText.text = "Check your internet connection and try again.\n";
            WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
            RewardedVideoAdsPanel_close.SetActive(true);
        }
        else
        {
            RewardedVideoAdsPanel_close.SetActive(false);
            RewardedVideoAdsPanel_TOP_text.text = videoTitle;

            if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag == true)
            {
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
                RewardeVideoAvailableText.text = videoSubject;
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
    /// Requests a new ad about every 1.5 real seconds while it animates the dots, and stops only
    /// once an ad is ready. It has no time limit and keeps running after the panel is closed.
    /// </summary>
    IEnumerator WaitForVideo()
    {
        print("WaitForVideo============>");
        while (true)
        {
            if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag == true)
            {
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "";
                RewardeVideoAvailableText.text = videoSubject;
                WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                break;
            }
            else
            {
                if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag == false)
                {
                    GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();
                    RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait.";
                    yield return new WaitForSecondsRealtime(0.5f);
                    RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait..";
                    yield return new WaitForSecondsRealtime(0.5f);
                    RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait...";
                    yield return new WaitForSecondsRealtime(0.5f);
                }
            }
        }
    }
}
