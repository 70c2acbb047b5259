/*
 * Runs one chasing enemy. It paths toward a target on the nav mesh, refreshes that path less often
 * the farther away the enemy is, and starts a melee attack once it is within 3 units and 60
 * degrees. Update is the hub: each frame it checks for death, distance, attack range and whether
 * the body is on screen, and it raises or clears the left and right warning flags held on
 * InputManager. An enemy dies in one of two ways: its HealthManager reports it dead, or it enters
 * a Bomb_Area trigger, which also awards the kill. RemoveGameObject then swaps the body to ash
 * materials and destroys it. Stage progress and the level-complete panel go through PlayerPrefs
 * and shared singletons, and a static instance holds the game-complete flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
public class Chasing : MonoBehaviour
{
    private NetworkManager networkManager;
    [HideInInspector]
    public Animator animator;
    private HealthManager healthManager;
    private NavMeshAgent agent;
    [HideInInspector]
    public AudioSource audioSource;
    /// <summary>
    /// Every distance, the facing angle for attacks and the damage from a hit are measured against
    /// this object, so it must be set before Update runs.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Applied once per hit in ATTACK_IMAG.
    /// </summary>
    public float damage = 15.0f;
    /// <summary>
    /// Cleared when an attack starts or the enemy dies, and set again by ResetAttacking.
    /// </summary>
    public bool shouldChase = true;
    /// <summary>
    /// While false, Update only keeps the body non-blocking and clears its alert flags. It turns
    /// false on death in Update or on a bomb kill, and nothing here sets it back.
    /// </summary>
    public bool shouldUpdate = true;
    /// <summary>
    /// True for the 1.4 seconds after CheckAttack starts an attack. While it is set, Update skips
    /// the distance refresh and CheckAttack will not start another attack.
    /// </summary>
    public bool isAttacking = false;
    /// <summary>
    /// True while a LateDistanceUpdate is waiting, so Update starts at most one refresh at a time.
    /// </summary>
    public bool isInLateUpdate = false;
    /// <summary>
    /// The last measured distance to target. It is only updated while not attacking, and the 8-unit
    /// alert checks read this stored value.
    /// </summary>
    public float distan = 0;
    /// <summary>
    /// Index 0 is the simple attack clip and index 1 the scream clip.
    /// </summary>
    public AudioClip[] attackSound;
    public AudioClip[] reactionSound;
    /// <summary>
    /// Update picks from indices 0 to 2, so at least three clips are needed.
    /// </summary>
    public AudioClip[] deathSound;
    /// <summary>
    /// Indices 1 to 4 decide which attack animations CheckAttack may pick. In
    /// changeMaterialAfterDead the last entry gets its own material rules, and every entry and each
    /// of its direct children must carry a SkinnedMeshRenderer.
    /// </summary>
    public GameObject[] body_parts;
    /// <summary>
    /// Checked alongside the pivot, so a body whose pivot is off screen but whose head shows still
    /// counts as visible.
    /// </summary>
    public GameObject head_collider_point;
    public GameObject[] blood_effect_point;
    public GameObject[] blood_effect_particals;
    private GameObject Bomb;
    /// <summary>
    /// Set on the first Bomb_Area entry, so a second trigger contact does not count the kill again.
    /// </summary>
    private bool bomb_flag_ = false;
    /// <summary>
    /// BackOnWalkAnim reads this to pick the matching BackWalk trigger.
    /// </summary>
    public string anim_reaction_name;
    public GameObject Health_indicator;
    /// <summary>
    /// A copy of the HealthManager health taken in Start. It is not kept in step afterwards.
    /// </summary>
    public float zombie_Health;
    public float temp_demage;
    public Shader Ash_shader;
    /// <summary>
    /// Only its length is used here: changeMaterialAfterDead builds one ash material per entry.
    /// </summary>
    public Material[] Zombie_Materials;
    /// <summary>
    /// The ash materials built by changeMaterialAfterDead and animated by RemoveGameObject. It is
    /// empty until the first of these runs.
    /// </summary>
    public Material[] materials_temp;
    /// <summary>
    /// set_material reads indices 1, 2 and 3, so at least four entries are needed.
    /// </summary>
    public Texture[] myTexture;
    /// <summary>
    /// Supplies the main texture for each ash material, one per Zombie_Materials entry.
    /// </summary>
    public Texture[] mytexture1;
    [HideInInspector]
    public Material myNewMaterial;
    [HideInInspector]
    public Material myNewblood_material;
    /// <summary>
    /// GameComplete_or_not reads and writes this through the static instance, not through each
    /// enemy's own field.
    /// </summary>
    [HideInInspector]
    public bool gamecompleteFalg;
    private bool cameraShake_flag = false;
    /// <summary>
    /// Every enemy's Start overwrites this, so it points at whichever enemy started last.
    /// </summary>
    public static Chasing instance { get; set; }
    private Vector3 screenPoint;
    private Vector3 screenPoint1;
    private bool onScreen = false;
    private bool onScreen1;
    /// <summary>
    /// True while the pivot or the head is inside the viewport. It is kept regardless of distance.
    /// </summary>
    public bool is_in_cameraview;
    /// <summary>
    /// True only when the enemy is visible, within 8 units and the target still has health. It is
    /// cleared when the enemy is off screen and within 8 units, or once it stops updating.
    /// </summary>
    public bool Zombie_in_cameraview;
    /// <summary>
    /// True while this enemy has raised a side warning that it has not yet cleared.
    /// </summary>
    public bool Zombie_alert_show;
    // The side the alert was raised on, as the player-local x: below 0 left, above 0 right.
    private float alert_side;
    private int Rightside_zombie_count;
    private int Leftside_zombie_count;
    /// <summary>
    /// Set by setSpeed_0 and cleared by setSpeed_1.
    /// </summary>
    public bool Reaction_Anim_IS_play = false;
    /// <summary>
    /// The canvas whose size turns viewport positions into kill-score text offsets.
    /// </summary>
    private RectTransform CanvasRect;
    private int i;
    /// <summary>
    /// The agent speed saved at the start of an attack and restored by ResetAttacking.
    /// </summary>
    private float origSpeed;
    /// <summary>
    /// Caches the sibling components, reads the sound setting and fills the scene lookups. An
    /// object named GameManager, an object named UI and a Player-tagged object must exist, or Find
    /// returns null and the calls that follow throw.
    /// </summary>
    private void Start()
    {
        onScreen = false;
        Zombie_alert_show = false;
        Zombie_in_cameraview = false;
        instance = this;
        gamecompleteFalg = false;
        cameraShake_flag = false;
        animator = GetComponent<Animator>();
        healthManager = GetComponent<HealthManager>();
        agent = GetComponent<NavMeshAgent>();
        audioSource = GetComponent<AudioSource>();
        // A saved Sound value of 0, the default, means sound is on at 0.75 volume. Any other value
        // mutes this enemy.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.volume = 0.75f;

        }
        else
        {
            audioSource.volume = 0f;
        }
        zombie_Health = healthManager.health;



        networkManager = GameObject.Find("GameManager").GetComponent<NetworkManager>();

        bomb_flag_ = false;

        CanvasRect = GameObject.Find("UI").GetComponent<RectTransform>();
        // The first destination is the Player-tagged object, not target. Later refreshes in
        // LateDistanceUpdate use target.
        agent.destination = GameObject.FindGameObjectWithTag("Player").transform.position;
    }
    /// <summary>
    /// Re-reads the saved Sound setting so a change made during play reaches an enemy that has
    /// already started.
    /// </summary>
    public void set_ON_OFF_Sound()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            print("sound play thay gya = = = = 0.750 ");
            audioSource.volume = 0.75f;

        }
        else
        {
            audioSource.volume = 0f;
        }
    }
    /// <summary>
    /// A bomb kill. The first Bomb_Area contact counts the kill if the enemy is still updating,
    /// then disables this component and plays one of four death animations. The accounting is
    /// skipped for an enemy already dead through Update, but the death animation still plays.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Bomb_Area")
        {
            if (bomb_flag_)
            {

            }
            else
            {

                bomb_flag_ = true;
                // Skips the scoring when Update has already handled a death, so the spawner count
                // and the kill count are not moved twice.
                if (gameObject.GetComponent<Chasing>().shouldUpdate)
                {

                    // Moves one enemy from the alive count to the killed count before the lap
                    // check below reads it.
                    EnemySpawner.no_of_zombie_created--;
                    EnemySpawner.count_Zombie++;
                    InputManager.instance.kill_count++;
                    score_in_bomb_area();
                    InputManager.instance.SetZombieText();
                    gameObject.GetComponent<Chasing>().shouldUpdate = false;
                    gameObject.GetComponent<NavMeshObstacle>().enabled = false;
                    gameObject.GetComponent<Chasing>().Health_indicator.SetActive(false);

                    InputManager.instance.RankCounter();
                    // When this was the last live enemy of a lap that is not the final one, the
                    // player moves on, any slow-gun effect is removed and the black walls are
                    // reset to a flat grey of 106.
                    if (EnemySpawner.no_of_zombie_created == 0 && EnemySpawner.lap != LevelGenrator._TotalLap)
                    {

                        Player.instance.MoveNextPosition();
                        if (GameObject.FindGameObjectWithTag("Slow_Gun_Kill_effect") != null)
                        {
                            Destroy(GameObject.FindGameObjectWithTag("Slow_Gun_Kill_effect"));

                        }
                        for (var i = 0; i < InputManager.instance.wall_color_black.Length; i++)
                        {
                            InputManager.instance.wall_color_black[i].color = new Color32(106, 106, 106, 255);
                        }

                    }
                    gameObject.GetComponent<NavMeshAgent>().enabled = false;
                }


                // Disabling this component stops Update, so the early-return cleanup in Update
                // does not run after a bomb kill.
                gameObject.GetComponent<Chasing>().enabled = false;
                // Random.Range with ints excludes the top value, so this yields 0 to 3, one for
                // each of the four death triggers.
                int random_dead = Random.Range(0, 4);
                if (random_dead == 0)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Dead2");

                }

                else if (random_dead == 1)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Dead3");

                }
                else if (random_dead == 2)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Dead4");
                }

                else
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Dead5");

                }


            }
        }
    }

    /// <summary>
    /// Scores a bomb kill from the KillReward on the first child. The fund is raised by the saved
    /// upgrade percentage and scaled by the weapon's first fire-rate factor, then shown as floating
    /// text at the body's screen position. If there is no KillReward, nothing is awarded.
    /// </summary>
    void score_in_bomb_area()
    {
        var killReward = gameObject.transform.GetChild(0).transform.GetComponent<KillReward>();
        print("killReward======= > " + killReward);
        if (killReward)
        {
            var exp = killReward.exp;
            var money = killReward.fund;

            // Apply increase points by level
            var increasePoint = ((money * (InputManager.per_of_zombiekill_value[PlayerPrefs.GetInt("IncreasePoint_Level", 0)])) / 100);
            // The percentage comes from the table entry at the saved IncreasePoint_Level. With a
            // fund of 100 and a 20 entry, the increase is 20 and the total is 120.
            var totalMoney = (float)(money + increasePoint);

            WeaponBase.instance.levelSystem.GiveExp(exp);
            // The cast truncates. With a total of 120 and a factor of 1.5 the award is 180, and a
            // product of 180.9 would also give 180.
            int scoreFundMultipliedFireRate = (int)((totalMoney * WeaponBase.instance.fireRate_Calculat[0]));
            WeaponBase.instance.fundSystem.AddFund(scoreFundMultipliedFireRate);
            WeaponBase.instance.rewardText.Show(exp, scoreFundMultipliedFireRate);

            // Viewport coordinates run from 0 to 1. The next line turns them into an offset from
            // the canvas centre: on a canvas 1920 wide, x = 0.75 gives 1440 − 960 = 480.
            Vector2 viewPos = Camera.main.WorldToViewportPoint(gameObject.transform.GetChild(0).transform.position);
            Vector2 proportionalPos = new Vector2(viewPos.x * CanvasRect.sizeDelta.x - (CanvasRect.sizeDelta.x * 0.5f), viewPos.y * CanvasRect.sizeDelta.y - (CanvasRect.sizeDelta.y * 0.5f));
            var point_obj = Instantiate(InputManager.instance.zombie_kill_point_text);
            // The text is parented under UI/Score before its anchored position is set, so the
            // offset is measured in that parent's space.
            point_obj.GetComponent<RectTransform>().SetParent(GameObject.Find("UI/Score").GetComponent<RectTransform>());
            point_obj.GetComponent<RectTransform>().anchoredPosition = proportionalPos;
            point_obj.GetComponent<RectTransform>().GetChild(0).GetComponent<Text>().text = scoreFundMultipliedFireRate.ToString();
        }
    }





    /// <summary>
    /// Saves stage progress for the current area, then after 3 seconds fills and shows the
    /// level-complete panel. The level and rank keys use LevelID before the increment at the end.
    /// For example, clearing level 3 in area 0 unlocks Area1_LockLevel_4, which in turn sets
    /// Area1_Lock_Stone_0.
    /// </summary>
    IEnumerator GameComplete()
    {
        print("Level complete - -  -  ->>>");
        // Area 0 uses the Area1 keys and has a stone every 4 levels. Unlocking level 20 switches
        // the saved area to 1 and opens its level 0.
        if ((PlayerPrefs.GetInt("Area_No", 0) == 0))
        {
            PlayerPrefs.SetInt("Area1_LockLevel_" + (PlayerPrefs.GetInt("LevelID", 0) + 1), 1);
            PlayerPrefs.SetString("Area1_Rank_" + PlayerPrefs.GetInt("LevelID"), InputManager.instance.Rank_str);

            // These checks read the saved unlocks, so a stone that is already set is written again
            // on every later completion.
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
        else if ((PlayerPrefs.GetInt("Area_No", 0) == 1))
        {
            // Area 1 uses the Area2 keys. Its stones fall at levels 5 and 10, and unlocking level
            // 10 moves on to area 2.
            PlayerPrefs.SetInt("Area2_LockLevel_" + (PlayerPrefs.GetInt("LevelID", 0) + 1), 1);
            PlayerPrefs.SetString("Area2_Rank_" + PlayerPrefs.GetInt("LevelID"), InputManager.instance.Rank_str);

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
            // Any area number other than 0 or 1 lands here and writes Area3 keys, including 3 once
            // this branch has moved the saved area on.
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

        print("rank modulo - - - >" + (int)InputManager.instance.rank_modulo);

        // The panel is filled only after this wait, so the stats it shows are read 3 seconds after
        // completion.
        yield return new WaitForSeconds(3f);


        InputManager.instance.Level_Complete_Panel.SetActive(true);
        // The panel's text slots are found by child position (1, 2, 4, 5 and 6 under its first
        // child), so reordering the panel's children changes which line lands where.
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "Kill  :  " + InputManager.instance.kill_count.ToString();
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "HeadShot  :  " + InputManager.instance.HeadShot_count.ToString();
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "Damage  :  " + HealthManager.instance.DamageHealth.ToString();
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(5).GetComponent<Text>().text = "Score  :  " + FundSystem.instance.fund;
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(6).GetComponent<Text>().text = "Coin  :  500";
        print("rank modulo - - - >" + (int)InputManager.instance.rank_modulo);
        // rank_modulo is truncated to an int and used directly as an index into Rank_Sprite, so it
        // must stay within that array.
        InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().sprite = InputManager.instance.Rank_Sprite[(int)InputManager.instance.rank_modulo];
        // LevelID moves on only after all keys above have been written with the old value.
        PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("LevelID", 0) + 1);

    }
    /// <summary>
    /// Fills the ash shader settings on one material. It takes the noise, white-noise and ramp
    /// textures from myTexture slots 1 to 3. _MinBorderY starts at 3 here and RemoveGameObject
    /// later lowers it.
    /// </summary>
    void set_material(Material m)
    {

        m.SetTexture("_NoiseTex", myTexture[1]);
        m.SetTexture("_WhiteNoiseTex", myTexture[2]);
        m.SetTexture("_RampTex", myTexture[3]);
        m.SetFloat("_EdgeWidth", 0.1f);
        m.SetFloat("_MinBorderY", 3);
        m.SetFloat("_MaxBorderY", 3);
        m.SetFloat("_DistanceEffect", 0.5f);
        m.SetColor("_AshColor", new Color32(38, 32, 1, 255));
        m.SetFloat("_AshWidth", 0.1f);
        m.SetFloat("_FlyIntensity", 0.3f);
        m.SetFloat("_AshDensity", 0.1f);
        m.SetVector("_FlyDirection", new Vector4(0, 1, 0, 1));
        m.SetFloat("_Threshold", 0.5f);
    }

    /// <summary>
    /// Marks a reaction as playing and stops the agent. The null check covers the agent already
    /// destroyed by death in Update.
    /// </summary>
    public void setSpeed_0()
    {
        Reaction_Anim_IS_play = true;
        if (GetComponent<NavMeshAgent>() != null)
        {
            GetComponent<NavMeshAgent>().speed = 0;
        }
    }
    /// <summary>
    /// Ends the reaction and sets the agent speed to a fixed 1, not to a saved earlier speed.
    /// </summary>
    public void setSpeed_1()
    {
        Reaction_Anim_IS_play = false;
        if (GetComponent<NavMeshAgent>() != null)
        {
            GetComponent<NavMeshAgent>().speed = 1;
        }
    }
    /// <summary>
    /// Order matters here. A stopped enemy returns at once. A living one refreshes its path,
    /// returns while a path is still being computed, and only then checks for an attack and works
    /// out its visibility and warnings. A dead one shuts itself down.
    /// </summary>
    void Update()
    {
        // Once the enemy has stopped updating, it is kept as a non-blocking body and its alert
        // flags are cleared, with the side warning it raised, so a dead enemy never holds one.
        if (!shouldUpdate)
        {
            transform.GetComponent<NavMeshObstacle>().enabled = false;
            Zombie_in_cameraview = false;
            if (Zombie_alert_show && alert_side < 0) InputManager.Leftside_zombie_count_bool = false;
            if (Zombie_alert_show && alert_side > 0) InputManager.Rightside_zombie_count_bool = false;
            Zombie_alert_show = false;

            return;
        }
        // A death seen here is handled in the else branch, which clears shouldUpdate so later
        // frames take the early return above.
        if (!healthManager.IsDead)
        {

            // The indicator is a child of the body, so it is counter-rotated by the body's yaw to
            // keep facing a fixed way.
            if (Health_indicator.activeSelf)
            {
                // A 180-degree turn against the body's yaw, keeping the indicator's own tilt.
                Health_indicator.transform.localRotation = Quaternion.Euler(new Vector3(Health_indicator.transform.localEulerAngles.x, 180 - transform.localEulerAngles.y, Health_indicator.transform.localEulerAngles.z));
            }

            // The path refresh waits while attacking, and distan keeps its value from before the
            // attack.
            if (!isAttacking)
            {
                var distanFromTarget = GetActualDistanceFromTarget();
                distan = distanFromTarget;
                // At 20 units or less any waiting refresh is stopped and the flag is cleared, so a
                // move back beyond 20 starts a new refresh on the next frame.
                if (distanFromTarget <= 20)
                {
                    if (distUpdateCo != null) StopCoroutine(distUpdateCo);
                    isInLateUpdate = false;
                }
                else
                    if (!isInLateUpdate)
                {
                    // Farther enemies refresh less often. At 35 units the destination is set now
                    // and the next refresh comes after 2 seconds; at 100 units the gap is 5
                    // seconds.
                    if (distanFromTarget <= 40)
                    {
                        distUpdateCo = LateDistanceUpdate(2f);
                        StartCoroutine(distUpdateCo);
                    }
                    else
                    if (distanFromTarget <= 60)
                    {
                        distUpdateCo = LateDistanceUpdate(3f);
                        StartCoroutine(distUpdateCo);
                    }
                    else
                    if (distanFromTarget <= 80)
                    {
                        distUpdateCo = LateDistanceUpdate(4f);
                        StartCoroutine(distUpdateCo);
                    }
                    else
                    {
                        distUpdateCo = LateDistanceUpdate(5f);
                        StartCoroutine(distUpdateCo);
                    }
                }

            }
            // The agent speed drives the animation's speed parameter, so a speed of 0 from an
            // attack or a reaction also stops the walk cycle.
            animator.SetFloat("SpeedMultiplier", agent.speed);
            // Attack and visibility checks wait until the agent has a path.
            if (agent.pathPending)
                return;

            CheckAttack();
            screenPoint = Camera.main.WorldToViewportPoint(gameObject.transform.position);
            // The body counts as visible when its pivot or its head is strictly inside the
            // viewport and in front of the camera; a point behind it mirrors into the viewport.
            onScreen = screenPoint.x > 0f && screenPoint.x < 1f && screenPoint.y > 0f && screenPoint.y < 1f && screenPoint.z > 0f;

            // The same inside-viewport test, made for the head point.
            screenPoint1 = Camera.main.WorldToViewportPoint(head_collider_point.transform.position);
            onScreen1 = screenPoint1.x > 0f && screenPoint1.x < 1f && screenPoint1.y > 0f && screenPoint1.y < 1f && screenPoint1.z > 0f;
            // Off screen: a warning is raised only once per showing and only within 8 units, using
            // the distance stored before this frame's CheckAttack.
            if (!onScreen && !onScreen1)
            {
                is_in_cameraview = false;

                if ((transform.gameObject.activeSelf) && (distan < 8f))
                {
                    Zombie_in_cameraview = false;
                    if (Zombie_alert_show == false)
                    {
                        Zombie_alert_show = true;

                        // The enemy's position in the player's local space gives its side: a
                        // negative x means left and a positive x means right. An x of exactly 0
                        // raises no side flag but still marks the warning as shown.
                        Vector3 dir = GameObject.FindGameObjectWithTag("Player").transform.InverseTransformPoint(transform.position);
                        alert_side = dir.x;
                        if (dir.x < 0.0)
                        {
                            InputManager.Leftside_zombie_count_bool = true;
                            print("Object " + transform.name + " is to the left----> " + InputManager.Leftside_zombie_count);

                        }
                        else if (dir.x > 0.0)
                        {
                            InputManager.Rightside_zombie_count_bool = true;
                            print("Object " + transform.name + "is to the right----- > " + InputManager.Rightside_zombie_count);
                        }
                        else
                        {
                            print("Object is directly ahead");
                        }
                    }
                }
            }
            else
            {
                is_in_cameraview = true;
                // On screen and close while the target is alive: the enemy counts as seen and any
                // warning it raised is taken back.
                if ((transform.gameObject.activeSelf) && (distan < 8f) && target.GetComponent<HealthManager>().health > 0)
                {
                    Zombie_in_cameraview = true;
                    // When an alerted enemy comes back into view, it clears the flag for the side
                    // that was raised, wherever it is now.
                    if (Zombie_alert_show)
                    {

                        Zombie_alert_show = false;

                        if (alert_side < 0.0)
                        {
                            InputManager.Leftside_zombie_count_bool = false;
                            print("Object " + transform.name + " is to the left---*******************************-> " + InputManager.Leftside_zombie_count);
                        }
                        else if (alert_side > 0.0)
                        {
                            InputManager.Rightside_zombie_count_bool = false;
                            print("Object " + transform.name + "is to the right---********************************-- > " + InputManager.Rightside_zombie_count);
                        }
                        else
                        {
                            print("Object is directly ahead");
                        }



                    }
                    else
                    {
                        Zombie_alert_show = false;
                    }
                }

            }

        }
        else
        {
            // Death shuts the enemy down once. Clearing shouldUpdate sends every later frame to
            // the early return, so the sound and the agent removal happen a single time.
            shouldUpdate = false;
            shouldChase = false;
            // Random.Range with ints excludes the top value, so one of deathSound[0] to
            // deathSound[2] plays.
            int death_sound_random = Random.Range(0, 3);
            audioSource.PlayOneShot(deathSound[death_sound_random]);
            print("nav mesh distroy - - - - - ");
            // The agent component itself is destroyed, which is why setSpeed_0 and setSpeed_1
            // check for it first.
            Destroy(agent);

        }
    }
    /// <summary>
    /// Records the kill and the current weapon's name in the shared statistics, then starts the
    /// dissolve and removal of this body.
    /// </summary>
    public void ZombieDeadEffect()
    {
        CustomCalculation.instance.Cal_KillZombieCount();
        string currentWeapon = WeaponManager.instance.currentWeaponGO.GetComponent<WeaponBase>().weaponName;
        CustomCalculation.instance.Kill_ZombieWiaGun(currentWeapon);

        StartCoroutine(RemoveGameObject());
    }

    /// <summary>
    /// Completes the stage only in stage mode, on the final lap, when no live enemies remain and
    /// the shared flag is still clear. It blocks pausing and starts HealthManager's completion
    /// coroutine.
    /// </summary>
    public void GameComplete_or_not()
    {
        if (EnemySpawner.lap == LevelGenrator._TotalLap)
        {
            print("EnemySpawner.no_of_zombie_created - - - - >>>" + EnemySpawner.no_of_zombie_created + "---- gamecompleteFalg--->>> " + gamecompleteFalg);
            // The flag is read and set on the shared instance, so zombies dying close together complete the stage once.
            if ((PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == GameStore.STAGE_LEVEL) && (EnemySpawner.no_of_zombie_created == 0) && (!instance.gamecompleteFalg))
            {
                print("game complete thay che - - - -- -");
                // With the flame gun equipped, its effect is switched off one second later through
                // fireflameGunStop.
                if (WeaponManager.instance.currentWeaponGO.GetComponent<WeaponBase>().weaponType == WeaponType.FIRE_FLAME_GUN)
                {
                    Invoke("fireflameGunStop", 1f);
                }
                InputManager.instance.preventPausePAnel = true;

                InputManager.instance.Pause_btn.GetComponent<Button>().interactable = false;
                instance.gamecompleteFalg = true;
                StartCoroutine(HealthManager.instance.GameComplete());
            }
        }


    }

    /// <summary>
    /// Hides the first child of the current weapon and sets the flame-gun time flag on
    /// WeaponManager.
    /// </summary>
    void fireflameGunStop()
    {
        WeaponManager.instance.currentWeaponGO.transform.GetChild(0).gameObject.SetActive(false);
        WeaponManager.instance.fire_flame_gun_time_flag = true;
    }

    /// <summary>
    /// The running path-refresh coroutine, kept so Update can stop it. LateDistanceUpdate sets it
    /// back to null when it finishes.
    /// </summary>
    System.Collections.IEnumerator distUpdateCo;
    /// <summary>
    /// Sets the destination to target once, then holds isInLateUpdate for the given number of
    /// seconds so Update does not start another refresh meanwhile.
    /// </summary>
    IEnumerator LateDistanceUpdate(float duration)
    {
        isInLateUpdate = true;
        agent.destination = target.transform.position;
        yield return new WaitForSeconds(duration);
        isInLateUpdate = false;
        distUpdateCo = null;
    }

    /// <summary>
    /// The straight-line distance between the target and this body. It ignores the nav mesh path
    /// length.
    /// </summary>
    float GetActualDistanceFromTarget()
    {
        return GetDistanceFrom(target.transform.position, transform.position);
    }

    float GetDistanceFrom(Vector3 src, Vector3 dist)
    {
        return Vector3.Distance(src, dist);
    }

    /// <summary>
    /// Starts an attack when the target is within 3 units and no more than 60 degrees off the
    /// body's forward. It switches from agent to obstacle, freezes speed, picks an animation from
    /// the state of body_parts, and schedules ResetAttacking.
    /// </summary>
    void CheckAttack()
    {
        float distanFromTarget = GetActualDistanceFromTarget();
        // Vector3.Angle is unsigned, so 60 allows up to 60 degrees on either side of forward.
        float angle = Vector3.Angle(target.transform.position - transform.position, transform.forward);

        if (!isAttacking && distanFromTarget <= 3f && angle <= 60)
        {
            // With the agent disabled and the obstacle enabled, other agents path around the
            // attacker instead of pushing through it.
            transform.GetComponent<NavMeshAgent>().enabled = false;
            transform.GetComponent<NavMeshObstacle>().enabled = true;

            isAttacking = true;
            shouldChase = false;
            // The speed is saved before it is zeroed so ResetAttacking can restore it.
            origSpeed = agent.speed;
            agent.speed = 0;

            // With parts 3 and 4 active, the set of animations depends on parts 1 and 2. All
            // active allows Attack, ScreamAttack3 or RightHandAttack2. Part 2 gone with part 1
            // present allows LefthandAttack2 or ScreamAttack3. Both gone allows Attack,
            // ScreamAttack3 or LefthandAttack2.
            if ((body_parts[2].activeSelf) && (body_parts[3].activeSelf) && (body_parts[4].activeSelf))
            {
                var i = Random.Range(0, 3);
                if (i == 0)
                    animator.SetTrigger("Attack");
                else if (i == 1)
                    animator.SetTrigger("ScreamAttack3");
                else
                    animator.SetTrigger("RightHandAttack2");
            }
            else if ((body_parts[1].activeSelf) && (body_parts[3].activeSelf) && (body_parts[4].activeSelf))
            {
                var i = Random.Range(0, 2);
                if (i == 0)

                    animator.SetTrigger("LefthandAttack2");

                else
                    animator.SetTrigger("ScreamAttack3");

            }
            else if (!body_parts[2].activeSelf && (body_parts[3].activeSelf) && (body_parts[4].activeSelf))
            {
                var i = Random.Range(0, 3);
                if (i == 0)
                    animator.SetTrigger("Attack");
                else if (i == 1)
                    animator.SetTrigger("ScreamAttack3");
                else
                    animator.SetTrigger("LefthandAttack2");

            }
            else if (!body_parts[1].activeSelf && (body_parts[3].activeSelf) && (body_parts[4].activeSelf))
            {
                var i = Random.Range(0, 2);
                if (i == 0)
                    animator.SetTrigger("RightHandAttack2");
                else
                    animator.SetTrigger("ScreamAttack3");

            }
            else if (!body_parts[1].activeSelf && (body_parts[3].activeSelf) && (body_parts[4].activeSelf))
            {
                var i = Random.Range(0, 2);
                if (i == 0)
                    animator.SetTrigger("RightHandAttack2");
                else
                    animator.SetTrigger("ScreamAttack3");
            }

            else if (!body_parts[3].activeSelf || (!body_parts[4].activeSelf))
            {

                // Reached when part 3 or part 4 is inactive, and then crawling is the only attack.
                animator.SetTrigger("CrawlAttack");
            }


            // Runs for every attack that starts, so isAttacking always clears after 1.4 seconds.
            StartCoroutine(ResetAttacking());
        }
    }
    //**********************Play attack sound
    public void Play_Screame_Attack_Sound()
    {


        // Plays attackSound[1] only when the saved Sound setting is 0, matching the volume rule in
        // Start.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.PlayOneShot(attackSound[1]);
        }
    }
    /// <summary>
    /// Plays attackSound[0] under the same Sound check.
    /// </summary>
    public void Play_Simple_Attack_Sound()
    {


        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.PlayOneShot(attackSound[0]);
        }
    }

    /// <summary>
    /// Maps the stored reaction name to its BackWalk trigger.
    /// </summary>
    public void BackOnWalkAnim()
    {
        print("gameObject.GetComponent<Chasing>().anim_reaction_name---->>>>" + gameObject.GetComponent<Chasing>().anim_reaction_name);
        if (gameObject.GetComponent<Chasing>().anim_reaction_name == "Walk1")
        {
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk1");
        }
        else if (gameObject.GetComponent<Chasing>().anim_reaction_name == "Walk2")
        {
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk2");

        }
        else if (gameObject.GetComponent<Chasing>().anim_reaction_name == "Walk4")
        {
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk4");
        }
        else if (gameObject.GetComponent<Chasing>().anim_reaction_name == "Walk5")
        {
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk5");

        }
        else if (gameObject.GetComponent<Chasing>().anim_reaction_name == "Walk6")
        {
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk6");
        }
        else if (gameObject.GetComponent<Chasing>().anim_reaction_name == "Walk7")
        {
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk7");

        }
        else if (gameObject.GetComponent<Chasing>().anim_reaction_name == "Walk8")
        {
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk8");

        }
        else if (gameObject.GetComponent<Chasing>().anim_reaction_name == "Walk9")
        {
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk9");

        }
        else if (gameObject.GetComponent<Chasing>().anim_reaction_name == "Walk10")
        {
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk10");

        }
        else
            gameObject.GetComponent<Animator>().SetTrigger("BackWalk0");
    }

    float[] y = new float[6] { -2.144f, 1.818f, -0.964f, 1.432f, 2.09f, 0f };
    float[] z = new float[6] { 0.043f, -0.029f, 0.059f, -0.009f, 0.041f, 0f };
    /// <summary>
    /// Lands a hit unless the hit image is already showing, so hits that arrive during its roughly
    /// 0.6-second run are dropped.
    /// </summary>
    public void doAttck()
    {



        if (!InputManager.instance.attack_image.activeSelf)
        {
            StartCoroutine(ATTACK_IMAG());
        }
    }

    /// <summary>
    /// Applies damage to the target, shows the hit image and plays the camera shake. It fills the
    /// image, waits, then stops the shake and hides the image.
    /// </summary>
    IEnumerator ATTACK_IMAG()
    {
        HealthManager health = target.GetComponent<HealthManager>();
        // A target without a HealthManager takes no damage, but the image and the shake still
        // play.
        if (health)
        {
            health.ApplyDamage(damage);
        }
        InputManager.instance.attack_image.SetActive(true);
        InputManager.instance.attack_image.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;

        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = true;
        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(0).GetComponent<Animator>().Play("CameraShakeAnim", -1, 0f);
        cameraShake_flag = true;
        // The fill rises by 0.1 per wait of at least 0.01 seconds, about ten steps from 0 to 1.
        while (InputManager.instance.attack_image.transform.GetChild(0).GetComponent<Image>().fillAmount < 1)
        {
            yield return new WaitForSeconds(0.01f);
            InputManager.instance.attack_image.transform.GetChild(0).GetComponent<Image>().fillAmount += 0.1f;
        }
        // Five passes (250, 200, 150, 100, 50) of 0.1 seconds each hold the full image for about
        // half a second.
        for (int j = 250; j > 0; j -= 50)
        {
            yield return new WaitForSeconds(0.1f);
        }
        // The animator is turned off and the camera holder's local rotation reset to zero, so the
        // shake's last pose does not stay.
        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = false;
        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

        InputManager.instance.attack_image.SetActive(false);
    }

    /// <summary>
    /// Disables each collider in the array. A null array throws at the foreach.
    /// </summary>
    private void RemoveColliders(Collider[] colliders)
    {
        foreach (var c in colliders)
            c.enabled = false;
    }

    /// <summary>
    /// Ends the attack after 1.4 seconds. The saved speed is restored only if the enemy is still
    /// alive.
    /// </summary>
    IEnumerator ResetAttacking()
    {

        yield return new WaitForSeconds(1.4f);
        isAttacking = false;
        shouldChase = true;
        if (!healthManager.IsDead)
        {

            agent.speed = origSpeed;
        }
    }
    /// <summary>
    /// Removes a dead body in steps. After 0.5 seconds it switches to ash materials, after 0.2 more
    /// it hides fixed descendants and the first child, then lowers the ash border over 50 steps and
    /// destroys the object 2 seconds later.
    /// </summary>
    public System.Collections.IEnumerator RemoveGameObject()
    {

        print("hih zpmbie destroy = = = = =  = = =  = = = = = == = = . . . . . . . . . ");
        yield return new WaitForSeconds(0.5f);
        // Must run before the loop below, which reads materials_temp as filled by this call.
        changeMaterialAfterDead();
        yield return new WaitForSeconds(0.2f);
        // These descendants are found by fixed child paths, so the prefab's hierarchy has to match
        // them.
        gameObject.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(3).gameObject.SetActive(false);
        gameObject.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(2).gameObject.SetActive(false);
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        // Types L1 and M5 also feed their own kill counters.
        if (gameObject.transform.GetComponent<EnemyType>().type.ToString() == "L1")
        {
            CustomCalculation.instance.Cal_150FemileZombiKill();
        }
        else if (gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M5")
        {
            CustomCalculation.instance.Cal_150DarkZombiKill();
        }
        // The border goes from 0 down to −24.5 in 0.5 steps, which is 50 updates of at least 0.01
        // seconds each. Types L1, M2, M4 and M6 update two materials, M3 and M5 update five, and
        // any other type updates none.
        for (float j = 0; j > -25; j -= 0.5f)
        {

            if (gameObject.transform.GetComponent<EnemyType>().type.ToString() == "L1")
            {
                materials_temp[0].SetFloat("_MinBorderY", j);
                materials_temp[1].SetFloat("_MinBorderY", j);
            }
            else
            if (gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M2")
            {
                materials_temp[0].SetFloat("_MinBorderY", j);
                materials_temp[1].SetFloat("_MinBorderY", j);
            }
            else
            if (gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M3")
            {
                materials_temp[0].SetFloat("_MinBorderY", j);
                materials_temp[1].SetFloat("_MinBorderY", j);
                materials_temp[2].SetFloat("_MinBorderY", j);
                materials_temp[3].SetFloat("_MinBorderY", j);
                materials_temp[4].SetFloat("_MinBorderY", j);
            }
            else
            if (gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M4")
            {
                materials_temp[0].SetFloat("_MinBorderY", j);
                materials_temp[1].SetFloat("_MinBorderY", j);
            }
            else
            if (gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M5")
            {
                materials_temp[0].SetFloat("_MinBorderY", j);
                materials_temp[1].SetFloat("_MinBorderY", j);
                materials_temp[2].SetFloat("_MinBorderY", j);
                materials_temp[3].SetFloat("_MinBorderY", j);
                materials_temp[4].SetFloat("_MinBorderY", j);
            }
            else
            if (gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M6")
            {
                materials_temp[0].SetFloat("_MinBorderY", j);
                materials_temp[1].SetFloat("_MinBorderY", j);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // The last wait comes before the whole object is destroyed, which also stops this
        // coroutine.
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Logs the tag of whatever this body collides with.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        print("fire flam - - -- - -  - - - - - - -  -- - - -  --  -  " + collision.gameObject.tag);

    }
    /// <summary>
    /// Builds one ash material per Zombie_Materials entry, then puts them on every body part and
    /// each part's direct children. Each slot defaults to ash material 0 and then gets overrides by
    /// enemy type and position.
    /// </summary>
    public void changeMaterialAfterDead()
    {
        // A fresh array replaces any earlier one, so calling this again builds new materials.
        materials_temp = new Material[Zombie_Materials.Length];
        for (var j = 0; j < Zombie_Materials.Length; j++)
        {
            // The ash shader needs the matching mytexture1 entry as its main texture, so
            // mytexture1 must be at least as long as Zombie_Materials.
            materials_temp[j] = new Material(Ash_shader);

            materials_temp[j].SetTexture("_MainTex", mytexture1[j]);
            set_material(materials_temp[j]);
        }

        // The last body part follows one set of rules and every other part follows another.
        for (var i = 0; i < body_parts.Length; i++)
        {
            if (i == (body_parts.Length - 1))
            {
                // Renderer.materials returns a copy, so slots are set on this local array and only
                // take effect when it is assigned back below.
                var arrayMaterial = body_parts[i].GetComponent<SkinnedMeshRenderer>().materials;
                for (var j = 0; j < arrayMaterial.Length; j++)
                {
                    // For the last part: M2 puts material 1 in slot 1, L1 in slots 4 and 5, M3
                    // puts material 4 in slot 1, M4 puts material 1 in slot 1, M5 puts material 3
                    // in slot 0, and M6 puts material 1 in slots 1 and 2. A three-slot M6 mesh
                    // ends up as materials 0, 1 and 1.
                    arrayMaterial[j] = materials_temp[0];
                    if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M2") && (j == 1))

                    {
                        arrayMaterial[1] = materials_temp[1];

                    }

                    else if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "L1"))

                    {
                        if ((j == 4) || (j == 5))
                        {
                            arrayMaterial[j] = materials_temp[1];
                        }

                    }
                    else if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M3") && (j == 1))

                    {
                        arrayMaterial[j] = materials_temp[4];

                    }
                    else if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M4") && (j == 1))

                    {
                        arrayMaterial[j] = materials_temp[1];

                    }
                    else if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M5") && (j == 0))

                    {
                        arrayMaterial[j] = materials_temp[3];

                    }
                    else if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M6"))

                    {
                        if ((j == 1) || j == 2)
                        {
                            arrayMaterial[j] = materials_temp[1];
                        }

                    }



                }
                body_parts[i].GetComponent<SkinnedMeshRenderer>().materials = arrayMaterial;

                // Children of the last part: for M3, child 0 gets materials 1 and 4 in slots 0 and
                // 1 and child 1 gets 2 and 4. For M5, slot 0 is material 0 on child 0 and material
                // 2 on child 1. M6 keeps material 0.
                if (body_parts[i].transform.childCount > 0)
                {

                    for (var j = 0; j < body_parts[i].transform.childCount; j++)
                    {
                        var arrayMaterial1 = body_parts[i].transform.GetChild(j).GetComponent<SkinnedMeshRenderer>().materials;
                        for (var k = 0; k < arrayMaterial1.Length; k++)
                        {
                            arrayMaterial1[k] = materials_temp[0];
                            if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M3"))

                            {
                                if ((j == 0))
                                {
                                    if ((k == 0)) arrayMaterial1[0] = materials_temp[1];
                                    if ((k == 1)) arrayMaterial1[1] = materials_temp[4];
                                }
                                if (j == 1)
                                {
                                    if ((k == 0)) arrayMaterial1[0] = materials_temp[2];
                                    if ((k == 1)) arrayMaterial1[1] = materials_temp[4];
                                }
                            }
                            if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M5") && (k == 0))

                            {
                                if ((j == 0))
                                {

                                    arrayMaterial1[0] = materials_temp[0];

                                }
                                if (j == 1)
                                {
                                    arrayMaterial1[0] = materials_temp[2];

                                }
                            }
                            if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M6") && (k == 0))

                            {

                                arrayMaterial1[0] = materials_temp[0];

                            }

                        }
                        body_parts[i].transform.GetChild(j).GetComponent<SkinnedMeshRenderer>().materials = arrayMaterial1;
                    }

                }
            }
            else
            {
                // Other parts by index: M3 puts material 1 in slot 0 of part 0, 0 on parts 1 and
                // 2, and 2 on parts 3 and 4. M5 puts 0, 3 and 2 in the same places.
                var arrayMaterial = body_parts[i].GetComponent<SkinnedMeshRenderer>().materials;
                for (var l = 0; l < arrayMaterial.Length; l++)
                {
                    arrayMaterial[l] = materials_temp[0];

                    if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M3"))

                    {
                        if ((i == 0) && (l == 0))
                        {
                            arrayMaterial[0] = materials_temp[1];

                        }
                        else if ((i == 1) || (i == 2))
                        {
                            if ((l == 0)) arrayMaterial[0] = materials_temp[0];
                        }
                        else if ((i == 3) || (i == 4))
                        {
                            if ((l == 0)) arrayMaterial[0] = materials_temp[2];
                        }

                    }
                    if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M5"))

                    {
                        if ((i == 0) && (l == 0))
                        {
                            arrayMaterial[0] = materials_temp[0];

                        }
                        else if ((i == 1) || (i == 2))
                        {
                            if ((l == 0)) arrayMaterial[0] = materials_temp[3];
                        }
                        else if ((i == 3) || (i == 4))
                        {
                            if ((l == 0)) arrayMaterial[0] = materials_temp[2];

                        }

                    }


                }
                body_parts[i].GetComponent<SkinnedMeshRenderer>().materials = arrayMaterial;
                if (body_parts[i].transform.childCount > 0)
                {

                    for (var j = 0; j < body_parts[i].transform.childCount; j++)
                    {
                        var arrayMaterial1 = body_parts[i].transform.GetChild(j).GetComponent<SkinnedMeshRenderer>().materials;
                        for (var k = 0; k < arrayMaterial1.Length; k++)
                        {
                            arrayMaterial1[k] = materials_temp[0];
                            if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M3"))

                            {
                                // Children of other parts: M3 puts material 3 in slot 0 of part
                                // 0's children after the third, and 1 on children of parts 1 to 4.
                                // M5 puts 5 on part 0's children, 4 on parts 1 and 2, and 1 on
                                // parts 3 and 4, so M5 needs at least six materials.
                                if ((i == 0) && (j > 2))
                                {
                                    arrayMaterial1[0] = materials_temp[3];
                                }
                                else if ((i == 1) || (i == 2) || (i == 3) || (i == 4))
                                {
                                    if ((k == 0)) arrayMaterial1[0] = materials_temp[1];
                                }
                            }
                            if ((gameObject.transform.GetComponent<EnemyType>().type.ToString() == "M5"))

                            {
                                if ((i == 0) && (k == 0))
                                {
                                    arrayMaterial1[0] = materials_temp[5];
                                }
                                else if ((i == 1) || (i == 2))
                                {
                                    if ((k == 0)) arrayMaterial1[0] = materials_temp[4];
                                }
                                else if ((i == 3) || (i == 4))
                                {
                                    if ((k == 0)) arrayMaterial1[0] = materials_temp[1];
                                }

                            }

                        }
                        body_parts[i].transform.GetChild(j).GetComponent<SkinnedMeshRenderer>().materials = arrayMaterial1;
                    }

                }
            }
        }



    }


}
