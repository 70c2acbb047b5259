/*
 * Holds one gun's inspector-set stats, upgrade tables, unlock and price data, and spins its model
 * on display. Start writes temp_gunName into HomeManager's gun name Text, so HomeManager.instance
 * and that Text must already exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunStatusInfo : MonoBehaviour
{
    #region gun_status_variables

    [Space]
    public bool gunLock;
    public bool gunBuy;
    public string gunStatus;
    public string temp_gunName;
    public string gun_how_to_unlock;
    public int Upgrade_level;
    public int no_of_Bullets;
    public int[] upgrade_level_value;
    public float   Damage_power;
    public float   Magazine;
    public float   FireRate;
    public float reloadTime;

    // upgrade_level_indicator

    [Space]
    public float Gun_Upgrade_Level;
    public float Damage_Level;
    public float Magazine_Level;
    public float Fire_rate_Level;
    public float Reload_Level;
    public float No_of_Bullet_Level;

    // gun upgrade list

    [Space]
    public float[] Damage_Levels;
	public float[] Magazine_Levels;
	public float[] Fire_rate_Levels;
	public float[] Reload_Levels;
    public float[] No_of_Bullet_Levels;

    // upgrade gun Indicator level

    [Space]
    public float[] Damage_Levels_Indicator;
    public float[] Magazine_Levels_Indicator;
    public float[] Fire_rate_Levels_Indicator;
    public float[] Reload_Levels_Indicator;
    public float[] No_of_Bullet_Levels_Indicator;
    #endregion

    public float speed = 50.0f;
    bool play = true;

    public Vector3 dir;
    public int gun_price;
    public int daimond;

    void Start()
    {
        HomeManager.instance.gunNmae_1Screen.GetComponent<Text>().text = temp_gunName;
    }

    // Update is called once per frame
    void Update()
    {
        if (play)
        {
            // Turns by dir times speed degrees a second in local space; with dir (0,1,0) and speed
            // 50 that is 50 degrees a second about Y, about 1.7 a frame at 30 frames a second.
            transform.Rotate(dir * speed * Time.deltaTime);
        }

    }
}
