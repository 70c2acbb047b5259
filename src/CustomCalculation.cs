/*
 * Keeps the persistent mission and achievement progress for both the play scene and the Home
 * scene. Start loads the JSON save or builds it from the inspector default, points
 * Custom_Mission_Archiev at CustomMission.Instance, and resets daily missions when a PlayerPrefs
 * flag asks for it. The Cal_ methods are counters called from gameplay: each one adds a point to
 * fixed list indexes. It then checks whether the entry has reached its total, and if so shows a
 * finish popup once for 3 seconds through InputManager or HomeManager. Most of them save the JSON
 * file afterwards. The fixed indexes require at least 18 missions and 32 achievements.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
public class CustomCalculation : MonoBehaviour
{

    /// <summary>
    /// Starts as the inspector default and is used for initialisation only when no save file
    /// exists; Start then replaces it with CustomMission.Instance.
    /// </summary>
    public CustomMission Custom_Mission_Archiev;
    public static CustomCalculation instance;
    // Start is called before the first frame update
    public void Start()
    {
        // The file lives under Application.persistentDataPath, so progress survives restarts.
        if (File.Exists(SavedSettingsPath1))
        {

            Debug.Log("File.Exists");
         CustomMission.LoadFromJSON(SavedSettingsPath1);
        }

        else
        {
            Debug.Log("File. not Exists");
            CustomMission.InitializeFromDefault(Custom_Mission_Archiev);
        }

        instance = this;


        // Assigned only after loading or initialising, so every later method reads and writes the
        // same object that save_mission_data writes to disk.
        Custom_Mission_Archiev = CustomMission.Instance;


        // A stored 1 requests a reset; ResetDailyMision clears the flag, so the reset runs only
        // once per request.
        if (PlayerPrefs.GetInt("ResetDailyBonus", 0) == 1)
        {

            ResetDailyMision();
        }
        // Saves on every Start, so a file is written even on first launch when it was built from
        // the default.
        save_mission_data();

    }
    /// <summary>
    /// Missions are loaded from and saved to this path, in the Home scene and in play alike.
    /// </summary>
    public string SavedSettingsPath1 { get { return Path.Combine(Application.persistentDataPath, "Mission_Data.json"); } }

    private void OnEnable()
    {

    }
    public void save_mission_data()
    {
    
        // Writes the whole CustomMission.Instance, not only the field, so both must refer to the
        // same object.
        CustomMission.Instance.SaveToJSON(SavedSettingsPath1);
    }
    // Update is called once per frame
    void Update()
    {

    }

   

    /// <summary>
    /// Sets the five progress fields back to zero or false and leaves the total and description
    /// untouched. It then saves and clears the PlayerPrefs flag.
    /// </summary>
    public void ResetDailyMision()
    {
        // Only entries whose Mission_status is exactly "Daily" are reset, finish message included.
        for (int i = 0; i < Custom_Mission_Archiev.My_Missions.Count; i++)
        {
            if (Custom_Mission_Archiev.My_Missions[i].Mission_status == "Daily")
            {

                Custom_Mission_Archiev.My_Missions[i].Mission_Point = 0;
                Custom_Mission_Archiev.My_Missions[i].Mission_achiv = false;
                Custom_Mission_Archiev.My_Missions[i].Boos_open = false;
                Custom_Mission_Archiev.My_Missions[i].achieved = false;
                Custom_Mission_Archiev.My_Missions[i].Mission_com_show_status = false;

            }
        }
        save_mission_data();
        PlayerPrefs.SetInt("ResetDailyBonus", 0);
    }


    /// <summary>
    /// Shows the play-scene finish popup once per mission. Mission_com_show_status is set to true
    /// on the first hit, so a point of 12 against a total of 10 does not show it again. This
    /// variant always saves, even when nothing is shown.
    /// </summary>
    void Mission_Msg_Show(int i)
    {

     

        if (Custom_Mission_Archiev.My_Missions[i].Mission_Point >= Custom_Mission_Archiev.My_Missions[i].Mission_Total_Point && Custom_Mission_Archiev.My_Missions[i].Mission_com_show_status == false)
        {
            InputManager.instance.archiv_msg_show.SetActive(true);
            InputManager.instance.archiv_msg_show.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = Custom_Mission_Archiev.My_Missions[i].Mission_Disc + " finish !";
            StartCoroutine(Msg_Show_in_playscene());
            Custom_Mission_Archiev.My_Missions[i].Mission_com_show_status = true;

        }

   
        save_mission_data();

    }


    /// <summary>
    /// Same check as Mission_Msg_Show but without saving; its caller saves once after all its
    /// updates.
    /// </summary>
    void Mission_Msg_Show1(int i)
    {



        if (Custom_Mission_Archiev.My_Missions[i].Mission_Point >= Custom_Mission_Archiev.My_Missions[i].Mission_Total_Point && Custom_Mission_Archiev.My_Missions[i].Mission_com_show_status == false)
        {
            InputManager.instance.archiv_msg_show.SetActive(true);
            InputManager.instance.archiv_msg_show.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = Custom_Mission_Archiev.My_Missions[i].Mission_Disc + " finish !";
            StartCoroutine(Msg_Show_in_playscene());
            Custom_Mission_Archiev.My_Missions[i].Mission_com_show_status = true;

        }

    }
    /// <summary>
    /// Achievement counterpart of Mission_Msg_Show1; it uses the play-scene popup and leaves saving
    /// to the caller.
    /// </summary>
    void Achieve_Msg_Show1(int i)
    {



        if (Custom_Mission_Archiev.My_Achievs[i].Achiev_Point >= Custom_Mission_Archiev.My_Achievs[i].Achiev_Total_Point && Custom_Mission_Archiev.My_Achievs[i].Achiev_com_show_status == false)
        {
            InputManager.instance.archiv_msg_show.SetActive(true);
            InputManager.instance.archiv_msg_show.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = Custom_Mission_Archiev.My_Achievs[i].Achiev_Disc + " finish !";
            StartCoroutine(Msg_Show_in_playscene());
            Custom_Mission_Archiev.My_Achievs[i].Achiev_com_show_status = true;

        }

    }

    /// <summary>
    /// Home-scene version; it needs HomeManager.instance and saves afterwards.
    /// </summary>
    void Mission_Msg_Show_in_HomeScene(int i)
    {

        if (Custom_Mission_Archiev.My_Missions[i].Mission_Point >= Custom_Mission_Archiev.My_Missions[i].Mission_Total_Point && Custom_Mission_Archiev.My_Missions[i].Mission_com_show_status == false)
        {
            HomeManager.instance.archiv_msg_show.SetActive(true);
            HomeManager.instance.archiv_msg_show.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = Custom_Mission_Archiev.My_Missions[i].Mission_Disc + " finish !";
            StartCoroutine(Msg_Show_in_Homescene());
            Custom_Mission_Archiev.My_Missions[i].Mission_com_show_status = true;

        }

        save_mission_data();
    }

    /// <summary>
    /// Home-scene variant without the save.
    /// </summary>
    void Mission_Msg_Show_in_HomeScene1(int i)
    {

        if (Custom_Mission_Archiev.My_Missions[i].Mission_Point >= Custom_Mission_Archiev.My_Missions[i].Mission_Total_Point && Custom_Mission_Archiev.My_Missions[i].Mission_com_show_status == false)
        {
            HomeManager.instance.archiv_msg_show.SetActive(true);
            HomeManager.instance.archiv_msg_show.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = Custom_Mission_Archiev.My_Missions[i].Mission_Disc + " finish !";
            StartCoroutine(Msg_Show_in_Homescene());
                Custom_Mission_Archiev.My_Missions[i].Mission_com_show_status = true;
                
        }

    }
    /// <summary>
    /// Used by the gun-collection and upgrade counters; the caller saves afterwards.
    /// </summary>
    void Achieve_Msg_Show_in_HomeScene1(int i)
    {

        if (Custom_Mission_Archiev.My_Achievs[i].Achiev_Point >= Custom_Mission_Archiev.My_Achievs[i].Achiev_Total_Point && Custom_Mission_Archiev.My_Achievs[i].Achiev_com_show_status == false)
        {
            HomeManager.instance.archiv_msg_show.SetActive(true);
            HomeManager.instance.archiv_msg_show.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = Custom_Mission_Archiev.My_Achievs[i].Achiev_Disc + " finish !";
            StartCoroutine(Msg_Show_in_Homescene());
            Custom_Mission_Archiev.My_Achievs[i].Achiev_com_show_status = true;

        }

    }
    /// <summary>
    /// All popups share one text object. A second finish inside 3 seconds replaces the text, and
    /// each coroutine hides the panel 3 seconds after its own start.
    /// </summary>
    IEnumerator Msg_Show_in_playscene()
    {
        yield return new WaitForSeconds(3);
        InputManager.instance.archiv_msg_show.SetActive(false);
    }
    IEnumerator Msg_Show_in_Homescene()
    {
        yield return new WaitForSeconds(3);
        HomeManager.instance.archiv_msg_show.SetActive(false);

    }


    /// <summary>
    /// One headshot adds a point to mission 0 and to achievements 14 to 22, so they progress
    /// together and each reports its own finish when its total is reached. For example, an entry at
    /// 9 of 10 shows its popup on this call.
    /// </summary>
    public void Cal_AllHeadShotCount()
    {
        Custom_Mission_Archiev.My_Missions[0].Mission_Point++;
        Mission_Msg_Show1(0);
        Custom_Mission_Archiev.My_Achievs[14].Achiev_Point++;
        Achieve_Msg_Show1(14);
        Custom_Mission_Archiev.My_Achievs[15].Achiev_Point++;
        Achieve_Msg_Show1(15);
        Custom_Mission_Archiev.My_Achievs[16].Achiev_Point++;
        Achieve_Msg_Show1(16);

        Custom_Mission_Archiev.My_Achievs[17].Achiev_Point++;
        Achieve_Msg_Show1(17);
        Custom_Mission_Archiev.My_Achievs[18].Achiev_Point++;
        Achieve_Msg_Show1(18);
        Custom_Mission_Archiev.My_Achievs[19].Achiev_Point++;
        Achieve_Msg_Show1(19);
        Custom_Mission_Archiev.My_Achievs[20].Achiev_Point++;
        Achieve_Msg_Show1(20);
        Custom_Mission_Archiev.My_Achievs[21].Achiev_Point++;
        Achieve_Msg_Show1(21);

        Custom_Mission_Archiev.My_Achievs[22].Achiev_Point++;
        Achieve_Msg_Show1(22);
        save_mission_data();

    }
   /// <summary>
   /// Advances achievements 9 to 13 together, then saves once.
   /// </summary>
   public  void Cal_Consecutive_HeadShotCount()
    {
        Custom_Mission_Archiev.My_Achievs[9].Achiev_Point++;
        Achieve_Msg_Show1(9);
        Custom_Mission_Archiev.My_Achievs[10].Achiev_Point++;
        Achieve_Msg_Show1(10);
        Custom_Mission_Archiev.My_Achievs[11].Achiev_Point++;
        Achieve_Msg_Show1(11);
        Custom_Mission_Archiev.My_Achievs[12].Achiev_Point++;
        Achieve_Msg_Show1(12);
        Custom_Mission_Archiev.My_Achievs[13].Achiev_Point++;
        Achieve_Msg_Show1(13);
        save_mission_data();
    }
    /// <summary>
    /// Each kill advances achievements 23 to 31 together, then saves once.
    /// </summary>
    public void Cal_KillZombieCount()
    {



        Custom_Mission_Archiev.My_Achievs[23].Achiev_Point++;
        Achieve_Msg_Show1(23);

        Custom_Mission_Archiev.My_Achievs[24].Achiev_Point++;
        Achieve_Msg_Show1(24);

        Custom_Mission_Archiev.My_Achievs[25].Achiev_Point++;
        Achieve_Msg_Show1(25);

        Custom_Mission_Archiev.My_Achievs[26].Achiev_Point++;
        Achieve_Msg_Show1(26);

        Custom_Mission_Archiev.My_Achievs[27].Achiev_Point++;
        Achieve_Msg_Show1(27);

        Custom_Mission_Archiev.My_Achievs[28].Achiev_Point++;
        Achieve_Msg_Show1(28);


        Custom_Mission_Archiev.My_Achievs[29].Achiev_Point++;
        Achieve_Msg_Show1(29);


        Custom_Mission_Archiev.My_Achievs[30].Achiev_Point++;
        Achieve_Msg_Show1(30);


        Custom_Mission_Archiev.My_Achievs[31].Achiev_Point++;
        Achieve_Msg_Show1(31);

        save_mission_data();



    }
  /// <summary>
  /// Called where the Home scene is active, since it uses the HomeManager popup for achievements 0
  /// to 3.
  /// </summary>
  public  void Cal_CollectGunCount()
    {


        Custom_Mission_Archiev.My_Achievs[0].Achiev_Point++;
        Achieve_Msg_Show_in_HomeScene1(0);

        Custom_Mission_Archiev.My_Achievs[1].Achiev_Point++;
        Achieve_Msg_Show_in_HomeScene1(1);


        Custom_Mission_Archiev.My_Achievs[2].Achiev_Point++;
        Achieve_Msg_Show_in_HomeScene1(2);

        Custom_Mission_Archiev.My_Achievs[3].Achiev_Point++;
        Achieve_Msg_Show_in_HomeScene1(3);
        save_mission_data();

    }
    public  void Cal_MaxLvlUpgradeGunCount()
    {


        // Separate running total kept in PlayerPrefs, alongside achievements 4 to 8 in the JSON
        // save.
        PlayerPrefs.SetInt("Total_MaxLvlUpgradeGun", PlayerPrefs.GetInt("Total_MaxLvlUpgradeGun", 0) + 1);



        Custom_Mission_Archiev.My_Achievs[4].Achiev_Point++;
        Achieve_Msg_Show_in_HomeScene1(4);


        Custom_Mission_Archiev.My_Achievs[5].Achiev_Point++;
        Achieve_Msg_Show_in_HomeScene1(5);

        Custom_Mission_Archiev.My_Achievs[6].Achiev_Point++;
        Achieve_Msg_Show_in_HomeScene1(6);

        Custom_Mission_Archiev.My_Achievs[7].Achiev_Point++;
        Achieve_Msg_Show_in_HomeScene1(7);

        Custom_Mission_Archiev.My_Achievs[8].Achiev_Point++;
        Achieve_Msg_Show_in_HomeScene1(8);

         save_mission_data();
}

    public  void Cal_150DarkZombiKill()
    {
        // Saves before and again inside Mission_Msg_Show, which also persists the shown flag.
        Custom_Mission_Archiev.My_Missions[2].Mission_Point++;
        save_mission_data();
        Mission_Msg_Show(2);
    }


    public  void Cal_150FemileZombiKill()
    {
        // Saving happens inside Mission_Msg_Show.
        Custom_Mission_Archiev.My_Missions[3].Mission_Point++;
        Mission_Msg_Show(3);
    }

    public void Cal_UseBulletTime20Times()
    {
        Custom_Mission_Archiev.My_Missions[4].Mission_Point++;


        Mission_Msg_Show(4);

    }


    /// <summary>
    /// Matches exact, case-sensitive names to mission indexes 1, 5, 6, 10 and 11; any other gun
    /// name changes nothing.
    /// </summary>
    public  void Kill_ZombieWiaGun(string gunName)
    {
        if (gunName == "CZ 805")
        {
            Custom_Mission_Archiev.My_Missions[1].Mission_Point++;   

            Mission_Msg_Show(1);
        }

        if (gunName == "AUG GUN")
        {
            Custom_Mission_Archiev.My_Missions[5].Mission_Point++;
          
            Mission_Msg_Show(5);
        }

        if (gunName == "AK 74")
        {
            Custom_Mission_Archiev.My_Missions[6].Mission_Point++;
         
            Mission_Msg_Show(6);
        }

        if (gunName == "JNG 90")
        {
            Custom_Mission_Archiev.My_Missions[10].Mission_Point++;
            
            Mission_Msg_Show(10);
        }

        if (gunName == "FIRE GUN")
        {
            Custom_Mission_Archiev.My_Missions[11].Mission_Point++;
           
            Mission_Msg_Show(11);
        }

    }

    public  void Cal_PlayNewStage10Times()
    {

        Custom_Mission_Archiev.My_Missions[7].Mission_Point++;
        Mission_Msg_Show(7);
    }

    /// <summary>
    /// Saves without any finish popup; the same holds for Cal_Complete5achievement.
    /// </summary>
    public  void Cal_DefactBoss5Times()
    {
        Custom_Mission_Archiev.My_Missions[8].Mission_Point++;
        save_mission_data();
    }
    public void Cal_ReachRank_S_Time()
    {
        Custom_Mission_Archiev.My_Missions[9].Mission_Point++;
        print("status - -- <<>>> " + Custom_Mission_Archiev.My_Missions[9].Mission_Point+ " == == == "+ Custom_Mission_Archiev.My_Missions[9].Mission_Total_Point);
        Mission_Msg_Show(9);
    }
    public  void Cal_Complete5achievement()
    {
        Custom_Mission_Archiev.My_Missions[12].Mission_Point++;
        save_mission_data();

    }

    /// <summary>
    /// Uses the Home-scene popup, so it expects HomeManager.instance to exist.
    /// </summary>
    public  void Cal_Upgrade_Gun2_Times()
    {
        Custom_Mission_Archiev.My_Missions[13].Mission_Point++;
        print("mission value - - - > " + Custom_Mission_Archiev.My_Missions[13].Mission_Point);
        Mission_Msg_Show_in_HomeScene(13);
    }

    public  void Cal_PlayServival10Times()
    {

        Custom_Mission_Archiev.My_Missions[14].Mission_Point++;
        Mission_Msg_Show(14);
    }

    public  void Cal_UseDaily3GunItemCount()
    {

        Custom_Mission_Archiev.My_Missions[15].Mission_Point++;

        Mission_Msg_Show(15);

    }

    public  void Cal_Upgrade_Skill3_Times()
    {

        Custom_Mission_Archiev.My_Missions[16].Mission_Point++;
        Mission_Msg_Show_in_HomeScene(16);


    }

    /// <summary>
    /// Besides mission 17, it raises two PlayerPrefs counters by one on each call, starting from 0.
    /// </summary>
    public  void Cal_PlayStage10Time()
    {

        Custom_Mission_Archiev.My_Missions[17].Mission_Point++;

        PlayerPrefs.SetInt("Boos_open_Level", PlayerPrefs.GetInt("Boos_open_Level", 0) + 1);
        PlayerPrefs.SetInt("Bonus_open_Level", PlayerPrefs.GetInt("Bonus_open_Level", 0) + 1);

        Mission_Msg_Show(17);
    }





}
