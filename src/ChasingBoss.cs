/*
 * Controls a boss enemy's health reactions, attacks, sounds and death effect. Start caches the
 * HealthManager and AudioSource, sets volume from the "Sound" preference and snapshots starting
 * health; Update stops chasing once the HealthManager reports death. A Bomb_Area trigger deals 500
 * damage once and either plays a hit reaction or stops updates. doAttck damages the target while
 * running a fill and earthquake screen effect. ZombieDeadEffect records kill statistics, then
 * RemoveGameObject swaps the last body part to an ash material, sweeps its dissolve border down,
 * destroys the parent object and shows the boss-complete UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class ChasingBoss : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so the most recently started boss is the one referenced.
    /// </summary>
    public static ChasingBoss instance { get; set; }


    private NetworkManager networkManager;


    [HideInInspector]
    HealthManager healthManager;

    /// <summary>
    /// Must be set before CheckAttack or ATTACK_IMAG run, since both dereference it.
    /// </summary>
    public GameObject target;

    public float damage = 15f;
    public bool shouldChase = true;

    public bool shouldUpdate = true;
    public bool isAttacking = false, isInLateUpdate = false;

    public float distan, player_total_health;
    GameObject Bomb;
    bool cameraShake_flag;

    /// <summary>
    /// Needs at least two clips: index 0 for the simple attack, index 1 for the scream.
    /// </summary>
    public AudioClip[] attackSound;
    public AudioClip[] reactionSound;
    /// <summary>
    /// Needs at least two clips, because the integer Random.Range(0, 2) returns 0 or 1.
    /// </summary>
    public AudioClip[] deathSound;
    /// <summary>
    /// Only the last entry is converted to ash, along with its direct children.
    /// </summary>
    public GameObject[] body_parts;

    public GameObject[] blood_effect_point;
    public GameObject[] blood_effect_particals;
    [HideInInspector]
    public bool bomb_flag_;
    public string anim_reaction_name;
    public GameObject Health_indicator;

    public float zombie_Health;

    // Material and textures for death dissolve
    public Shader Ash_shader;
    /// <summary>
    /// Its length sets how many ash materials are built, so mytexture1 must be at least as long;
    /// myTexture needs indices 1 to 3.
    /// </summary>
    public Material[] Zombie_Materials;
    public Material[] materials_temp;
    public Texture[] myTexture;
    public Texture[] mytexture1;


    [HideInInspector]
    public AudioSource audioSource;

    private float origSpeed;

    private void Start()
    {
        instance = this;

        healthManager = GetComponent<HealthManager>();

        audioSource = GetComponent<AudioSource>();

        // A stored value of 0 means sound on and any other value mutes; each Play_ method repeats
        // this check.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.volume = 1;
        }
        else
        {
            audioSource.volume = 0;
        }
        // Both fields copy the starting health once and do not follow later damage.
        zombie_Health = healthManager.health;
        player_total_health = GetComponent<HealthManager>().health;
        // Requires an object named "GameManager" carrying a NetworkManager, otherwise this line
        // throws.
        networkManager = GameObject.Find("GameManager").GetComponent<NetworkManager>();

        bomb_flag_ = false;
        

    }

    void Update()
    {
        if (!shouldUpdate)
            return;

        // Death clears both flags, and the early return above then skips every later frame.
        if (healthManager.IsDead)
        {
            shouldUpdate = false;
            shouldChase = false;
        }

    }
    IEnumerator distUpdateCo;
    /// <summary>
    /// Keeps isInLateUpdate true for the given seconds, then clears distUpdateCo so a caller can
    /// tell none is running.
    /// </summary>
    IEnumerator LateDistanceUpdate(float duration)
    {
        isInLateUpdate = true;
        yield return new WaitForSeconds(duration);
        isInLateUpdate = false;
        distUpdateCo = null;
    }

    float GetActualDistanceFromTarget()
    {
        return GetDistanceFrom(target.transform.position, transform.position);
    }

    float GetDistanceFrom(Vector3 src, Vector3 dist)
    {
        return Vector3.Distance(src, dist);
    }

    /// <summary>
    /// While not attacking, a distance of 0.3 or less silences the first-person controller's audio;
    /// 0.1 or less also starts the player's MovePreviousPosi. For example, 0.2 only silences, while
    /// 0.05 does both.
    /// </summary>
    void CheckAttack()
    {
        var dist  = GetActualDistanceFromTarget();

        var angle = Vector3.Angle(target.transform.position - transform.position, transform.forward);

        if (!isAttacking && dist <= 0.3f )
        {
            if (dist <= .3f)
            {
                print(".....   ..........   ........... ............ ..........  ........... .....1");


                FirstPersonController.instance.m_AudioSource.enabled = false;
            }

            if (dist <= .1f)
            {
                StartCoroutine(Player.instance.MovePreviousPosi());
            }

        }

    }

    /// <summary>
    /// Colliders are disabled, not destroyed, so they can be re-enabled later.
    /// </summary>
    void RemoveColliders(Collider[] colliders)
    {
        foreach (Collider collider in colliders)
            collider.enabled = false;
    }
    /// <summary>
    /// Turns back on the parent Animator that a surviving bomb hit switches off.
    /// </summary>
    public void afterHit_play_Anim()
    {
        gameObject.transform.parent.GetComponent<Animator>().enabled = true;
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Bomb_Area" && bomb_flag_ == false)
        {
            bomb_flag_ = true;

            if (gameObject.GetComponent<ChasingBoss>().shouldUpdate)
            {

                // Above 500 health the boss survives, e.g. 800 becomes 300 and plays boss2_hit
                // with the parent Animator off. At 500 or less the hit counts as lethal: updates
                // stop and the health bar hides.
                if (gameObject.GetComponent<HealthManager>().health > 500)
                {
                    gameObject.GetComponent<HealthManager>().ApplyDamage(500);
                    gameObject.transform.parent.GetComponent<Animator>().enabled = false;
                    gameObject.transform.GetComponent<Animator>().SetTrigger("boss2_hit");
               
                }
                else
                {
                    gameObject.GetComponent<HealthManager>().ApplyDamage(500);
                    gameObject.GetComponent<ChasingBoss>().shouldUpdate = false;
                    gameObject.GetComponent<ChasingBoss>().Health_indicator.SetActive(false);
                }
            }

          
        }

    }

    /// <summary>
    /// After 1.4 seconds, clears the attack state and allows chasing again.
    /// </summary>
    IEnumerator ResetAttacking()
    {
        yield return new WaitForSeconds(1.4f);
        isAttacking = false;
        shouldChase = true;
    }

    public void Play_Screame_Attack_Sound()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.PlayOneShot(attackSound[1]);
        }
    }

    public void Play_Simple_Attack_Sound()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.PlayOneShot(attackSound[0]);
        }
    }





    public void Play_dead_Sound()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            int i = Random.Range(0, 2);
            audioSource.PlayOneShot(deathSound[i]);
        }

    }

    public void doAttck()
    {
        // An active attack_image means an attack effect is still running, so overlapping attacks
        // are ignored.
        if (!InputManager.instance.attack_image.activeSelf)
        {
            StartCoroutine(ATTACK_IMAG());
        }
    }

    IEnumerator ATTACK_IMAG()
    {

        // Damage lands once at the start, and only if the target has a HealthManager.
        HealthManager health = target.GetComponent<HealthManager>();

        if (health)
        {
            health.ApplyDamage(damage);
        }
        InputManager.instance.attack_image.SetActive(true);

        InputManager.instance.attack_image.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;

        cameraShake_flag = true;
        FirstPersonController.instance.camTransform.GetComponent<CameraFilterPack_FX_EarthQuake>().enabled = true;
        // Fill rises by 0.1 per step, so about ten steps; each wait lasts at least a frame, so the
        // duration depends on frame rate.
        while (InputManager.instance.attack_image.transform.GetChild(0).GetComponent<Image>().fillAmount < 1)
        {
            yield return new WaitForSeconds(0.01f);
            InputManager.instance.attack_image.transform.GetChild(0).GetComponent<Image>().fillAmount += 0.1f;
        }
        InputManager.instance.attack_image.SetActive(false);
        // Runs five times (250 down to 50), keeping the earthquake filter on about 0.5 seconds
        // after the image hides.
        for (int i = 250; i > 0; i -= 50)
        {
            yield return new WaitForSeconds(0.1f);
        }
        FirstPersonController.instance.camTransform.GetComponent<CameraFilterPack_FX_EarthQuake>().enabled = false;

    }


    public void ZombieDeadEffect()
    {
        CustomCalculation.instance.Cal_KillZombieCount();
        // Kill stats use the name of the weapon held at the moment of death.
        string weapon_name = WeaponManager.instance.currentWeaponGO.GetComponent<WeaponBase>().weaponName;
        CustomCalculation.instance.Kill_ZombieWiaGun(weapon_name);
        StartCoroutine(RemoveGameObject());
    }
    public IEnumerator RemoveGameObject()
    {

        // Lowers the stored value by 10 on each boss death; no lower bound is applied here.
        PlayerPrefs.SetInt("Boos_open_Level", (PlayerPrefs.GetInt("Boos_open_Level", 0) - 10));

        print("hih zpmbie destroy = = = = =  = = =  = = = = = == = = . . . . . . . . . ");

        yield return new WaitForSeconds(0.5f);
        // Must run before the sweep below, because it creates materials_temp.
        changeMaterialAfterDead();

        yield return new WaitForSeconds(0.2f);

        CustomCalculation.instance.Cal_DefactBoss5Times();

        // Moves _MinBorderY from 0 to -24.5 in 50 steps of 0.5. Only materials_temp[0] is
        // animated, as it is the one placed on the renderers.
        for (float i = 0; i > -25f; i -= 0.5f)
        {
            materials_temp[0].SetFloat("_MinBorderY", i);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(0.0f);
        // Destroy takes effect at the end of the frame, and no yield follows, so the lines below
        // still run.
        Destroy(gameObject.transform.parent.gameObject);

        // StopCoroutine with a string only stops a coroutine InputManager started by that same
        // name.
        InputManager.instance.StopCoroutine("ZombieAnim_Slow_N_Kill");

        Player.instance.complete_BOSS.SetActive(true);
        InputManager.fire_flag_during_walk = true;

        WeaponBase.instance.crosshair.gameObject.SetActive(false);
    }


    /// <summary>
    /// Applies fixed dissolve settings. Both borders start at 3, and the death sweep lowers only
    /// _MinBorderY.
    /// </summary>
    private void set_material(Material m)
    {
        m.SetTexture("_NoiseTex", myTexture[1]);
        m.SetTexture("_WhiteNoiseTex", myTexture[2]);
        m.SetTexture("_RampTex", myTexture[3]);
        m.SetFloat("_EdgeWidth", 0.1f);
        m.SetFloat("_MinBorderY", 3f);
        m.SetFloat("_MaxBorderY", 3f);
        m.SetFloat("_DistanceEffect", 0.5f);
        m.SetColor("_AshColor", new Color32(38, 32, 1, 255));
        m.SetFloat("_AshWidth", 0.1f);
        m.SetFloat("_FlyIntensity", 0.3f);
        m.SetFloat("_AshDensity", 0.1f);
        m.SetVector("_FlyDirection", new Vector4(0, 1, 0, 1));
        m.SetFloat("_Threshold", 0.5f);

    }
    public void changeMaterialAfterDead()
    {
        // Builds a fresh array of new Material instances on each call, one per Zombie_Materials
        // entry, with main textures from mytexture1 at the same index.
        materials_temp = new Material[Zombie_Materials.Length];

        for (int i = 0; i < Zombie_Materials.Length; i++)
        {
            materials_temp[i] = new Material(Ash_shader);
            materials_temp[i].SetTexture("_MainTex", mytexture1[i]);
            set_material(materials_temp[i]);
        }
        for(int k = 0; k < body_parts.Length; k++)
        {
            // Every material slot of the last body part and of each direct child gets
            // materials_temp[0]; each child needs a SkinnedMeshRenderer or this throws.
            if(k == body_parts.Length - 1)
            {
                // The materials property returns a copy, so the edited array only takes effect
                // when it is assigned back below.
                Material[] _thisRendererMaterials = body_parts[k].GetComponent<SkinnedMeshRenderer>().materials;
                print("torso - - - >" + _thisRendererMaterials.Length);
                for (int j = 0; j < _thisRendererMaterials.Length; j++)
                {
                    _thisRendererMaterials[j] = materials_temp[0];
                }
                body_parts[k].GetComponent<SkinnedMeshRenderer>().materials = _thisRendererMaterials;

                if (body_parts[k].transform.childCount > 0)
                {
                    for (int t = 0; t < body_parts[k].transform.childCount; t++)
                    {
                        Material[] _thisRendererMaterials2 = body_parts[k].transform.GetChild(t).GetComponent<SkinnedMeshRenderer>().materials;
                        for (int j = 0; j < _thisRendererMaterials2.Length; j++)
                        {
                            _thisRendererMaterials2[j] = materials_temp[0];
                        }
                        body_parts[k].transform.GetChild(t).GetComponent<SkinnedMeshRenderer>().materials = _thisRendererMaterials2;

                    }
                }


            }
        }
    }

}
