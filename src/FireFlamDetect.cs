/*
 * Handles flame-weapon particle hits on three kinds of target, chosen by tag: a zombie torso, a
 * flying bat and a boss torso. A zombie torso hit shows a burn marker on the torso, climbs to the
 * enemy's root, plays a hit reaction and applies the weapon's current damage. A kill by either
 * torso branch grants experience and cash, then places a popup showing the cash at the kill's
 * on-screen position. A bat hit counts the bat off, opens the bonus panel when none remain, then
 * flings and destroys it. The health and temp_gamage fields carry the current target between steps
 * of one collision, and Start must run first to set CanvasRect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class FireFlamDetect : MonoBehaviour
{
    /// <summary>
    /// Health of the enemy being hit; it is cleared at each step of the ancestor climb and then
    /// read by the damage and reward steps.
    /// </summary>
    private HealthManager health;

    /// <summary>
    /// Damage read from the weapon at hit time, kept between the lookup and the damage step.
    /// </summary>
    float temp_gamage = 0;
    private RectTransform CanvasRect;

    void Start()
    {
        // Needs a GameObject named UI with a RectTransform; its size turns kill positions into
        // popup offsets.
        CanvasRect = GameObject.Find("UI").GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Unity calls this for each collision of this object's particles with other; tags other than
    /// the three handled here are ignored.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        print("layaer - - - - - - - - - - -  ??  >>>> " + other.tag + "");
        if (other.tag == "torso")
        {
            // Child 1 of the torso is the burn marker: a torso already showing it is skipped, so a
            // burning torso takes no more damage until the marker is switched off again.
            if (!other.transform.GetChild(1).gameObject.activeSelf)
            {
                other.transform.GetChild(1).gameObject.SetActive(true);

                GameObject checkTag = other;

                // Climbs at most ten levels from the hit collider to the first object tagged
                // Enemy; only that object sets health.
                for (int i = 0; i < 10; i++)
                {
                    if (checkTag.tag == "Enemy")
                    {
                        if (checkTag.GetComponent<EnemyType>().type.ToString() == "M6")
                        {
                            health = checkTag.GetComponent<HealthManager>();
                            temp_gamage = WeaponBase.instance.damage;
                            // Range with int bounds excludes the upper one, so tem is 0 or 1; it
                            // picks both the animation trigger and the matching reactionSound
                            // entry.
                            int tem = UnityEngine.Random.Range(0, 2);
                            if (tem == 0)
                            {
                                health.GetComponent<Chasing>().animator.SetTrigger("Reaction1");
                            }

                            else
                            {
                                health.GetComponent<Chasing>().animator.SetTrigger("Reaction2");
                            }

                            checkTag.GetComponent<AudioSource>().PlayOneShot(checkTag.GetComponent<Chasing>().reactionSound[tem]);
                            break;
                        }
                        else
                        {
                            health = checkTag.GetComponent<HealthManager>();
                            temp_gamage = WeaponBase.instance.damage;


                           int tem = UnityEngine.Random.Range(0, 2);
                            if (tem == 0)
                            {
                                health.GetComponent<Chasing>().animator.SetTrigger("Reaction1");
                            }

                            else
                            {
                                health.GetComponent<Chasing>().animator.SetTrigger("Reaction2");
                            }
                            checkTag.GetComponent<AudioSource>().PlayOneShot(checkTag.GetComponent<Chasing>().reactionSound[tem]);
                            break;
                        }
                    }
                    else
                    {
                        health = null;
                        checkTag = checkTag.transform.parent.gameObject;
                    }
                }


                // When the damage will not finish the enemy, the burn marker is switched off so a
                // later particle can hit again; a lethal hit leaves it on, keeping further
                // particles off this torso.
                if (health.health > temp_gamage)
                {
                    other.transform.GetChild(1).gameObject.SetActive(false);
                    health.ApplyDamage(temp_gamage);
                }
                else
                {
                    health.ApplyDamage(temp_gamage);
                }

                if (health.IsDead)
                {
                    KillReward kr;
                    // The reward comes from the referer's KillReward when a referer is set,
                    // otherwise from the torso hit; with no KillReward found, no reward or popup
                    // is given.
                    if (health.referer)
                        kr = health.referer.transform.GetComponent<KillReward>();
                    else
                        kr = other.transform.GetComponent<KillReward>();

                    if (kr)
                    {
                        int killpoint = kr.exp;
                        float killfund = kr.fund;

                        // The level stored under IncreasePoint_Level indexes a percentage table:
                        // fund 100 with a 20 percent entry adds 20, giving 120 before the weapon
                        // multiplier.
                        float incPoints = killfund * InputManager.per_of_zombiekill_value[PlayerPrefs.GetInt("IncreasePoint_Level", 0)] / 100f;
                        killfund = killfund + incPoints;


                        WeaponBase.instance.levelSystem.GiveExp(killpoint);
                        // The int cast truncates: 120 × 1.5 gives 180. It is paid and shown in the popup.
                        int cash_value = (int)(killfund * (WeaponBase.instance.fireRate_Calculat[0]));
                        WeaponBase.instance.fundSystem.AddFund(cash_value);

                        // Viewport coordinates run from 0 to 1; scaling by the canvas size and
                        // subtracting half gives an offset from the centre, so x 0.75 on an
                        // 800-wide canvas gives 600 minus 400, which is 200 units right.
                        Vector2 ViewPortPosition = Camera.main.WorldToViewportPoint(other.transform.position);
                        Vector2 WorldObject_ScreenPosition = new Vector2(
                        (ViewPortPosition.x * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f),
                        (ViewPortPosition.y * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f));
                        print("WorldObject_ScreenPosition======= > " + WorldObject_ScreenPosition);

                        GameObject obj;
                        // The popup is a new copy of the kill-text prefab placed under UI/Score,
                        // with its first child's Text showing the cash paid.
                        obj = Instantiate(InputManager.instance.zombie_kill_point_text);
                        obj.GetComponent<RectTransform>().SetParent(GameObject.Find("UI/Score").GetComponent<RectTransform>());
                        obj.GetComponent<RectTransform>().anchoredPosition = WorldObject_ScreenPosition;
                        obj.GetComponent<RectTransform>().GetChild(0).GetComponent<Text>().text = "" + cash_value + "";
                    }
                }
            }
        }

        //************************************ for the BatManger *****************************

        else if (other.tag == "BatEnemy" && other.GetComponent<BatManager>().fly)
        {
            // The bat's root sits two levels above the hit collider; the whole root is flung and
            // destroyed. A bat already hit no longer flies, so later particles pass it by.
            GameObject obj = other.transform.parent.parent.gameObject;
            // No_of_Bat_bird counts bats still flying and No_of_Bat_Count counts bats hit; the
            // equality check below opens the bonus panel on the hit that brings the first to zero.
            InputManager.No_of_Bat_bird--;
            InputManager.No_of_Bat_Count++;
            other.GetComponent<BatManager>().fly = false;
            print(" --- --- -- -- >  > " + InputManager.No_of_Bat_bird);

            if (InputManager.No_of_Bat_bird == 0)
            {
                StartCoroutine(WeaponBase.instance.bonus_complete_panel_open());
            }


            // Adding a Rigidbody lets an impulse along this emitter's forward direction throw the
            // bat while its death animation plays.
            obj.AddComponent<Rigidbody>().AddForce(this.gameObject.transform.forward * 7f, ForceMode.Impulse);
            obj.GetComponent<Animator>().Play("Bat_death_Anim");

            // The int Range gives 1 to 4, so entry 0 of the bat audio list is never chosen and the
            // list needs at least five clips.
            int tem = UnityEngine.Random.Range(1, 5);
            // The player's audio source is enabled first because a disabled source does not play
            // clips.
            FirstPersonController.instance.m_AudioSource.enabled = true;
            FirstPersonController.instance.m_AudioSource.PlayOneShot(BatManager.intance.audios[tem]);

            // The root is removed 1.5 seconds later, after the fling and the animation.
            Destroy(obj, 1.5f);
        }

        //***************************** for Boss torso **********************************

        else if (other.tag == "Boss_Torso" && !other.transform.parent.GetComponent<HealthManager>().IsDead)
        {
            // The boss HealthManager is on the torso's parent. Every particle applies damage until
            // the boss is dead; later particles pass it by.
            health = other.transform.parent.GetComponent<HealthManager>();
            temp_gamage = WeaponBase.instance.damage;
            // The same split as for the zombie torso: a hit that does not kill switches child 1 of
            // the boss torso off, and a lethal one leaves it on.
            if (health.health > temp_gamage)
            {
                other.transform.GetChild(1).gameObject.SetActive(false);
                health.ApplyDamage(temp_gamage);
            }
            else
            {
                health.ApplyDamage(temp_gamage);
            }

            if (health.IsDead)
            {
                KillReward kr;
                if (health.referer)
                    kr = health.referer.transform.GetComponent<KillReward>();
                else
                    kr = other.transform.GetComponent<KillReward>();

                // Boss rewards use the same bonus formula, multiplier and popup as a zombie kill.
                if (kr)
                {
                    int killpoint = kr.exp;
                    float killfund = kr.fund;
                    float incPoints = killfund * InputManager.per_of_zombiekill_value[PlayerPrefs.GetInt("IncreasePoint_Level", 0)] / 100f;
                    killfund = killfund + incPoints;
                    WeaponBase.instance.levelSystem.GiveExp(killpoint);
                    int cash_value = (int)(killfund * (WeaponBase.instance.fireRate_Calculat[0]));
                    WeaponBase.instance.fundSystem.AddFund(cash_value);

                    Vector2 ViewPortPosition = Camera.main.WorldToViewportPoint(other.transform.position);
                    Vector2 WorldObject_ScreenPosition = new Vector2(
                    (ViewPortPosition.x * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f),
                    (ViewPortPosition.y * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f));
                    print("WorldObject_ScreenPosition======= > " + WorldObject_ScreenPosition);

                    GameObject obj;
                    obj = Instantiate(InputManager.instance.zombie_kill_point_text);
                    obj.GetComponent<RectTransform>().SetParent(GameObject.Find("UI/Score").GetComponent<RectTransform>());
                    obj.GetComponent<RectTransform>().anchoredPosition = WorldObject_ScreenPosition;
                    obj.GetComponent<RectTransform>().GetChild(0).GetComponent<Text>().text = "" + cash_value + "";
                }
            }
        }
    }

    /// <summary>
    /// When run as a coroutine, destroys the given object after a four-second wait.
    /// </summary>
    IEnumerator Wait1(GameObject obj)
    {
        yield return new WaitForSeconds(4.0f);
        Destroy(obj);
    }
}
