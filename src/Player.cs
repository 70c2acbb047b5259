/*
 * Handles the player's death and the walk between firing positions, with state shared through
 * static fields and singletons such as InputManager, EnemySpawner and WeaponManager. Update
 * watches the HealthManager and, on the first frame the player is dead, starts ShowDeadScreen.
 * ShowDeadScreen branches on the stored GameModeName: survival shows stats, stage counts down, and
 * any other mode shows the boss-fail panel. MoveNextPosition starts MoveNextPosi, which locks the
 * bomb and bullet-time buttons, waits three real seconds and turns on chase movement until the
 * spawner reports ready. MovePreviousPosi ends the walk, advances the lap, teleports to the
 * "PlayerPosi" object and restarts zombie spawning.
 */
using System.Collections;
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityStandardAssets.Characters.FirstPerson;

public class Player : MonoBehaviour
{
    private HealthManager healthManager;
    /// <summary>
    /// Latch so Update runs the death handling only once; it is set before the dead-screen
    /// coroutine starts.
    /// </summary>
    private bool isDestroyed;

    public GameObject deadScreen;
    public GameObject enough_daimond;
    [HideInInspector]
   public GameObject fail_in_BOSS;
    [HideInInspector]
    public GameObject complete_BOSS;

    [HideInInspector]
    public int[] health_player = { 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 };

    [SerializeField]
    private int damage = 10;
    [SerializeField]
    private float damageDelay = 1;

    /// <summary>
    /// Copied from HealthManager.health once in Start and not refreshed here, so it can lag the
    /// live health.
    /// </summary>
    public float Health_Player; // Helth for Player
    /// <summary>
    /// Reset to 0 in Start and printed as text on the survival dead screen.
    /// </summary>
    public float DamageHealth;

    public static bool fire_flag;
    public static bool B_omb_flag;

    /// <summary>
    /// Assigned in Start, so it is null or points at an older Player until this component's Start
    /// has run.
    /// </summary>
    public static Player instance = null;

    /// <summary>
    /// Starts at 0, so the first damage is allowed once Time.time exceeds damageDelay.
    /// </summary>
    private float lastDamageTime;
    /// <summary>
    /// Kept between calls: on a lap outside 2..6, MovePreviousPosi writes back whatever value was
    /// stored last.
    /// </summary>
    private int temp_zombie;
    private int scene_flag = 0;

    private void Start()
    {
        DamageHealth = 0;
        instance = this;
        healthManager = GetComponent<HealthManager>();
        // A snapshot only; MoveNextPosition reads the component's health directly instead of this
        // copy.
        Health_Player = healthManager.health;

        // The panels start hidden and GameObject.Find sees active objects only, so they are found
        // under the active "UI/panels" with transform.Find.
        deadScreen = GameObject.Find("UI/panels").transform.Find("DeadScreen").gameObject;
        enough_daimond = deadScreen.transform.Find("enough_daimond").gameObject;
        fail_in_BOSS = GameObject.Find("UI/panels").transform.Find("fail_boss").gameObject;
        complete_BOSS = GameObject.Find("UI/panels").transform.Find("cong_boss_complete").gameObject;
        InputManager.instance.PlayercanRotate = true;
    }

    private void Update()
    {
        // Death is handled only while Chasing.instance.gamecompleteFalg is false, so a death after
        // that flag is set never shows the dead screen.
        if (healthManager.IsDead && !isDestroyed && Chasing.instance.gamecompleteFalg == false)
        {
            isDestroyed = true;
            // Stopping by name works because both callers start MoveNextPosi with its string name;
            // a coroutine started from an IEnumerator would not be stopped this way.
            base.StopCoroutine("MoveNextPosi");
            print("move to next coroutine stop - -- - -- -  >>>");
            StartCoroutine("ShowDeadScreen"); 

            // GetComponentsInChildren includes this object and active children only; weapons get
            // IsEnabled cleared and the first-person controller is disabled, while other
            // components keep running.
            foreach (MonoBehaviour component in GetComponentsInChildren<MonoBehaviour>())
            {
                if (component is WeaponBase) DisableWeapon((WeaponBase)component);
                else if (component is FirstPersonController) DisableController((FirstPersonController)component);
            }
        }

    }


    private void DoDamage(Collider other)
    {
        // For example, with damageDelay 1 and lastDamageTime 5.0, the next Damage message goes out
        // only once Time.time passes 6.0.
        if (Time.time > lastDamageTime + damageDelay)
        {
            // SendMessageUpwards calls "Damage" on the collider's object and each of its
            // ancestors.
            other.SendMessageUpwards("Damage", damage);
            lastDamageTime = Time.time;
        }
    }

    /// <summary>
    /// Hides the headshot and side indicators in every case, but starts walking only while health
    /// is above zero.
    /// </summary>
    public void MoveNextPosition()
    {
        print("healthManager.health---->" + gameObject.GetComponent<HealthManager>().health);
        InputManager.instance.Count_HeadShot_image.SetActive(false);
        InputManager.instance.LeftSideZombie_indi_image.SetActive(false);
        InputManager.instance.RightSideZombie_indi_image.SetActive(false);

        if (gameObject.GetComponent<HealthManager>().health > 0)
        {
            InputManager.instance.bomb_image.GetComponent<Button>().interactable = false;
            InputManager.instance.bullet_timr_image.GetComponent<Button>().interactable = false;
            StartCoroutine("MoveNextPosi");
        }
    }
    /// <summary>
    /// Same as MoveNextPosition minus the health check and indicator hiding, so walking can start
    /// even when health is zero.
    /// </summary>
    public void MoveNextPosition_afterdead()
    {
        print("move forward - ->>");
        InputManager.instance.bomb_image.GetComponent<Button>().interactable = false;
        InputManager.instance.bullet_timr_image.GetComponent<Button>().interactable = false;
        StartCoroutine("MoveNextPosi");
    }


    public IEnumerator MoveNextPosi()
    {
        if (InputManager.instance.Count_HeadShot_image.activeSelf)
        {
            InputManager.instance.Count_HeadShot_image.SetActive(false);
        }

        // The loop at the end of this coroutine keeps going until Ready_4_Play turns true again.
        EnemySpawner.instance.Ready_4_Play = false;
        Player.fire_flag = false;
        InputManager.fire_flag_during_walk = true;
        // Invoke uses scaled time and runs on its own, so fireflameGunStop still fires one second
        // later even if this coroutine is stopped.
        if (WeaponManager.instance.currentWeaponGO.GetComponent<WeaponBase>().weaponType == WeaponType.FIRE_FLAME_GUN)
        {
            Invoke("fireflameGunStop", 1);
        }
        // Realtime wait, so the three-second pause passes even while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(3);
        // Chase movement, the nav agent and the camera animator are enabled, then the walk clip
        // restarts from normalized time 0 on its default layer.
        GameObject.FindGameObjectWithTag("Player").GetComponent<ChasingPlayer>().enabled = true;
        GameObject.FindGameObjectWithTag("Player").GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = true;
        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(0).GetComponent<Animator>().Play("CameraWalk 1",-1,0f);
        FirstPersonController.instance.m_AudioSource.enabled=true;
        // Each pass waits half a real second and then plays the land sound, giving a step every
        // 0.5 s; if Ready_4_Play turns true during a wait, one more sound still plays.
        while (!EnemySpawner.instance.Ready_4_Play)
        {
            yield return new WaitForSecondsRealtime(0.5f);
            FirstPersonController.instance.m_AudioSource.PlayOneShot(FirstPersonController.instance.m_LandSound);
        }

    }

    /// <summary>
    /// Hides the current weapon's first child and raises the flame gun's time flag; called through
    /// Invoke from MoveNextPosi.
    /// </summary>
    private void fireflameGunStop()
    {
        WeaponManager.instance.currentWeaponGO.transform.GetChild(0).gameObject.SetActive(false);
        WeaponManager.instance.fire_flame_gun_time_flag = true;
    }
    /// <summary>
    /// Ends the walk: stops MoveNextPosi, re-enables the bomb and bullet-time buttons, resets the
    /// camera and respawns enemies for the next lap.
    /// </summary>
    public IEnumerator MovePreviousPosi()
    {
        this.StopCoroutine("MoveNextPosi");

        WeaponManager.instance.fire_flame_gun_time_flag = true;
        InputManager.instance.bomb_image.GetComponent<Button>().interactable = true;
        InputManager.instance.bullet_timr_image.GetComponent<Button>().interactable = true;
       


        // Zeroes the local pose of the animated camera child and its first child, which the walk
        // animation moved.
        this.gameObject.transform.GetChild(0).GetChild(0).localPosition = new Vector3(0, 0, 0);
        this.gameObject.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        this.gameObject.transform.GetChild(0).GetChild(0).GetChild(0).localPosition = new Vector3(0, 0, 0);

        FirstPersonController.instance.m_AudioSource.PlayOneShot(null);

        Destroy_Bullet_hole();
        print("jghjgjhgjh jhfgjhgh jht jh");
        fire_flag = false;
        InputManager.fire_flag_during_walk = false;
        WeaponBase.instance.isReloading = false;
        // The lap is advanced before the label is built; going from lap 1 to 2 with _TotalLap 5
        // shows "2 / 5".
        EnemySpawner.lap += 1;
        InputManager.instance.SetLapIndicator();
        EnemySpawner.instance.Set_Berrel_in_Scene();

        InputManager.instance.lap.GetComponent<Text>().text = EnemySpawner.lap + " / " + LevelGenrator._TotalLap;

        // GameModeName falls back to "STAGE_LEVEL" when unset; every mode other than
        // "SERVIVAL_LEVEL" takes the else branch.
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "SERVIVAL_LEVEL")
        {
            InputManager.fire_flag_during_walk = false;
            WeaponBase.instance.StartReload();
            print("nav mesh agent false ---  next posi");
            GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<ChasingPlayer>().enabled = false;
            // The nav agent is disabled before the transform is moved, so it does not keep driving
            // the position.
            GameObject.FindGameObjectWithTag("Player").GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
            // Height is flattened to 0 both before and after copying the "PlayerPosi" position, so
            // only its x and z are kept.
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 0, this.gameObject.transform.position.z);
            // A zero-second wait still resumes on a later frame, so the teleport happens one frame
            // after the agent is disabled.
            yield return new WaitForSeconds(0.0f);

            this.gameObject.transform.position = GameObject.FindGameObjectWithTag("PlayerPosi").transform.position;
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 0, this.gameObject.transform.position.z);
            // Scaled-time pause; it does not advance while Time.timeScale is 0.
            yield return new WaitForSeconds(1.5f);

            // The spawn counters are reset before the spawn coroutines start, so they count from
            // zero.
            EnemySpawner.k = 0;
            EnemySpawner.count_Zombie = 0;
          
             // Started on this component, so these spawner coroutines stop if this object is
             // disabled or destroyed.
             StartCoroutine(EnemySpawner.instance.zombie_Create_Servival_mode());
            StartCoroutine(EnemySpawner.instance.ScanZombiePanelTrue());
        }
        else
        {
            WeaponBase.instance.StartReload();
            GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<ChasingPlayer>().enabled = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
            InputManager.fire_flag_during_walk = false;
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 0, this.gameObject.transform.position.z);
            yield return new WaitForSeconds(0.0f);
            this.gameObject.transform.position = GameObject.FindGameObjectWithTag("PlayerPosi").transform.position;
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 0, this.gameObject.transform.position.z);
            yield return new WaitForSeconds(1.5f);

            EnemySpawner.lap = EnemySpawner.lap;
            EnemySpawner.k = 0;
            EnemySpawner.count_Zombie = 0;
            print("EnemySpawner.lap-- -- " + EnemySpawner.lap + " - - - - - === " + LevelGenrator._Lap2);
            // Adds the per-lap count to the running total. Example: no_of_zombie_created 10, lap 3
            // and _Lap3 8 give 18.
            if (EnemySpawner.lap == 2)
            {                
                temp_zombie = EnemySpawner.no_of_zombie_created + LevelGenrator._Lap2;
            }
            else if (EnemySpawner.lap == 3)
            {
                temp_zombie = EnemySpawner.no_of_zombie_created + LevelGenrator._Lap3;
            }
            else if (EnemySpawner.lap == 4)
            {
                temp_zombie =  EnemySpawner.no_of_zombie_created + LevelGenrator._Lap4;
            }
            else if (EnemySpawner.lap == 5)
            {
                temp_zombie = EnemySpawner.no_of_zombie_created + LevelGenrator._Lap5;
            } else if (EnemySpawner.lap == 6)
            {
                temp_zombie = EnemySpawner.no_of_zombie_created + LevelGenrator._Lap6;
            }

            // All three spawner counters get the same cumulative total before zombie_created
            // starts.
            EnemySpawner.no_of_zombie_created = temp_zombie;
            EnemySpawner.temp_no_of_zombie_created = temp_zombie;
            EnemySpawner.temp_no_of_zombie_created_1 = temp_zombie;
            print("mn gfknkngkfnjknkn -- -- -- - = " + EnemySpawner.temp_no_of_zombie_created);

            StartCoroutine(EnemySpawner.instance.zombie_created());
            StartCoroutine(EnemySpawner.instance.ScanZombiePanelTrue());
            InputManager.fire_flag_during_walk = false;
            InputManager.instance.SetZombieText();
        }
       
    }

    public void Destroy_Bullet_hole()
    {
        // FindGameObjectsWithTag returns active objects only; Destroy takes effect at the end of
        // the frame.
        GameObject[] bullelHole = GameObject.FindGameObjectsWithTag("BulletHole");

        for (int i = 0; i < bullelHole.Length; i++)
        {
            Destroy(bullelHole[i]);
        }
    }

    /// <summary>
    /// After three seconds, fog density rises by 0.01 every 0.1 s from 0.02 until it reaches about
    /// 0.3, roughly three seconds of ramp.
    /// </summary>
    IEnumerator SetFog1()
    {
        yield return new WaitForSeconds(3f);
        RenderSettings.fog = true;
        RenderSettings.fogColor = new Color32(150, 150, 150, 255);
        float i = 0.01f;
        while (i < 0.3)
        {
            i += 0.01f;
            RenderSettings.fogDensity = i;
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Turns on the same grey fog immediately at a fixed density of 0.05.
    /// </summary>
    IEnumerator SetFog0()
    {
        yield return new WaitForSeconds(0f);
        RenderSettings.fog = true;
        RenderSettings.fogColor = new Color32(150, 150, 150, 255);
        RenderSettings.fogDensity = 0.05f;
    }

    private void DisableWeapon(WeaponBase weapon)
    {
        weapon.IsEnabled = false;
    }

    private void DisableController(FirstPersonController controller)
    {
        controller.enabled = false;
      
    }

    /// <summary>
    /// Runs once per death from Update; the three branches share the death pose, the death sound
    /// and an alpha fade, but differ in how enemies and panels are handled.
    /// </summary>
    private IEnumerator ShowDeadScreen()
    {
        
        // Side-indicator counters are reset for every mode before branching.
        InputManager.Leftside_zombie_count = 0;
        InputManager.Rightside_zombie_count = 0;
        InputManager.Leftside_zombie_count_bool = false;
        InputManager.Rightside_zombie_count_bool = false;

        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "SERVIVAL_LEVEL")
        {
            InputManager.instance.Count_HeadShot_image.SetActive(false);
            EnemySpawner.instance.Ready_4_Play = false;
            deadScreen.SetActive(true);
            
            // All three children start hidden; child 1, the stats panel, is shown only after the
            // fade and a two-second wait.
            deadScreen.transform.GetChild(0).gameObject.SetActive(false);
            deadScreen.transform.GetChild(1).gameObject.SetActive(false);
            deadScreen.transform.GetChild(2).gameObject.SetActive(false);

            EnemySpawner.instance.Ready_4_Play = false;
            // Survival destroys every active enemy, while the other modes deactivate them and keep
            // the chasing ones in a list.
            GameObject[] zombieLists = GameObject.FindGameObjectsWithTag("Enemy");

            for (int i = 0; i < zombieLists.Length; i++)
            {
                Destroy(zombieLists[i]);

            }

            Image image = deadScreen.GetComponent<Image>();
            Color origColor = image.color;

            CustomCalculation.instance.Cal_PlayServival10Times();

            // Death pose: the weapon is hidden, the camera parent's animator is stopped and its
            // height and rotation are zeroed, then the inner animator plays PlayerDeathAnim.
            WeaponManager.instance.currentWeaponGO.SetActive(false);
            gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = false;
            gameObject.transform.GetChild(0).transform.localPosition = new Vector3(gameObject.transform.GetChild(0).transform.localPosition.x, 0.0f, gameObject.transform.GetChild(0).transform.localPosition.z);
            gameObject.transform.GetChild(0).transform.localRotation = Quaternion.identity;
            gameObject.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(true);
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = true;
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Animator>().Play("PlayerDeathAnim");

            FirstPersonController.instance.m_AudioSource.enabled = true;
            FirstPersonController.instance.m_AudioSource.PlayOneShot(FirstPersonController.instance.m_DeadSound);

            // Alpha climbs by 0.1 every 0.1 s until it passes 0.5, leaving the panel about half
            // transparent.
            float alpha = 0f;
            while (alpha <= 0.5f)
            {
                image.color = new Color(origColor.r, origColor.g, origColor.b, alpha);
                yield return new WaitForSeconds(0.1f);
                alpha += 0.1f;
            }

         

            yield return new WaitForSeconds(2);
            // Stats go to child 1's children in order: kills, headshots, DamageHealth and fund.
            deadScreen.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = InputManager.instance.kill_count + "";
           
            deadScreen.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = InputManager.instance.HeadShot_count + "";
            deadScreen.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = Player.instance.DamageHealth + "";

            deadScreen.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = FundSystem.instance.fund + "";
                       
            deadScreen.transform.GetChild(1).gameObject.SetActive(true);

            // Freezes scaled time; the coroutine has no waits after this point, so it still
            // reaches its end.
            Time.timeScale = 0f;
            WeaponBase.instance.crosshair.gameObject.SetActive(false);

            // The fund is added to the stored survival total, so points accumulate across deaths.
            PlayerPrefs.SetInt("Servival_Points", PlayerPrefs.GetInt("Servival_Points", 0) + FundSystem.instance.GetFund());
        } 
        else if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL")
        {
            InputManager.instance.Count_HeadShot_image.SetActive(false);
            EnemySpawner.instance.Ready_4_Play = false;
            // Cleared here and again just before collection, so the list only holds enemies found
            // during this death.
            InputManager.Player_dead_remain_Zombie.Clear();
            deadScreen.SetActive(true);

            // The countdown shows 10, then after the fade and a one-second wait drops by one each
            // second to 0, about ten seconds in all.
            int remarning_second = 10;
            deadScreen.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = remarning_second.ToString();
            deadScreen.transform.GetChild(0).gameObject.SetActive(false);
            deadScreen.transform.GetChild(1).gameObject.SetActive(false);
            deadScreen.transform.GetChild(2).gameObject.SetActive(true);


            WeaponBase.instance.crosshair.gameObject.SetActive(false);

            EnemySpawner.instance.Ready_4_Play = false;
            GameObject[] zombieLists = GameObject.FindGameObjectsWithTag("Enemy");

            InputManager.Player_dead_remain_Zombie.Clear();

            print("InputManager.Player_dead_remain_Zombie.Coun======= >>> t ==> "  + InputManager.Player_dead_remain_Zombie.Count);
            for (int i = 0; i < zombieLists.Length; i++)
            {
                // Only enemies whose Chasing.shouldUpdate is true are kept; every found enemy is
                // deactivated either way.
                if (zombieLists[i].GetComponent<Chasing>().shouldUpdate == true)
                {
                    InputManager.Player_dead_remain_Zombie.Add(zombieLists[i]);
                }

                zombieLists[i].SetActive(false);

            }

            print("InputManager.Player_dead_remain_Zombie.Coun==after dead===== >>> t ==> " + InputManager.Player_dead_remain_Zombie.Count);
           

            Image image = deadScreen.GetComponent<Image>();
            Color origColor = image.color;

            // Cal_PlayStage10Time runs only on the first death, while the counter is still 0; the
            // counter then increases on every death.
            if (InputManager.instance.GamePlay_Howmany_time == 0)
            {
                print("add value in boss---infails-- >  ");
                CustomCalculation.instance.Cal_PlayStage10Time();
            }
            InputManager.instance.GamePlay_Howmany_time++;

            WeaponManager.instance.currentWeaponGO.SetActive(false);
            gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = false;
            gameObject.transform.GetChild(0).transform.localPosition = new Vector3(gameObject.transform.GetChild(0).transform.localPosition.x, 0.0f, gameObject.transform.GetChild(0).transform.localPosition.z);
            gameObject.transform.GetChild(0).transform.localRotation = Quaternion.identity;
            gameObject.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(true);
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = true;
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Animator>().Play("PlayerDeathAnim");
            FirstPersonController.instance.m_AudioSource.enabled = true;
            FirstPersonController.instance.m_AudioSource.PlayOneShot(FirstPersonController.instance.m_DeadSound);

            float alpha = 0f;
            while (alpha <= 0.5f)
            {
                image.color = new Color(origColor.r, origColor.g, origColor.b, alpha);
                yield return new WaitForSeconds(0.1f);
                alpha += 0.1f;
            }

            yield return new WaitForSeconds(1f);

            while(remarning_second >0)
            {
                remarning_second = remarning_second - 1;
                deadScreen.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = remarning_second.ToString();
                yield return new WaitForSeconds(1f);
            }

            deadScreen.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = remarning_second.ToString();
            
                // Time.timeScale is set back to 1 before the loading panel appears.
                Time.timeScale = 1f;
                InputManager.instance.scene_flag = 0;
                
                InputManager.instance.loading_panel.SetActive(true);
            InputManager.instance.LeftSideZombie_indi_image.SetActive(false);
            InputManager.instance.RightSideZombie_indi_image.SetActive(false);
            yield break;
        }
        else
        {
            // Reached for any GameModeName other than the survival and stage names; uses the
            // fail_in_BOSS panel for the fade.
            fail_in_BOSS.SetActive(true);
            EnemySpawner.instance.Ready_4_Play = false;
            Image image = fail_in_BOSS.GetComponent<Image>();
            Color origColor = image.color;

            WeaponManager.instance.currentWeaponGO.SetActive(false);
            gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = false;
            gameObject.transform.GetChild(0).transform.localPosition = new Vector3(gameObject.transform.GetChild(0).transform.localPosition.x, 0.0f, gameObject.transform.GetChild(0).transform.localPosition.z);
            gameObject.transform.GetChild(0).transform.localRotation = Quaternion.identity;
            gameObject.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(true);
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = true;
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Animator>().Play("PlayerDeathAnim");

            FirstPersonController.instance.m_AudioSource.enabled = true;
            FirstPersonController.instance.m_AudioSource.PlayOneShot(FirstPersonController.instance.m_DeadSound);

            // Removes the parent of the object tagged "Boss_Enemy", so the whole boss hierarchy
            // goes.
            Destroy(GameObject.FindGameObjectWithTag("Boss_Enemy").transform.parent.gameObject);

            GameObject[] zombieLists = GameObject.FindGameObjectsWithTag("Enemy");
            InputManager.Player_dead_remain_Zombie.Clear();

            print("InputManager.Player_dead_remain_Zombie.Coun======= >>> t ==> " + InputManager.Player_dead_remain_Zombie.Count);
            for (int i = 0; i < zombieLists.Length; i++)
            {
                if (zombieLists[i].GetComponent<Chasing>().shouldUpdate == true)
                {
                    InputManager.Player_dead_remain_Zombie.Add(zombieLists[i]);
                }

                zombieLists[i].SetActive(false);

            }

            float alpha = 0f;
            while (alpha <= 0.5f)
            {
                image.color = new Color(origColor.r, origColor.g, origColor.b, alpha);
                yield return new WaitForSeconds(0.1f);
                alpha += 0.1f;
            }

            yield return new WaitForSeconds(1f);
            // The earthquake camera filter is switched off only after the fade and a one-second
            // wait.
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<CameraFilterPack_FX_EarthQuake>().enabled = false;

        }
        


        // Reached after the survival and boss branches; the stage branch hides these itself before
        // its yield break.
        InputManager.instance.LeftSideZombie_indi_image.SetActive(false);
        InputManager.instance.RightSideZombie_indi_image.SetActive(false);

    }
    
    void OnControllerColliderHit(ControllerColliderHit hit)
    {

        // After the first touch, collisions between the player's collider and that bullet case are
        // ignored, so it stops blocking movement.
        if (hit.gameObject.tag == "BulletCase")
        {
            Physics.IgnoreCollision(GetComponent<Collider>(), hit.gameObject.GetComponent<Collider>());
        }

    }


}
