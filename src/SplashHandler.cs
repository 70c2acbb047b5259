/*
 * Persistent splash canvas that other scripts reach through the static instance for its camera,
 * loading text, spinner and sound. Awake keeps it alive across scene loads, stops the screen
 * sleeping and picks the CanvasScaler match. Start shows the title after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashHandler : MonoBehaviour
{
    public Sprite[] splash_images_sprite;
    public Image splash_bg_image;
    public GameObject Title;
    public GameObject camera;
    public GameObject rotat_obj;
    public GameObject Loading;
    public GameObject main_obj;
    public AudioSource Bullet_sound;
    public AudioClip bullet_clip;
    public Text Scenload_text;

    public static SplashHandler instance;
    void Awake()
    {
        instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        DontDestroyOnLoad(this.gameObject);
        float ratio_value = (float)Screen.width / (float)Screen.height;
        print("ratio = = === >>>> " + ratio_value);
        // Aspect above 1.55 matches width (0), otherwise 0.65 leans toward height; for example,
        // 1920x1080 gives about 1.78, so it matches width.
        if (ratio_value > 1.55f)
        {
            this.gameObject.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.0f;
        }
        else
        {
            this.gameObject.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.65f;
        }
    }
    private void Start()
    {
        StartCoroutine(TitleDisplay());
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Every half second draws 0 to 9 and shows sprite 1 for 2, 7 or 9 (about three ticks in ten),
    /// else sprite 0, looping until stopped.
    /// </summary>
    IEnumerator BgChanges()
    {
        
        while (true)
        {
            int value = Random.Range(0, 10);
            yield return new WaitForSeconds(0.5f);
            if(value==2 || value == 7 || value == 9)
            {
                splash_bg_image.sprite = splash_images_sprite[1];
            }
            else
            {
                splash_bg_image.sprite = splash_images_sprite[0];
            }
        }
           
    }
    IEnumerator TitleDisplay()
    {
        yield return new WaitForSeconds(5.0f);
        Title.SetActive(true);
    }
}
