/*
 * Spawns the local player at the spawn point, hides the lobby camera and UI, shows the in-game UI
 * and points the enemy spawner at the new player. When play resumes after the player died, it
 * freezes time, shows the tap-to-continue panel and walks the zombies kept in InputManager: live
 * chasing ones are retargeted at the new player and put back on the NavMesh, the rest are
 * destroyed. BackOnWalkAnim picks a walk trigger from the zombie's stored reaction name, then an
 * attack trigger from which body parts remain active. State is shared through static InputManager
 * and EnemySpawner fields.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class NetworkManager : MonoBehaviour
{
    [SerializeField] string version = "v0.0.1" ;
    [SerializeField] string roomName = "zombie-fps-test" ;
    [SerializeField] string playerName = "Player" ;

    [SerializeField] List<GameObject> players = new List<GameObject>();
    /// <summary>
    /// Returns the serialized list itself, not a copy, so callers can add or remove entries.
    /// </summary>
    public List<GameObject> Players => players;

    public GameObject player ;
    public Transform spawnPoint ;
    public GameObject enemySpawner ;
    public GameObject lobbyCam ;
    public GameObject lobbyUI ;
    public GameObject inGameUI ;
    public Text statusText ;

    /// <summary>
    /// Set in Start and handed to the spawner and to revived zombies as their target.
    /// </summary>
    [HideInInspector] public GameObject playerObj ;

    /// <summary>
    /// Assigned only in Start, so it stays null until that runs; a later Start overwrites it.
    /// </summary>
    public static NetworkManager instance ;

    public void Start()
    {

        instance = this;
        this.lobbyCam.SetActive(false);
        this.lobbyUI.SetActive(false);

        // Resets the input and pause state so the pause button works again for the new player.
        InputManager.fire_flag_during_walk = false;
        InputManager.instance.preventPausePAnel = false;
        InputManager.instance.Pause_btn.GetComponent<Button>().interactable = true;


        // Only x and z come from the spawn point and height is forced to 0, e.g. a spawn point at
        // (5, 2, 8) gives (5, 0, 8).
        playerObj = Instantiate(player, new Vector3(spawnPoint.position.x, 0, spawnPoint.position.z), spawnPoint.rotation);

        inGameUI.SetActive(true);
        this.enemySpawner.SetActive(true);

        // Must follow the Instantiate call so the spawner targets this instance and not the
        // prefab.
        this.enemySpawner.GetComponent<EnemySpawner>().target = playerObj;

        if (InputManager.instance.continus_game_after_kill_player_flag == true)
        {
            print("InputManager.Player_dead_remain_Zombie.Count- - ------>" + InputManager.Player_dead_remain_Zombie.Count);

            // Freezes time-scaled updates; nothing in this method sets the scale back.
            Time.timeScale = 0;
            InputManager.instance.Tap_to_continue_panel.SetActive(true);
            if (InputManager.Player_dead_remain_Zombie.Count > 0)
            {


                // Destroy does not remove entries, so destroyed zombies stay in the list after
                // this loop.
                for (int zombieNo = 0; zombieNo < InputManager.Player_dead_remain_Zombie.Count; zombieNo++)
                {

                    // Stops once the spawner's count matches its created total; the entries not
                    // yet reached are neither revived nor destroyed.
                    if(EnemySpawner.count_Zombie == EnemySpawner.temp_no_of_zombie_created_1)
                    {
                        break;
                    }
                   

                    print("name - - - >>>> " + InputManager.Player_dead_remain_Zombie[zombieNo].name + " ---Should_update----- >>> "+ InputManager.Player_dead_remain_Zombie[zombieNo].GetComponent<Chasing>().shouldUpdate+"---->>>Health ----- >>>>> "+ InputManager.Player_dead_remain_Zombie[zombieNo].GetComponent<HealthManager>().health + " --- >>>>>>>");
                    // A zombie is revived only while it is still chasing and has health above 0;
                    // any other zombie is destroyed in the else branch.
                    if (InputManager.Player_dead_remain_Zombie[zombieNo].GetComponent<Chasing>().shouldUpdate == true && InputManager.Player_dead_remain_Zombie[zombieNo].GetComponent<HealthManager>().health > 0)
                    {


                        InputManager.Player_dead_remain_Zombie[zombieNo].GetComponent<Chasing>().target = playerObj;

                        InputManager.Player_dead_remain_Zombie[zombieNo].SetActive(true);


                        GameObject zombie = InputManager.Player_dead_remain_Zombie[zombieNo];
                        zombie.GetComponent<Chasing>().isAttacking = false;
                        // The agent is enabled before its destination is set, because a disabled
                        // agent cannot take a destination.
                        InputManager.Player_dead_remain_Zombie[zombieNo].GetComponent<NavMeshAgent>().enabled = true;
                        // Aims at wherever the first object tagged Player stands right now; this
                        // code does not refresh the target later.
                        InputManager.Player_dead_remain_Zombie[zombieNo].GetComponent<NavMeshAgent>().destination = GameObject.FindGameObjectWithTag("Player").transform.position;
                        
                        // Only zombies farther than 3 units get a walk trigger; closer ones keep
                        // their current animation.
                        if (zombie.GetComponent<Chasing>().distan > 3)
                        {
                            BackOnWalkAnim(zombie);
                        }
                    }
                    else
                    {
                        Destroy(InputManager.Player_dead_remain_Zombie[zombieNo]);
                    }

                }

            }
            else
            {
               print("move to next call krav - - - - ->>>");
            }
        
  
        }


    }


    /// <summary>
    /// Sets a walk trigger and then, depending on which body parts are missing, at most one attack
    /// trigger on the zombie's Animator.
    /// </summary>
    public void BackOnWalkAnim(GameObject zombie)
    {
        //---------- Walk Mode Set------


        print("---- > zombie name - -- >> " + zombie.name + "        - -- - - >>zombie.GetComponent<Chasing>().anim_reaction_name---->>>>"+ zombie.GetComponent<Chasing>().anim_reaction_name);
        // Any name not matched below, including Walk3, falls through to the Walk1 trigger.
        if (zombie.GetComponent<Chasing>().anim_reaction_name == "Walk1")
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk1");


        }
        else if (zombie.GetComponent<Chasing>().anim_reaction_name == "Walk2")
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk2");


        }
        else if (zombie.GetComponent<Chasing>().anim_reaction_name == "Walk4")
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk4");


        }
        else if (zombie.GetComponent<Chasing>().anim_reaction_name == "Walk5")
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk5");


        }
        else if (zombie.GetComponent<Chasing>().anim_reaction_name == "Walk6")
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk6");


        }
        else if (zombie.GetComponent<Chasing>().anim_reaction_name == "Walk7")
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk7");


        }
        else if (zombie.GetComponent<Chasing>().anim_reaction_name == "Walk8")
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk8");


        }
        else if (zombie.GetComponent<Chasing>().anim_reaction_name == "Walk9")
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk9");


        }
        else if (zombie.GetComponent<Chasing>().anim_reaction_name == "Walk10")
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk10");


        }
        else
        {

            zombie.GetComponent<Animator>().SetTrigger("Walk1");


        }

        //----OnBack Set Attack ------------

        if (zombie.GetComponent<Chasing>().body_parts[2].activeSelf == false && zombie.GetComponent<Chasing>().body_parts[3].activeSelf && zombie.GetComponent<Chasing>().body_parts[4].activeSelf)
        {
            // Reached when part 2 is inactive but parts 3 and 4 are active; the integer Range
            // excludes its upper bound, so it returns 0, 1 or 2 with equal chance.
            int atk_msg_no = UnityEngine.Random.Range(0, 3);
            if (atk_msg_no == 0)
            {
                zombie.GetComponent<Animator>().SetTrigger("Attack");
            }
            else if (atk_msg_no == 1)
            {
                zombie.GetComponent<Animator>().SetTrigger("ScreamAttack3");
            }
            else
            {
                zombie.GetComponent<Animator>().SetTrigger("LefthandAttack2");
            }
        }
        else if (zombie.GetComponent<Chasing>().body_parts[1].activeSelf == false && zombie.GetComponent<Chasing>().body_parts[3].activeSelf && zombie.GetComponent<Chasing>().body_parts[4].activeSelf)
        {
            // Only checked when the first branch failed, so if parts 1 and 2 are both inactive the
            // first branch wins; the value is 0 or 1.
            int atk_msg_no = UnityEngine.Random.Range(0, 2);
            if (atk_msg_no == 0)
            {
                zombie.GetComponent<Animator>().SetTrigger("RightHandAttack2");
            }
            else
            {
                zombie.GetComponent<Animator>().SetTrigger("ScreamAttack3");
            }
        }
        else
        if (zombie.GetComponent<Chasing>().body_parts[3].activeSelf == false || zombie.GetComponent<Chasing>().body_parts[4].activeSelf == false)
        {
            // Crawl when either part 3 or part 4 is inactive; with parts 1 to 4 all active, no
            // attack trigger is set.
            zombie.GetComponent<Animator>().SetTrigger("CrawlAttack");
        }
    }


}
