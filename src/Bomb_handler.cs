/*
 * Turns a thrown bomb into an explosion on its first collision with anything not tagged Player. A
 * shared InputManager flag gates the trigger, so while one blast sequence runs, further collisions
 * are ignored. The collision spawns a kill-area object sized by game mode and area, then starts
 * cameraShaking, which plays the shake, fire effect and sound. After half a second it clears the
 * shared bomb flags and destroys the bomb and its effect. GameComplete separately writes level
 * unlocks, ranks and area progress to PlayerPrefs, then fills the level-complete panel after three
 * seconds.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public class Bomb_handler : MonoBehaviour
{
    /// <summary>
    /// Enemy array indexed by wait_for_zombie_destroy.
    /// </summary>
    GameObject[] enemy_count;
    /// <summary>
    /// Holds this bomb's own transform after impact, so it tracks the bomb rather than storing a
    /// fixed point; cameraShaking reads its position for the effect.
    /// </summary>
    Transform Bomb_hitpoint;
    /// <summary>
    /// Prefab cloned once per blast and moved to the impact point.
    /// </summary>
    public GameObject Bomb_Zombie_kill_Area;
    GameObject Bomb_Zombie_kill_Area_temp;

    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Detonates only when the shared trigger flag is clear and the other object is not the player.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // cameraShaking sets this back to false half a second later, so collisions in that window
        // are ignored.
        if(!InputManager.instance.Bomb_Kill_handler_triger_flag)
        {
            if (collision.gameObject.tag != "Player")
            {
                InputManager.instance.Bomb_Kill_handler_triger_flag = true;
                Bomb_hitpoint = gameObject.transform;
                // Removing the Rigidbody stops the bomb moving under physics, so the blast stays
                // where it hit.
                Destroy(GetComponent<Rigidbody>());
                StartCoroutine(cameraShaking());
                // Instantiated at the prefab's default position and then moved to the bomb, so the
                // position line must follow.
                Bomb_Zombie_kill_Area_temp = Instantiate(Bomb_Zombie_kill_Area);
                Bomb_Zombie_kill_Area_temp.transform.position = Bomb_hitpoint.transform.position;
                // Kill-area size: BOSS mode with boss_kill_flag_for_blast gives 28x5x5 and BOSS
                // without it gives 5x5x5. Other modes give 9x9x9 in Area_No 2 and 5x5x5 otherwise.
                // With no stored mode, STAGE_LEVEL is used.
                if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BOSS")
                {
                    if (InputManager.instance.boss_kill_flag_for_blast)
                    {
                        Bomb_Zombie_kill_Area_temp.transform.localScale = new Vector3(28, 5, 5);
                    }
                    else
                    {
                        Bomb_Zombie_kill_Area_temp.transform.localScale = new Vector3(5, 5, 5);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetInt("Area_No", 0) == 2)
                    {
                        Bomb_Zombie_kill_Area_temp.transform.localScale = new Vector3(9, 9, 9);
                    }
                    else
                    {
                        Bomb_Zombie_kill_Area_temp.transform.localScale = new Vector3(5, 5, 5);
                    }
                }
            }
        }
        
        
    }
    /// <summary>
    /// Area_No 0 writes Area1 keys, 1 writes Area2 keys, and any other value writes Area3 keys. For
    /// example, finishing LevelID 3 in area 0 sets Area1_LockLevel_4 to 1 and Area1_Rank_3 to the
    /// current rank string.
    /// </summary>
    IEnumerator GameComplete()
    {

        if (PlayerPrefs.GetInt("Area_No", 0) == 0)
        {
            PlayerPrefs.SetInt("Area1_LockLevel_" + (PlayerPrefs.GetInt("LevelID", 0) + 1), 1);
            PlayerPrefs.SetString("Area1_Rank_" + PlayerPrefs.GetInt("LevelID"), InputManager.instance.Rank_str);
            // Stones follow stored level unlocks: LockLevel 4, 8, 12, 16 and 20 open stones 0 to
            // 4, and level 20 also moves Area_No to 1 and opens Area2 level 0.
            if (PlayerPrefs.GetInt("Area1_LockLevel_4", 0) == 1)
            {
                PlayerPrefs.SetInt("Area1_Lock_Stone_0", 1);

            }
            if (PlayerPrefs.GetInt("Area1_LockLevel_8", 0) == 1)
            {
                PlayerPrefs.SetInt("Area1_Lock_Stone_1", 1);

            }
            if (PlayerPrefs.GetInt("Area1_LockLevel_12", 0) == 1)
            {
                PlayerPrefs.SetInt("Area1_Lock_Stone_2", 1);

            }
            if (PlayerPrefs.GetInt("Area1_LockLevel_16", 0) == 1)
            {
                PlayerPrefs.SetInt("Area1_Lock_Stone_3", 1);

            }
            if (PlayerPrefs.GetInt("Area1_LockLevel_20", 0) == 1)
            {
                PlayerPrefs.SetInt("Area1_Lock_Stone_4", 1);
                PlayerPrefs.SetInt("Area_No", 1);
                PlayerPrefs.SetInt("Area2_LockLevel_0", 1);
            }
        }
        else if (PlayerPrefs.GetInt("Area_No", 0) == 1)
        {
            PlayerPrefs.SetInt("Area2_LockLevel_" + (PlayerPrefs.GetInt("LevelID", 0) + 1), 1);
            PlayerPrefs.SetString("Area2_Rank_" + PlayerPrefs.GetInt("LevelID"), InputManager.instance.Rank_str);
            // Area 2 uses thresholds 5 and 10; reaching 10 moves Area_No to 2 and opens Area3
            // level 0.
            if (PlayerPrefs.GetInt("Area2_LockLevel_5", 0) == 1)
            {
                PlayerPrefs.SetInt("Area2_Lock_Stone_0", 1);
            }
            if (PlayerPrefs.GetInt("Area2_LockLevel_10", 0) == 1)
            {
                PlayerPrefs.SetInt("Area2_Lock_Stone_1", 1);
                PlayerPrefs.SetInt("Area_No", 2);
                PlayerPrefs.SetInt("Area3_LockLevel_0", 1);
            }
        }
        else
        {
            // Covers Area_No 2 and higher; reaching level 10 moves Area_No to 3 and opens Area4
            // level 0.
            PlayerPrefs.SetInt("Area3_LockLevel_" + (PlayerPrefs.GetInt("LevelID", 0) + 1), 1);
            PlayerPrefs.SetString("Area3_Rank_" + PlayerPrefs.GetInt("LevelID"), InputManager.instance.Rank_str);
            if (PlayerPrefs.GetInt("Area3_LockLevel_5", 0) == 1)
            {
                PlayerPrefs.SetInt("Area3_Lock_Stone_0", 1);

            }
            if (PlayerPrefs.GetInt("Area3_LockLevel_10", 0) == 1)
            {
                PlayerPrefs.SetInt("Area3_Lock_Stone_1", 1);
                PlayerPrefs.SetInt("Area_No", 3);
                PlayerPrefs.SetInt("Area4_LockLevel_0", 1);

            }
        }


        // The panel fills after three seconds, and child indexes 1, 2, 4, 5, 6 and 9 must match
        // the panel's hierarchy order.
        yield return new WaitForSeconds(3f);
        InputManager.instance.Level_Complete_Panel.SetActive(true);
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "Kill  :  " + InputManager.instance.kill_count;
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "HeadShot  :  " + InputManager.instance.HeadShot_count;

        print(" o o o o  - - - - - - >> > >  > " + (Player.instance.Health_Player - HealthManager.instance.health));

        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "Damage  :  " + HealthManager.instance.DamageHealth;
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(5).GetComponent<Text>().text = "Score  :  " + FundSystem.instance.fund;
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(6).GetComponent<Text>().text = "Coin  :  " + 500;
        
        print("rank modulo - - - >" + (int)InputManager.instance.rank_modulo);

        // rank_modulo is truncated to int to index Rank_Sprite, so it must be within the array's
        // bounds.
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().sprite = InputManager.instance.Rank_Sprite[(int)InputManager.instance.rank_modulo];
        // LevelID advances last, so every key above uses the level just finished.
        PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("LevelID", 0) + 1);
        
    }
    /// <summary>
    /// Waits two seconds, then destroys entry i of enemy_count.
    /// </summary>
    IEnumerator wait_for_zombie_destroy( int i)
    {
        yield return new WaitForSeconds(2f);
        Destroy(enemy_count[i]);
    }
    IEnumerator cameraShaking()
    {
        // The Player object's first child must carry the Animator; it is enabled only for the
        // shake and disabled again after the wait.
        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetComponent<Animator>().enabled = true;
        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetComponent<Animator>().Play("CameraShakeAnim", -1, 0f);
        // Spawned at the bomb with a fixed rotation, and scaled 4x only in BOSS mode when
        // boss_kill_flag_for_blast is set.
        GameObject bomb_blast_effect=Instantiate(InputManager.instance.Bomb_FireEffect, Bomb_hitpoint.position, Quaternion.Euler(new Vector3(-57, 90, -90)));
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BOSS")
        {
            if (InputManager.instance.boss_kill_flag_for_blast)
            {
                bomb_blast_effect.transform.localScale = new Vector3(4, 4, 4);
            }
           
        }
        // The audio source is enabled before PlayOneShot so the blast sound can play.
        FirstPersonController.instance.m_AudioSource.enabled = true;
        FirstPersonController.instance.m_AudioSource.PlayOneShot(FirstPersonController.instance.bomb_blast_sound);
        // After half a second every bomb flag resets so the next bomb can detonate. Destroy takes
        // effect at frame end, so the effect is still destroyed on the following line.
        yield return new WaitForSeconds(.5f);
        InputManager.instance.Bomb_Kill_handler_triger_flag = false;
        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetComponent<Animator>().enabled = false;
        Player.B_omb_flag = false;
        InputManager.instance.bomb_flag = false;
        Destroy(this.gameObject);
        Destroy(bomb_blast_effect);
    }
}
