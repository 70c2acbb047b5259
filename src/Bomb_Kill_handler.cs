/*
 * Short-lived blast object that waits half a second, clears the boss's bomb flag when the stored
 * game mode is BOSS, then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bomb_Kill_handler : MonoBehaviour
{
    bool one_time_call;
    GameObject temp;
    void Start()
    {
        one_time_call = false;
        StartCoroutine(wait_for_zombie_destroy());
    }
    void Update()
    {

    }
    IEnumerator wait_for_zombie_destroy()
    {
        yield return new WaitForSeconds(.5f);
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BOSS")
        {
            ChasingBoss.instance.bomb_flag_ = false;
        }
        Destroy(gameObject);
    }
}
