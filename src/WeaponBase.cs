using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// One gun under the WeaponManager, named like its Weapon value. The active gun is instance. It
/// fires while the fire button is held, one ray per shot from the player's camera, and takes its
/// fire interval (Fire_rate_power, seconds per shot) and reload time (Reload_power, seconds) from
/// its Gun_Details entry at the gun's upgrade level. The flamethrower burns on a timer instead.
/// </summary>
public class WeaponBase : MonoBehaviour
{
    public static WeaponBase instance;

    public string weaponName;
    public WeaponType weaponType;
    public Sprite gunImage;
    public Image crosshair;
    public Text weaponAmmoText;

    public LevelSystem levelSystem;
    public FundSystem fundSystem;
    public RewardText rewardText;

    public float damage;
    public float headShotDamage;
    public int startBullets;
    public int bulletsLeft;
    public int bulletsPerMag;
    public int loadedBullets;
    public float range = 100f;

    /// <summary>
    /// [0] is the money multiplier of a kill by this gun (1 pays the reward as it is).
    /// </summary>
    public float[] fireRate_Calculat = { 1f };

    public bool isReloading;
    public bool IsEnabled { get; set; } = true;

    float fireTimer;

    void OnEnable()
    {
        // The gun being switched on is the one in the player's hands.
        instance = this;
    }

    void Update()
    {
        if (weaponType == WeaponType.FIRE_FLAME_GUN)
        {
            Burn();
        }
        else if (InputManager.fire_ButtonClick)
        {
            Fire();
        }
    }

    public ScriptableObj.GunDetails Gun_Data()
    {
        return System.Array.Find(InputManager.instance.GunDetail.Gun_Details, gun => gun._Gun_Name == gameObject.name);
    }

    /// <summary>
    /// One shot, at most once per fire interval. Nothing happens while reloading, disabled, walking
    /// to the next position or without the crosshair (dead, level over); an empty magazine starts a
    /// reload instead.
    /// </summary>
    public void Fire()
    {
        if (!IsEnabled || isReloading || InputManager.fire_flag_during_walk || Time.time < fireTimer || !crosshair.gameObject.activeSelf)
            return;
        if (loadedBullets <= 0)
        {
            StartReload();
            return;
        }
        ScriptableObj.GunDetails gun = Gun_Data();
        fireTimer = Time.time + gun.Fire_rate_power[gun._Upgrade_Level];
        loadedBullets--;
        SetAmmoText();

        Transform cam = Camera.main.transform;
        RaycastHit[] hits = Physics.RaycastAll(new Ray(cam.position, cam.forward), range);
        System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
        foreach (RaycastHit hit in hits)
        {
            // The bullet passes the fallen: dead bodies until they have turned to ash, shot bats.
            HealthManager health = hit.collider.GetComponentInParent<HealthManager>();
            if (health && health.IsDead || hit.collider.tag == "BatEnemy" && !hit.collider.GetComponent<BatManager>().fly)
                continue;
            if (hit.collider.tag == "BatEnemy")
                ShootBat(hit.collider.gameObject, cam.forward);
            else if (hit.collider.tag == "Barrel")
                Blast(hit.collider.gameObject);
            else if (health)
                Hit(hit, health);
            break;
        }
    }

    void Hit(RaycastHit hit, HealthManager health)
    {
        HealthManager body = health.referer ? health.referer : health;
        Chasing chasing = body.GetComponent<Chasing>();
        bool head = chasing && chasing.head_collider_point == hit.collider.gameObject;

        health.ApplyDamage(head ? headShotDamage : damage);
        if (!body.IsDead)
            return;

        // A kill by a head shot counts for the head-shot missions; any other kill ends the streak.
        if (head)
        {
            InputManager.instance.HeadShot_count++;
            InputManager.instance.Consecutive_HeadShot_count++;
            InputManager.instance.Count_HeadShot_image.SetActive(true);
            CustomCalculation.instance.Cal_AllHeadShotCount();
            CustomCalculation.instance.Cal_Consecutive_HeadShotCount();
        }
        else
        {
            InputManager.instance.Consecutive_HeadShot_count = 0;
        }
        Reward(body.transform.GetChild(0));
    }

    /// <summary>
    /// Same reward as a bomb kill (Chasing.score_in_bomb_area): experience, and money raised by
    /// the kill-point upgrade and this gun's multiplier, shown as a popup under UI/Score.
    /// </summary>
    void Reward(Transform part)
    {
        KillReward kr = part.GetComponent<KillReward>();
        if (!kr)
            return;
        int exp = kr.exp;
        int fund = kr.fund + kr.fund * InputManager.per_of_zombiekill_value[PlayerPrefs.GetInt("IncreasePoint_Level", 0)] / 100;
        levelSystem.GiveExp(exp);
        int cash = (int)(fund * fireRate_Calculat[0]);
        fundSystem.AddFund(cash);
        rewardText.Show(exp, cash);

        RectTransform canvas = GameObject.Find("UI").GetComponent<RectTransform>();
        Vector2 viewPos = Camera.main.WorldToViewportPoint(part.position);
        GameObject point_obj = Instantiate(InputManager.instance.zombie_kill_point_text);
        point_obj.GetComponent<RectTransform>().SetParent(GameObject.Find("UI/Score").GetComponent<RectTransform>());
        point_obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(viewPos.x * canvas.sizeDelta.x - canvas.sizeDelta.x * 0.5f, viewPos.y * canvas.sizeDelta.y - canvas.sizeDelta.y * 0.5f);
        point_obj.GetComponent<RectTransform>().GetChild(0).GetComponent<Text>().text = cash.ToString();
    }

    /// <summary>
    /// A shot bat falls like a flamed one (FireFlamDetect): counted, knocked away, removed 1.5 s
    /// later. The last of the 100 bats opens the bonus result.
    /// </summary>
    void ShootBat(GameObject bat, Vector3 direction)
    {
        GameObject obj = bat.transform.parent.parent.gameObject;
        InputManager.No_of_Bat_bird--;
        InputManager.No_of_Bat_Count++;
        bat.GetComponent<BatManager>().fly = false;
        if (InputManager.No_of_Bat_bird == 0)
            StartCoroutine(bonus_complete_panel_open());
        obj.AddComponent<Rigidbody>().AddForce(direction * 7f, ForceMode.Impulse);
        obj.GetComponent<Animator>().Play("Bat_death_Anim");
        FirstPersonController.instance.m_AudioSource.enabled = true;
        FirstPersonController.instance.m_AudioSource.PlayOneShot(BatManager.intance.audios[Random.Range(1, 5)]);
        Destroy(obj, 1.5f);
    }

    /// <summary>
    /// A shot barrel blows up like a bomb: the kill area and the blast effect at its place.
    /// </summary>
    void Blast(GameObject barrel)
    {
        GameObject area = Instantiate(InputManager.instance.Bomb_Zombie_kill_Area, barrel.transform.position, Quaternion.identity);
        area.transform.localScale = new Vector3(5, 5, 5);
        Destroy(Instantiate(InputManager.instance.Bomb_FireEffect, barrel.transform.position, Quaternion.identity), 0.5f);
        Destroy(barrel);
    }

    /// <summary>
    /// The flame shows and its fuel (WeaponManager.fire_flame_gun_time, seconds) runs down while
    /// fire is held; at 0 the flame goes out.
    /// </summary>
    void Burn()
    {
        GameObject flame = transform.GetChild(0).gameObject;
        if (InputManager.fire_ButtonClick && IsEnabled && !InputManager.fire_flag_during_walk && WeaponManager.instance.fire_flame_gun_time > 0)
        {
            flame.SetActive(true);
            WeaponManager.instance.fire_flame_gun_time = Mathf.Max(0, WeaponManager.instance.fire_flame_gun_time - Time.deltaTime);
            InputManager.instance.fire_flame_gun_time_text.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = WeaponManager.instance.fire_flame_gun_time.ToString("00");
            InputManager.instance.fire_flame_gun_time_text.GetComponent<Image>().fillAmount = WeaponManager.instance.fire_flame_gun_time / WeaponManager.instance.Start_fire_flame_gun_time;
        }
        else if (flame.activeSelf && (WeaponManager.instance.fire_flame_gun_time <= 0 || !IsEnabled))
        {
            flame.SetActive(false);
        }
    }

    /// <summary>
    /// Refills the magazine from the reserve after the reload time. A full magazine or an empty
    /// reserve changes nothing.
    /// </summary>
    public void StartReload()
    {
        if (loadedBullets >= bulletsPerMag || bulletsLeft <= 0)
            return;
        isReloading = true;
        StartCoroutine(Reload());
    }

    IEnumerator Reload()
    {
        ScriptableObj.GunDetails gun = Gun_Data();
        yield return new WaitForSeconds(gun.Reload_power[gun._Upgrade_Level]);
        int bullets = Mathf.Min(bulletsPerMag - loadedBullets, bulletsLeft);
        loadedBullets += bullets;
        bulletsLeft -= bullets;
        isReloading = false;
        SetAmmoText();
    }

    void SetAmmoText()
    {
        weaponAmmoText.text = loadedBullets + " / " + bulletsLeft;
    }

    /// <summary>
    /// Takes the gun in hand. It runs on real time, so a gun drawn while the game is frozen is
    /// ready as soon as the game goes on.
    /// </summary>
    public void Draw()
    {
        instance = this;
        StartCoroutine(DrawWeapon());
    }

    IEnumerator DrawWeapon()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        IsEnabled = true;
        crosshair.gameObject.SetActive(true);
        SetAmmoText();
    }

    /// <summary>
    /// Opens the bonus result when the last bat is gone; the bats pay 10 coins each. Callers start
    /// it on a bat that is soon destroyed, so it does its work at once.
    /// </summary>
    public IEnumerator bonus_complete_panel_open()
    {
        InputManager.fire_ButtonClick = false;
        InputManager.instance.preventPausePAnel = true;
        crosshair.gameObject.SetActive(false);
        InputManager.Bat_Bird_Score_Point = InputManager.No_of_Bat_Count * 10;
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + InputManager.Bat_Bird_Score_Point);
        InputManager.instance.Bonus_complete_Panel.SetActive(true);
        InputManager.instance.Bonus_complete_Panel.transform.GetChild(0).GetComponent<Text>().text = "Kill  :  " + InputManager.No_of_Bat_Count;
        InputManager.instance.Bonus_complete_Panel.transform.GetChild(1).GetComponent<Text>().text = "Coin  :  " + InputManager.Bat_Bird_Score_Point;
        yield break;
    }
}
