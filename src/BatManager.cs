/*
 * Moves a bat toward z = -2 each frame, loops a flying sound through the player's audio source,
 * and on trigger contact removes the bat and decrements the shared InputManager.No_of_Bat_bird
 * counter. A destroyer or the floor schedules removal after 3 seconds. A bomb area instead counts
 * a kill, knocks the bat away with physics, plays a death animation and sound, and destroys it
 * after 1.5 seconds. Whichever contact takes the counter to zero opens the bonus-complete panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class BatManager : MonoBehaviour
{

    [HideInInspector]
    public AudioSource audioSource;
    public AudioClip[] audios;
    /// <summary>
    /// Every bat sets this in Start, so it refers to whichever bat started last.
    /// </summary>
    public static BatManager intance;
    public bool fly = true;
    void Start()
    {
        intance = this;
        // With the default 0 the sound loop starts; any other stored value keeps this bat silent.
        if (PlayerPrefs.GetInt("BatSound_play_or_not", 0) == 0)
            StartCoroutine(playSound());
    }
    /// <summary>
    /// Plays clip 0, waits 2.3 seconds, then starts a fresh copy of itself, so the sound repeats
    /// every 2.3 seconds while this component runs its coroutines.
    /// </summary>
    public IEnumerator playSound()
    {
        FirstPersonController.instance.m_AudioSource.enabled = true;
        FirstPersonController.instance.m_AudioSource.PlayOneShot(audios[0]);
        yield return new WaitForSeconds(2.3f);
        StartCoroutine(playSound());
    }


    // Update is called once per frame
    void Update()
    {
        // Runs only at a time scale of exactly 1, so pausing (0) or slow motion halts the flight.
        // It moves the bat's grandparent 0.1 units per frame along z toward -2 and keeps x and y:
        // from z = 5 it reaches -2 after 70 frames and then stays there.
        if (fly)
            if (Time.timeScale == 1f)
                transform.parent.parent.position = Vector3.MoveTowards(transform.parent.parent.position, new Vector3(transform.parent.parent.position.x, transform.parent.parent.position.y, -2f), .1f);

    }
    /// <summary>
    /// A collider carrying more than one of these tags is impossible, but the same bat can still
    /// enter several triggers in turn; once it no longer flies (missed or killed) it has been counted.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (!fly)
            return;
        if (other.tag == "BatDestroyer")
        {
            fly = false;
            InputManager.No_of_Bat_bird--;
            print(" --- --- destroy-- -- >  > " + InputManager.No_of_Bat_bird + " ===== >> " + other.name);
            if (InputManager.No_of_Bat_bird == 0)
            {
                StartCoroutine(WeaponBase.instance.bonus_complete_panel_open());
            }
            StartCoroutine(Distroy_aftser_someTime());
        }
        if (other.tag == "floor")
        {
            InputManager.No_of_Bat_bird--;
            print(" --- --- destroy-- -0000000000000000000000- >  > " + InputManager.No_of_Bat_bird);
            if (InputManager.No_of_Bat_bird == 0)
            {
                StartCoroutine(WeaponBase.instance.bonus_complete_panel_open());
            }
            StartCoroutine(Distroy_aftser_someTime());
        }

        if (other.tag == "Bomb_Area")
        {
            GameObject obj = gameObject.transform.parent.parent.gameObject;

            InputManager.No_of_Bat_bird--;
            InputManager.No_of_Bat_Count++;

            gameObject.GetComponent<BatManager>().fly = false;
            // Silences whatever the shared player audio source is playing before the death clip is
            // started on it.
            FirstPersonController.instance.m_AudioSource.Stop();
            print(" --- --- -- -- >  > " + InputManager.No_of_Bat_bird + "------>>>>>" + InputManager.No_of_Bat_Count);
            if (InputManager.No_of_Bat_bird == 0)
            {
                print(" --- --- -- -- >  > " + InputManager.No_of_Bat_bird + "--- in bomb-- bonus complete----");
                StartCoroutine(WeaponBase.instance.bonus_complete_panel_open());
            }
            // The new Rigidbody lets the grandparent fall and take an impulse of 7 along this
            // bat's forward direction.
            obj.AddComponent<Rigidbody>();
            obj.GetComponent<Rigidbody>().AddForce(gameObject.transform.forward * 7f, ForceMode.Impulse);
            obj.GetComponent<Animator>().Play("Bat_death_Anim");
            // The integer overload excludes its upper bound, so rand is 1 to 4 and audios needs at
            // least five clips.
            int rand = UnityEngine.Random.Range(1, 5);
            FirstPersonController.instance.m_AudioSource.enabled = true;
            FirstPersonController.instance.m_AudioSource.PlayOneShot(audios[rand]);
            Destroy(obj, 1.5f);
        }


    }
    /// <summary>
    /// Removes the grandparent, the object that Update moves, so the whole bat disappears 3 seconds
    /// after contact.
    /// </summary>
    IEnumerator Distroy_aftser_someTime()
    {
        yield return new WaitForSeconds(3);
        Destroy(gameObject.transform.parent.parent.gameObject);
    }
}
