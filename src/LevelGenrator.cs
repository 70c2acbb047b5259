/*
 * Loads a stage level's settings from a text file in StreamingAssets and publishes them as static
 * fields plus two per-instance lists. Start picks the file from the saved CurrentLevelID and runs
 * the TextReader coroutine. That coroutine splits the file into '$'-separated sections, treats
 * each section's first non-blank line as a key, and hands the remaining lines to the matching
 * handler. In a continued game the Lap and Zombie handlers take their counts from lists saved on
 * InputManager.instance instead of the file. Zombie6 clears that continue flag, so the order of
 * sections in the file matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using System.IO;
using System.Globalization;

public class LevelGenrator : MonoBehaviour
{
    [HideInInspector]
    public Transform target;



    public Material FinishPointMetrial, pathMatrial,start_end_matrial;

    public Material[] Lava_hill_material;
    public Texture[] path_sprites;
    public Texture[] start_end_matrial_texture;
    public GameObject Start_point;

    /// <summary>
    /// Assigned in Start, not Awake, so it refers to this component only once Start has run; until
    /// then it keeps whatever was last assigned.
    /// </summary>
    public static LevelGenrator instance;

    /// <summary>
    /// These are static, so the values outlive scene loads until the next level file overwrites
    /// them; a level file without a given section leaves that field at its earlier value.
    /// </summary>
    [HideInInspector]
    public static int _TotalZombie;
    [HideInInspector]
    public static  int _TotalLap;
    [HideInInspector]
    public static  int _Lap1;
    [HideInInspector]
    public static int _Lap2;
    [HideInInspector]
    public static int _Lap3;
    [HideInInspector]
    public static int _Lap4;
    [HideInInspector]
    public static int _Lap5;
    [HideInInspector]
    public static int _Lap6;

    /// <summary>
    /// _Zombie1 to _Zombie6 always hold the per-type counts from the file, even when a continued
    /// game appends saved counts to TypeOfZombie_in_thisLevel instead.
    /// </summary>
    [HideInInspector]
    public static  int _Zombie1;
    [HideInInspector]
    public static  int _Zombie2;
    [HideInInspector]
    public static  int _Zombie3;
    [HideInInspector]
    public static int _Zombie4;
    [HideInInspector]
    public static int _Zombie5;
    [HideInInspector]
    public static int _Zombie6;

    [HideInInspector]
    public static int _Barrel;

    [HideInInspector]
    public static int _Zombie1_health;
    [HideInInspector]
    public static int _Zombie2_health;
    [HideInInspector]
    public static int _Zombie3_health;
    [HideInInspector]
    public static int _Zombie4_health;
    [HideInInspector]
    public static int _Zombie5_health;
    [HideInInspector]
    public static int _Zombie6_health;

    /// <summary>
    /// Tokens of the TypeOfZombie section's last data line, split on single spaces; set only when
    /// that section is present.
    /// </summary>
    [HideInInspector]
    public static  string[] _TypeOfZombie;
    /// <summary>
    /// Empty GameObjects created by ZombieSpawnPoint, which sets only their transforms; each call
    /// replaces the array with newly created objects.
    /// </summary>
    [HideInInspector]
    public GameObject[] _ZombieSpawnPoint;

    

    /// <summary>
    /// Index of the level within its band (IDs 0–19, 20–39, or 40 and up), starting at 1; Start
    /// adds the band offset back before building the file name.
    /// </summary>
    int L;

    /// <summary>
    /// One entry per Lap section, appended in file order, so index 0 belongs to whichever Lap
    /// section appears first; because handlers only append, Start clears the list before loading.
    /// </summary>
    [HideInInspector]
    public  List<int> LapWise_TotalZombies;
    /// <summary>
    /// One count per Zombie section, appended in file order just like LapWise_TotalZombies.
    /// </summary>
    [HideInInspector]
    public  List<int> TypeOfZombie_in_thisLevel;

    public void Start()
    {
      
        instance = this;
        // Only stage mode loads a level file, and the default makes a missing key count as stage
        // mode; in any other mode the lists keep their serialized contents and the statics their
        // previous values.
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL")
        {
            LapWise_TotalZombies.Clear();
            TypeOfZombie_in_thisLevel.Clear();

            if (PlayerPrefs.GetInt("CurrentLevelID", 0) >= 40)
            {
                print("above 40");
                // Every branch ends up reading L(ID+1).txt: for ID 45, L = 45 - 40 + 1 = 6 and the
                // file is L46.txt; for ID 0, L = 1 and the file is L1.txt. A negative ID matches
                // no branch and nothing loads.
                L = PlayerPrefs.GetInt("CurrentLevelID", 0) - 40 + 1;
                StartCoroutine(TextReader(L + 40));
            }
            else if (PlayerPrefs.GetInt("CurrentLevelID", 0) >= 20 && PlayerPrefs.GetInt("CurrentLevelID", 0) < 40)
            {
                print("between 20 to  40");
                L = PlayerPrefs.GetInt("CurrentLevelID", 0) - 20 + 1;
                StartCoroutine(TextReader(L + 20));
            }
            else if (PlayerPrefs.GetInt("CurrentLevelID", 0) >= 0 && PlayerPrefs.GetInt("CurrentLevelID", 0) < 20)
            {
                print("below 20");
                L = PlayerPrefs.GetInt("CurrentLevelID", 0) + 1;
                StartCoroutine(TextReader(L));
            }
        }
        

      
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Running as a coroutine lets the Android request be awaited across frames; on other platforms
    /// the whole file is read and parsed within the first step.
    /// </summary>
    IEnumerator TextReader(int lvl_no)
    {
        // On Android, streamingAssetsPath points inside the APK, which System.IO cannot open, so
        // the file is fetched through WWW; a failed request skips parsing and sets nothing.
        if(Application.platform == RuntimePlatform.Android)
        {
            print("read data - - - - ");
            WWW data = new WWW(Application.streamingAssetsPath+"/L"+lvl_no+".txt");
            yield return data;
            if (data.error == null)
            {
                // For the text "TotalLap\n2\n$Lap1\n5\n" the sections are "TotalLap\n2\n" and
                // "Lap1\n5\n"; splitting on newlines and dropping empty strings gives
                // ["TotalLap","2"] and ["Lap1","5"].
                string[] s = data.text.Split('$');
                for (int i = 0; i < s.Length; i++)
                {
                    string[] b = s[i].Split('\n');
                    b = b.Where(item => item != "").ToArray();
                    // The key must match a case exactly, so lines must end in '\n' alone because a
                    // trailing '\r' or space stays part of the key; unmatched keys are ignored.
                    switch (b[0])
                    {
                        case "TotalZombie":
                            // Removing the key line means each handler finds its first data line
                            // at index 0.
                            b = b.Where((item, index) => index != 0).ToArray();
                            TotalZombie(b);
                            break;

                        case "TotalLap":
                            b = b.Where((item, index) => index != 0).ToArray();
                            TotalLap(b);
                            break;

                        case "TypeOfZombie":
                            b = b.Where((item, index) => index != 0).ToArray();
                            TypeOfZombie(b);
                            break;
                        
                        case "Lap1":
                            b = b.Where((item, index) => index != 0).ToArray();
                            Lap1(b);
                            break;
                        
                        case "Lap2":
                            b = b.Where((item, index) => index != 0).ToArray();
                            Lap2(b);
                            break;
                        
                        case "Lap3":
                            b = b.Where((item, index) => index != 0).ToArray();
                            Lap3(b);
                            break;

                        case "Lap4":
                            b = b.Where((item, index) => index != 0).ToArray();
                            Lap4(b);
                            break;
                        
                        case "Lap5":
                            b = b.Where((item, index) => index != 0).ToArray();
                            Lap5(b);
                            break;
                        
                        case "Lap6":
                            b = b.Where((item, index) => index != 0).ToArray();
                            Lap6(b);
                            break;

                    case "Zombie1":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie1(b);
                        break;

                    case "Zombie2":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie2(b);
                        break;

                    case "Zombie3":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie3(b);
                        break;

                    case "Zombie4":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie4(b);
                        break;
                        
                    case "Zombie5":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie5(b);
                        break;

                    case "Zombie6":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie6(b);
                        break;

                        case "Barrel":
                            b = b.Where((item, index) => index != 0).ToArray();
                            Barrel(b);
                            break;

                        case "ZombieSpawnPoint":
                            b = b.Where((item, index) => index != 0).ToArray();
                            ZombieSpawnPoint(b);
                            break;
                       
                       

                    }

                }
            }
            // Releases the request once its text has been parsed, or once it has failed.
            data.Dispose();
        }
        else if(File.Exists(Application.streamingAssetsPath + "/L" + lvl_no + ".txt"))
        {
            // Same parsing as the Android branch but read straight from disk; when the file does
            // not exist the coroutine ends without setting anything.
            string[] s = File.ReadAllText(Application.streamingAssetsPath + "/L" + lvl_no + ".txt").Split('$');
            for (int i = 0; i < s.Length; i++)
            {
                string[] b = s[i].Split('\n');
                b = b.Where(item => item != "").ToArray();
                // This switch mirrors the Android one, so a new section type needs a case in both.
                switch (b[0])
                {
                    case "TotalZombie":
                        b = b.Where((item, index) => index != 0).ToArray();
                        TotalZombie(b);
                        break;

                    case "TotalLap":
                        b = b.Where((item, index) => index != 0).ToArray();
                        TotalLap(b);
                        break;

                    case "TypeOfZombie":
                        b = b.Where((item, index) => index != 0).ToArray();
                        TypeOfZombie(b);
                        break;

                    case "Lap1":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Lap1(b);
                        break;

                    case "Lap2":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Lap2(b);
                        break;

                    case "Lap3":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Lap3(b);
                        break;

                    case "Lap4":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Lap4(b);
                        break;

                    case "Lap5":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Lap5(b);
                        break;

                    case "Lap6":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Lap6(b);
                        break;

                    case "Zombie1":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie1(b);
                        break;

                    case "Zombie2":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie2(b);
                        break;

                    case "Zombie3":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie3(b);
                        break;

                    case "Zombie4":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie4(b);
                        break;

                    case "Zombie5":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie5(b);
                        break;

                    case "Zombie6":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Zombie6(b);
                        break;

                    case "Barrel":
                        b = b.Where((item, index) => index != 0).ToArray();
                        Barrel(b);
                        break;

                    case "ZombieSpawnPoint":
                        b = b.Where((item, index) => index != 0).ToArray();
                        ZombieSpawnPoint(b);
                        break;



                }

            }

        }
        
    }

    void TotalZombie(string[] totalzombie)
    {
        // Only the first data line is read. int.Parse throws FormatException on non-numeric text,
        // which ends the coroutine and leaves later sections unparsed.
        _TotalZombie = int.Parse(totalzombie[0]);
    }

    void TotalLap(string[] totallap)
    {
        _TotalLap = int.Parse(totallap[0]);
    }

    void TypeOfZombie(string[] typeofzombie)
    {
        // Each iteration overwrites _TypeOfZombie, so with several data lines only the last line's
        // tokens remain; with no data lines the field keeps its old value.
        for(int i = 0; i < typeofzombie.Length; i++)
        {
            _TypeOfZombie = typeofzombie[i].Split(' ');
        }
    }

    void Lap1(string[] lap1)
    {
        // The file value is stored in _Lap1 even when a continued game appends the saved count
        // instead.
        _Lap1 = int.Parse(lap1[0]);
        // While InputManager's continue flag is set, the count comes from its saved list at a
        // fixed index: 0 for Lap1, 1 for Lap2, and so on up to 5 for Lap6.
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            LapWise_TotalZombies.Add(InputManager.instance.Temp_LapWise_TotalZombies[0]);
        }
        else
            LapWise_TotalZombies.Add(_Lap1);
    }

    void Lap2(string[] lap2)
    {
        // Same pattern as Lap1, using saved index 1 when continuing.
        _Lap2 = int.Parse(lap2[0]);

        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            LapWise_TotalZombies.Add(InputManager.instance.Temp_LapWise_TotalZombies[1]);
        }
        else
            LapWise_TotalZombies.Add(_Lap2);
    }

    void Lap3(string[] lap3)
    {
        _Lap3 = int.Parse(lap3[0]);
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            LapWise_TotalZombies.Add(InputManager.instance.Temp_LapWise_TotalZombies[2]);
        }
        else
            LapWise_TotalZombies.Add(_Lap3);
    }

    void Lap4(string[] lap4)
    {
        _Lap4 = int.Parse(lap4[0]);
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            LapWise_TotalZombies.Add(InputManager.instance.Temp_LapWise_TotalZombies[3]);
        }
        else
            LapWise_TotalZombies.Add(_Lap4);
    }

    void Lap5(string[] lap5)
    {
        _Lap5 = int.Parse(lap5[0]);
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            LapWise_TotalZombies.Add(InputManager.instance.Temp_LapWise_TotalZombies[4]);
        }
        else
            LapWise_TotalZombies.Add(_Lap5);
    }

    void Lap6(string[] lap6)
    {
        _Lap6 = int.Parse(lap6[0]);
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            LapWise_TotalZombies.Add(InputManager.instance.Temp_LapWise_TotalZombies[5]);
        }
        else
            LapWise_TotalZombies.Add(_Lap6);
    }

    void Barrel(string[] barrel)
    {
        // Only the first data line is read as the barrel count.
        _Barrel = int.Parse(barrel[0]);
    }

    void Zombie1(string[] zombie1)
    {
        // Each data line has the form countHhealth: "12H300" splits on 'H' into ["12","300"],
        // giving a count of 12 and a health of 300. A line without 'H' has no second part, so the
        // health lookup throws.
        string[] school_zombie = zombie1[0].Split('H');
        _Zombie1 = int.Parse(school_zombie[0]);
        // When continuing, the count comes from the saved list at index 0, but the health is still
        // taken from the file.
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            TypeOfZombie_in_thisLevel.Add(InputManager.instance.Temp_TypeOfZombie_in_thisLevel[0]);
        }
        else
            TypeOfZombie_in_thisLevel.Add(_Zombie1);
        _Zombie1_health = int.Parse(school_zombie[1]);
    }

    void Zombie2(string[] zombie2)
    {
        // Same countHhealth format as Zombie1; the saved index is 1.
        string[] police_zombie = zombie2[0].Split('H');
        
        _Zombie2 = int.Parse(police_zombie[0]);
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            TypeOfZombie_in_thisLevel.Add(InputManager.instance.Temp_TypeOfZombie_in_thisLevel[1]);
        }
        else
            TypeOfZombie_in_thisLevel.Add(_Zombie2);
       
        _Zombie2_health = int.Parse(police_zombie[1]);
    }

    void Zombie3(string[] zombie3)
    {
        // Same format; the saved index is 2.
        string[] activeGuy_zombie = zombie3[0].Split('H');
       
        _Zombie3 = int.Parse(activeGuy_zombie[0]);
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            TypeOfZombie_in_thisLevel.Add(InputManager.instance.Temp_TypeOfZombie_in_thisLevel[2]);
        }
        else
            TypeOfZombie_in_thisLevel.Add(_Zombie3);
        
        _Zombie3_health = int.Parse(activeGuy_zombie[1]);
    }
    void Zombie4(string[] zombie4)
    {
        // Same format; the saved index is 3.
        string[] fat_zombie = zombie4[0].Split('H');

        _Zombie4 = int.Parse(fat_zombie[0]);
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            TypeOfZombie_in_thisLevel.Add(InputManager.instance.Temp_TypeOfZombie_in_thisLevel[3]);
        }
        else
            TypeOfZombie_in_thisLevel.Add(_Zombie4);
      
        _Zombie4_health = int.Parse(fat_zombie[1]);
    }

    void Zombie5(string[] zombie5)
    {
        // Same format; the saved index is 4.
        string[] muscleMan_zombie = zombie5[0].Split('H');
        
        _Zombie5 = int.Parse(muscleMan_zombie[0]);
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            TypeOfZombie_in_thisLevel.Add(InputManager.instance.Temp_TypeOfZombie_in_thisLevel[4]);
        }
        else
            TypeOfZombie_in_thisLevel.Add(_Zombie5);
      
        _Zombie5_health = int.Parse(muscleMan_zombie[1]);
    }

    void Zombie6(string[] zombie6)
    {
        string[] fatPolice_zombie = zombie6[0].Split('H');
        _Zombie6 = int.Parse(fatPolice_zombie[0]);
        // Besides taking the saved count at index 5, this branch clears the continue flag, so
        // later level loads read counts from the file. Lap and Zombie sections that come after
        // Zombie6 in the same file already see the flag cleared and use file values.
        if (InputManager.instance.continus_game_after_kill_player_flag)
        {
            TypeOfZombie_in_thisLevel.Add(InputManager.instance.Temp_TypeOfZombie_in_thisLevel[5]);
            InputManager.instance.continus_game_after_kill_player_flag = false;
        }
        else
            TypeOfZombie_in_thisLevel.Add(_Zombie6);
        _Zombie6_health = int.Parse(fatPolice_zombie[1]);
    }

    /// <summary>
    /// Each data line is "x y z rx ry rz", giving position and Euler rotation in degrees. Exactly
    /// one space between values is required, since empty tokens fail to parse. Values are read
    /// with a dot decimal, whatever the device locale.
    /// </summary>
    void ZombieSpawnPoint(string[] zombiespawnpoint)
    {
        // One empty GameObject is created in the active scene per data line; objects from an
        // earlier call are not destroyed here, only dropped from the array.
        _ZombieSpawnPoint = new GameObject[zombiespawnpoint.Length];
        for(int i = 0; i < zombiespawnpoint.Length;i++)
        {
            _ZombieSpawnPoint[i] = new GameObject();
            string[] zombiespawnpointPos = zombiespawnpoint[i].Split(' ');
           
            // For the line "0 1.5 10 0 90 0", the object is placed at (0, 1.5, 10) and rotated 90
            // degrees about Y.
            _ZombieSpawnPoint[i].transform.position = new Vector3(float.Parse(zombiespawnpointPos[0], CultureInfo.InvariantCulture), float.Parse(zombiespawnpointPos[1], CultureInfo.InvariantCulture), float.Parse(zombiespawnpointPos[2], CultureInfo.InvariantCulture));
            _ZombieSpawnPoint[i].transform.rotation = Quaternion.Euler(new Vector3(float.Parse(zombiespawnpointPos[3], CultureInfo.InvariantCulture), float.Parse(zombiespawnpointPos[4], CultureInfo.InvariantCulture), float.Parse(zombiespawnpointPos[5], CultureInfo.InvariantCulture)));

        }
        

    }
   
    
}
