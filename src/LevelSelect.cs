/*
 * Drives the level-select screen: it shows one area at a time, draws each level button as locked,
 * unlocked or ranked, and starts a chosen level. All progress lives in PlayerPrefs under keys
 * built from the area number and an index, such as "Area2_LockLevel_5", "Area2_Rank_5" and
 * "Area2_Lock_Stone_3", plus "Area_No" for the area on screen. Start unlocks the first level of
 * each area, shows the saved area and calls setLevelStatus. The left and right buttons change
 * "Area_No", swap the visible area and call setLevelStatus again. OnEnable pays out diamonds once
 * for each newly collected stone, and SelctLevel hands the chosen scene to HomeManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;


/// <summary>
/// Level buttons are shown through child indexes: on a level button, child 1 is the unlocked view
/// and child 2 the locked view. Inside child 1, child 1 is shown when there is no rank and child 2
/// holds the rank image.
/// </summary>
public class LevelSelect : MonoBehaviour
{

    /// <summary>
    /// Shows "Area  N", where N is the zero-based "Area_No" plus one; two spaces follow the word.
    /// </summary>
    public Text area_text;
    /// <summary>
    /// Area roots indexed by "Area_No". Each needs an Animator, and each needs a child at path
    /// 0/0/1/0, which is hidden during the slide animation.
    /// </summary>
    public GameObject[] Areas;
    /// <summary>
    /// Level buttons of area 1; element i matches the keys "Area1_LockLevel_i" and "Area1_Rank_i".
    /// Area_2 and Area_3 follow the same layout with the prefixes "Area2" and "Area3".
    /// </summary>
    public GameObject[] Area_1;
    /// <summary>
    /// Stone entries of area 1, read at indexes 0 to 4, so at least five are needed. Child 2 marks
    /// a stone as collected, and child 1 holds the stage and amount texts that OnEnable copies. The
    /// same layout applies to Area_2_Daimond and Area_3_Daimond.
    /// </summary>
    public GameObject[] Area_1_Daimond;
    public GameObject[] Area_2;
    public GameObject[] Area_2_Daimond;
    public GameObject[] Area_3;
    public GameObject[] Area_3_Daimond;
    public GameObject left_area_btn, right_area_btn;
    /// <summary>
    /// Read at indexes 0 to 4 for ranks S, A, B, C and D in that order, so it needs at least five
    /// sprites.
    /// </summary>
    public Sprite[] Rank_Sprite;
    public string Sceen_name;
    /// <summary>
    /// Its child 0 must hold Text components at child 2 (stage line) and child 4 (amount line).
    /// </summary>
    public GameObject CollectStonePanel;
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static LevelSelect instance;
    // Start is called before the first frame update
    void Start()
    {
        // Unity calls OnEnable before Start on the first activation, so instance is still unset
        // while that first OnEnable runs.
        instance = this;
        PlayerPrefs.SetInt("Area1_LockLevel_0", 1);
        area_text.text = "Area  " + (PlayerPrefs.GetInt("Area_No", 0) + 1);
        // Every area starts hidden with its Animator off, so only the saved area appears and no
        // slide animation plays on entry.
        for (int i = 0; i < Areas.Length; i++)
        {
            Areas[i].SetActive(false);
            Areas[i].GetComponent<Animator>().enabled = false;
        }
        // The left button is hidden on area 0 and the right button on the last area. Both are set
        // active only in the middle case. With a single area, only the left button is hidden.
        if (PlayerPrefs.GetInt("Area_No", 0) == 0)
        {
            left_area_btn.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Area_No", 0) == Areas.Length - 1)
        {
            right_area_btn.SetActive(false);
        }
        else
        {
            left_area_btn.SetActive(true);
            right_area_btn.SetActive(true);
        }
        // A saved "Area_No" that is outside the range of Areas throws here.
        Areas[PlayerPrefs.GetInt("Area_No", 0)].SetActive(true);
        PlayerPrefs.SetInt("Area1_LockLevel_0", 1);
        PlayerPrefs.SetInt("Area2_LockLevel_0", 1);
        // The first level of every area counts as unlocked, so moving into an area always leaves
        // at least level 0 playable.
        PlayerPrefs.SetInt("Area3_LockLevel_0", 1);

        setLevelStatus();
    }

    /// <summary>
    /// Pays out at most one stone per area each time the screen is enabled. For area i (1 up to
    /// Areas.Length) it takes the lowest stone j whose "_Lock_Stone_" flag is 1 and whose
    /// "_call_oneTime" flag is still 0. It sets that flag so the stone never pays again, fills the
    /// panel texts, and adds diamonds. The break only leaves the inner loop, so the next area is
    /// still checked.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 1; i <= Areas.Length; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                // A stone must be collected (flag 1) and not yet paid (oneTime 0); a stone that is
                // already paid is skipped.
                if ((PlayerPrefs.GetInt("Area" + i + "_Lock_Stone_" + j, 0) == 1 &&
                    (PlayerPrefs.GetInt("Area" + i + "_Lock_Stone_" + j + "_call_oneTime", 0) == 0)))
                {
                    // The one-time flag is written before the payout, so the same stone is never
                    // credited twice.
                    PlayerPrefs.SetInt("Area" + i + "_Lock_Stone_" + j + "_call_oneTime", 1);
                    if (i == 1)
                    {
                        // The stage line is built from the stone entry's own text at child 1/3;
                        // the amount line below copies the text at 1/1/0 with a leading "x ".
                        CollectStonePanel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "CLEAR  AREA " + i + "   STAGE " + Area_1_Daimond[j].transform.GetChild(1).GetChild(3).GetComponent<Text>().text;
                        CollectStonePanel.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "x " + Area_1_Daimond[j].transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>().text;
                        // Area 1 pays 20 × (j + 1), so stone 0 gives 20 and stone 4 gives 100.
                        // Area 2 pays 25 × (j + 1) and any later area pays 30 × (j + 1); for j = 2
                        // that is 50 and 90.
                        PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond", 0) + (20 * (j + 1)));
                    }
                    else if (i == 2)
                    {
                        CollectStonePanel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "CLEAR  AREA " + i + "   STAGE " + Area_2_Daimond[j].transform.GetChild(1).GetChild(3).GetComponent<Text>().text;
                        CollectStonePanel.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "x " + Area_2_Daimond[j].transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>().text;
                        PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond", 0) + (25 * (j + 1)));
                    }
                    else
                    {
                        CollectStonePanel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "CLEAR  AREA " + i + "   STAGE " + Area_3_Daimond[j].transform.GetChild(1).GetChild(3).GetComponent<Text>().text;
                        CollectStonePanel.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "x " + Area_3_Daimond[j].transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>().text;
                        PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond", 0) + (30 * (j + 1)));
                    }
                    // Called after each payout, once the new "TotalDaimond" value has been saved.
                    HomeManager.instance.set_coin_n_daimond_value();
                    break;
                }
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Redraws only the area stored in "Area_No" (0, 1 or 2); any other value changes nothing. The
    /// lock, rank and stone keys are read again on every call, so it must run after "Area_No"
    /// changes, as the area buttons do.
    /// </summary>
    public void setLevelStatus()
    {

        if (PlayerPrefs.GetInt("Area_No", 0) == 0)
        {
            for (int i = 0; i < Area_1.Length; i++)
            {
                // GetInt without a default returns 0 for a missing key, so a level that was never
                // unlocked is drawn as locked.
                if (PlayerPrefs.GetInt("Area1_LockLevel_" + i) == 0)
                {
                    Area_1[i].transform.GetChild(1).gameObject.SetActive(false);
                    Area_1[i].transform.GetChild(2).gameObject.SetActive(true);

                }
                else
                {
                    Area_1[i].transform.GetChild(1).gameObject.SetActive(true);
                    Area_1[i].transform.GetChild(2).gameObject.SetActive(false);
                    // Ranks S, A, B, C and D map to Rank_Sprite 0 to 4; for example "B" shows
                    // Rank_Sprite[2]. Any other string, including an empty or missing rank, falls
                    // to the final else and shows the no-rank view.
                    if (PlayerPrefs.GetString("Area1_Rank_" + i) == "S")
                    {
                        Area_1[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_1[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_1[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[0];
                    }
                    else if (PlayerPrefs.GetString("Area1_Rank_" + i) == "A")
                    {
                        Area_1[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_1[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_1[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[1];
                    }
                    else if (PlayerPrefs.GetString("Area1_Rank_" + i) == "B")
                    {
                        Area_1[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_1[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_1[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[2];
                    }
                    else if (PlayerPrefs.GetString("Area1_Rank_" + i) == "C")
                    {
                        Area_1[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_1[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_1[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[3];
                    }
                    else if (PlayerPrefs.GetString("Area1_Rank_" + i) == "D")
                    {
                        Area_1[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_1[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_1[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[4];
                    }
                    else
                    {
                        Area_1[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
                        Area_1[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
                    }
                }
            }
            // Stone markers are only switched on here, never off, so a marker stays visible until
            // the object is reset some other way.
            if (PlayerPrefs.GetInt("Area1_Lock_Stone_0", 0) == 1)
            {
                Area_1_Daimond[0].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area1_Lock_Stone_1", 0) == 1)
            {
                Area_1_Daimond[1].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area1_Lock_Stone_2", 0) == 1)
            {
                Area_1_Daimond[2].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area1_Lock_Stone_3", 0) == 1)
            {
                Area_1_Daimond[3].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area1_Lock_Stone_4", 0) == 1)
            {
                Area_1_Daimond[4].transform.GetChild(2).gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Area_No", 0) == 1)
        {
            // Same drawing as area 1, using Area_2 and the "Area2_" keys.
            for (int i = 0; i < Area_2.Length; i++)
            {
                if (PlayerPrefs.GetInt("Area2_LockLevel_" + i) == 0)
                {
                    Area_2[i].transform.GetChild(1).gameObject.SetActive(false);
                    Area_2[i].transform.GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    Area_2[i].transform.GetChild(1).gameObject.SetActive(true);
                    Area_2[i].transform.GetChild(2).gameObject.SetActive(false);
                    if (PlayerPrefs.GetString("Area2_Rank_" + i) == "S")
                    {
                        Area_2[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_2[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_2[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[0];
                    }
                    else if (PlayerPrefs.GetString("Area2_Rank_" + i) == "A")
                    {
                        Area_2[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_2[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_2[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[1];
                    }
                    else if (PlayerPrefs.GetString("Area2_Rank_" + i) == "B")
                    {
                        Area_2[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_2[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_2[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[2];
                    }
                    else if (PlayerPrefs.GetString("Area2_Rank_" + i) == "C")
                    {
                        Area_2[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_2[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_2[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[3];
                    }
                    else if (PlayerPrefs.GetString("Area2_Rank_" + i) == "D")
                    {
                        Area_2[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_2[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_2[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[4];
                    }
                    else
                    {
                        Area_2[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
                        Area_2[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
                    }
                }
            }

            if (PlayerPrefs.GetInt("Area2_Lock_Stone_0", 0) == 1)
            {
                Area_2_Daimond[0].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area2_Lock_Stone_1", 0) == 1)
            {
                Area_2_Daimond[1].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area2_Lock_Stone_2", 0) == 1)
            {
                Area_2_Daimond[2].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area2_Lock_Stone_3", 0) == 1)
            {
                Area_2_Daimond[3].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area2_Lock_Stone_4", 0) == 1)
            {
                Area_2_Daimond[4].transform.GetChild(2).gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Area_No", 0) == 2)
        {
            // Same drawing as area 1, using Area_3 and the "Area3_" keys.
            for (int i = 0; i < Area_3.Length; i++)
            {
                if (PlayerPrefs.GetInt("Area3_LockLevel_" + i) == 0)
                {
                    Area_3[i].transform.GetChild(1).gameObject.SetActive(false);
                    Area_3[i].transform.GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    Area_3[i].transform.GetChild(1).gameObject.SetActive(true);
                    Area_3[i].transform.GetChild(2).gameObject.SetActive(false);
                    if (PlayerPrefs.GetString("Area3_Rank_" + i) == "S")
                    {
                        Area_3[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_3[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_3[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[0];
                    }
                    else if (PlayerPrefs.GetString("Area3_Rank_" + i) == "A")
                    {
                        Area_3[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_3[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_3[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[1];
                    }
                    else if (PlayerPrefs.GetString("Area3_Rank_" + i) == "B")
                    {
                        Area_3[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_3[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_3[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[2];
                    }
                    else if (PlayerPrefs.GetString("Area3_Rank_" + i) == "C")
                    {
                        Area_3[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_3[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_3[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[3];
                    }
                    else if (PlayerPrefs.GetString("Area3_Rank_" + i) == "D")
                    {
                        Area_3[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        Area_3[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                        Area_3[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().sprite = Rank_Sprite[4];
                    }
                    else
                    {
                        Area_3[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
                        Area_3[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
                    }
                }
            }

            if (PlayerPrefs.GetInt("Area3_Lock_Stone_0", 0) == 1)
            {
                Area_3_Daimond[0].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area3_Lock_Stone_1", 0) == 1)
            {
                Area_3_Daimond[1].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area3_Lock_Stone_2", 0) == 1)
            {
                Area_3_Daimond[2].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area3_Lock_Stone_3", 0) == 1)
            {
                Area_3_Daimond[3].transform.GetChild(2).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Area3_Lock_Stone_4", 0) == 1)
            {
                Area_3_Daimond[4].transform.GetChild(2).gameObject.SetActive(true);
            }

        }
    }
    
    /// <summary>
    /// Finishes after a 0.1 s wait; the level handlers start it once the selection has been saved.
    /// </summary>
    IEnumerator Show_intertitial_after_click_sound()
    {
        yield return new WaitForSeconds(.1f);
    }
    /// <summary>
    /// Level ids are global across areas: 0–19 is area 1, 20–39 is area 2, and 40 or more is area
    /// 3. For example, id 45 checks "Area3_LockLevel_5", stores "LevelID" 5 and "CurrentLevelID"
    /// 45, and sets the scene "AreaScene_3". A locked or negative id changes no level keys, but the
    /// click sound plays and "useableGun" is written first.
    /// </summary>
    public void SelctLevel(int Level_id)
    {
        HomeManager.instance.BtnClickSound();
        // The equipped gun count is saved on every click, even when the level turns out to be
        // locked.
        PlayerPrefs.SetInt("useableGun", HomeManager.instance.Equipped_Guns.Count);
        print("mnbvbvvbj use gyn - - - - - > " + PlayerPrefs.GetInt("useableGun", 0));
        if (Level_id >= 40)
        {
            if (PlayerPrefs.GetInt("Area3_LockLevel_" + (Level_id - 40)) == 1)
            {
                PlayerPrefs.SetInt("CurrentLevelID", Level_id);
                HomeManager.instance.Sceen_name = "AreaScene_3";
                // The scene name is set on HomeManager before its loading panel is shown.
                HomeManager.instance.Loading_panel.SetActive(true);

                PlayerPrefs.SetInt("LevelID", Level_id - 40);
                // "LastCurrentLevel" keeps the highest global id started. Opening id 12 after 25
                // leaves it at 25.
                if ( PlayerPrefs.GetInt("LastCurrentLevel",0) <= Level_id)
                {
                    PlayerPrefs.SetInt("LastCurrentLevel",Level_id);
                }
                StartCoroutine(Show_intertitial_after_click_sound());

            }
        }
        else if (Level_id >= 20 && Level_id < 40)
        {
            if (PlayerPrefs.GetInt("Area2_LockLevel_" + (Level_id - 20)) == 1)
            {
                PlayerPrefs.SetInt("CurrentLevelID", Level_id);

                HomeManager.instance.Sceen_name = "AreaScene_2";
                HomeManager.instance.Loading_panel.SetActive(true);

                PlayerPrefs.SetInt("LevelID", Level_id - 20);
                if ( PlayerPrefs.GetInt("LastCurrentLevel",0) <= Level_id)
                {
                    PlayerPrefs.SetInt("LastCurrentLevel",Level_id);
                }
                StartCoroutine(Show_intertitial_after_click_sound());
            }
        }
        else if (Level_id >= 0 && Level_id < 20)
        {
            if (PlayerPrefs.GetInt("Area1_LockLevel_" + Level_id) == 1)
            {
                PlayerPrefs.SetInt("CurrentLevelID", Level_id);

                HomeManager.instance.Sceen_name = "DemoScene 2";
                HomeManager.instance.Loading_panel.SetActive(true);

                PlayerPrefs.SetInt("LevelID", Level_id);
                if ( PlayerPrefs.GetInt("LastCurrentLevel",0) <= Level_id)
                {
                    PlayerPrefs.SetInt("LastCurrentLevel",Level_id);
                }
                StartCoroutine(Show_intertitial_after_click_sound());

            }
        }
    }
    /// <summary>
    /// Moves one area back and does nothing on area 0. Both buttons are shown, then left is hidden
    /// when moving from area 1 to area 0.
    /// </summary>
    public void Click_on_left_areaBtn()
    {
        HomeManager.instance.BtnClickSound();
        if (PlayerPrefs.GetInt("Area_No", 0) > 0)
        {
            // Any alert left over from a blocked right click is hidden when moving left.
            HomeManager.instance.Equipped_alert.SetActive(false);
            left_area_btn.SetActive(true);
            right_area_btn.SetActive(true);
            if (PlayerPrefs.GetInt("Area_No", 0) == 1)
            {
                left_area_btn.SetActive(false);
            }
            // The old area's Animator is stopped before it is hidden, and "Area_No" is saved
            // before setLevelStatus runs, so the new area is the one redrawn.
            int exist_Area_no = PlayerPrefs.GetInt("Area_No", 0);
            Areas[exist_Area_no].GetComponent<Animator>().enabled = false;
            int future_Area_no = exist_Area_no - 1;
            PlayerPrefs.SetInt("Area_No", future_Area_no);
            Areas[exist_Area_no].SetActive(false);
            area_text.text = "Area  " + (future_Area_no + 1);
            Areas[future_Area_no].SetActive(true);
            // The nested child is hidden during the slide; show_Slider turns it back on 0.5 s
            // later.
            Areas[future_Area_no].transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
            Areas[future_Area_no].GetComponent<Animator>().enabled = true;
            // Layer -1 and normalized time 0 restart the clip from its start, even if it played
            // before.
            Areas[future_Area_no].GetComponent<Animator>().Play("Area_move_from_Left", -1, 0f);
            StartCoroutine(show_Slider(future_Area_no));
            setLevelStatus();

        }
    }
    /// <summary>
    /// Moves one area forward, but only when the current area's gate key "Area1_LockLevel_20" or
    /// "Area2_LockLevel_20" is 1. Otherwise it shows an alert for 1.5 s instead.
    /// </summary>
    public void Click_on_right_areaBtn()
    {
        HomeManager.instance.BtnClickSound();
        if (PlayerPrefs.GetInt("Area_No", 0) < Areas.Length - 1)
        {
            // Both gate keys default to 0 when missing, so the move stays blocked until the key is
            // written.
            if (PlayerPrefs.GetInt("Area_No", 0) == 0 && PlayerPrefs.GetInt("Area1_LockLevel_20", 0) == 0)
            {
                print("alert msg");
                HomeManager.instance.Equipped_alert.SetActive(true);
                HomeManager.instance.Equipped_alert.transform.GetChild(0).GetComponent<Text>().text = "Need to complete Area 1.";
                // The coroutine is started and stopped by name, so this stop cancels the hide
                // timer of an earlier alert; see Destroy_alerts.
                StopCoroutine("Destroy_alerts");
                StartCoroutine("Destroy_alerts", HomeManager.instance.Equipped_alert);
            }
            else if (PlayerPrefs.GetInt("Area_No", 0) == 1 && PlayerPrefs.GetInt("Area2_LockLevel_20", 0) == 0)
            {
                print("alert msg");
                HomeManager.instance.Equipped_alert.SetActive(true);
                HomeManager.instance.Equipped_alert.transform.GetChild(0).GetComponent<Text>().text = "Need to complete Area 2.";
                StopCoroutine("Destroy_alerts");
                StartCoroutine("Destroy_alerts", HomeManager.instance.Equipped_alert);
            }
            else
            {
                right_area_btn.SetActive(true);
                left_area_btn.SetActive(true);
                // When moving into the last area, the right button is hidden; the check uses the
                // old index, so Length - 2 means the next area is the last.
                if (PlayerPrefs.GetInt("Area_No", 0) == Areas.Length - 2)
                {
                    right_area_btn.SetActive(false);
                }
                int exist_Area_no = PlayerPrefs.GetInt("Area_No", 0);
                Areas[exist_Area_no].GetComponent<Animator>().enabled = false;
                int future_Area_no = exist_Area_no + 1;
                // The new index is saved before setLevelStatus, which reads it to choose which
                // area to draw.
                PlayerPrefs.SetInt("Area_No", future_Area_no);
                Areas[exist_Area_no].SetActive(false);
                area_text.text = "Area  " + (future_Area_no + 1);
                Areas[future_Area_no].SetActive(true);
                Areas[future_Area_no].transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
                Areas[future_Area_no].GetComponent<Animator>().enabled = true;
                // Same slide sequence as the left button, using the "Area_move_from_right" clip.
                Areas[future_Area_no].GetComponent<Animator>().Play("Area_move_from_right", -1, 0f);
                StartCoroutine(show_Slider(future_Area_no));
                setLevelStatus();
            }
        }
    }
    /// <summary>
    /// Hides the alert after 1.5 s. Each click starts the timer again.
    /// </summary>
    IEnumerator Destroy_alerts(GameObject alerts)
    {
        yield return new WaitForSeconds(1.5f);
        // Hides whichever object was passed in, even if it was shown again in the meantime by a
        // start that was not cancelled.
        alerts.SetActive(false);
    }
    /// <summary>
    /// Takes the area index as an argument instead of reading "Area_No", so the child of the area
    /// opened by that click is shown after 0.5 s.
    /// </summary>
    IEnumerator show_Slider(int new_posi)
    {
        yield return new WaitForSeconds(.5f);
        Areas[new_posi].transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
    }
}
