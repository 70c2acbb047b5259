/*
 * Plays one-shot interface clips through this object's AudioSource when the Sound preference
 * allows it. Show_WatchVideo_Btn also shows or hides the game-complete watch-video button. Start
 * sets the static instance and caches the source.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayAudioHandler : MonoBehaviour
{
    public static GamePlayAudioHandler instance;

    AudioSource audioSource;

    public AudioClip sound;
    public AudioClip fire;
    public AudioClip mission_Status;
    public Text Score_txt;
    void Start()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void play_menu_sound()
    {
        // A Sound value of 0, which is also the default when the key is unset, means sound is on;
        // any other value mutes this and every other clip in the class.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.PlayOneShot(sound);
        }
    }

    public void play_menu_sound_fire()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.PlayOneShot(fire);
        }
    }

    public void play_mission_Status()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.PlayOneShot(mission_Status);
        }
    }

    public void Show_WatchVideo_Btn()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            audioSource.PlayOneShot(sound);
        }

        //For Admob rewardVideo check
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            // The button is shown only while a rewarded video is loaded, and is hidden otherwise.
            InputManager.instance.WatchVideo_at_GameComplete.SetActive(true);
        }
        else
        {
            InputManager.instance.WatchVideo_at_GameComplete.SetActive(false);
        }
    }
}
