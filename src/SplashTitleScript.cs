/*
 * Resets a daily bonus when the stored date is older than today, and drives the loading screen
 * through SplashHandler.instance. Start seeds the stored date on first launch, then calls
 * ResetDailyBonus if the stored year, month or day lags today. SceneLoad starts
 * LoadYourAsyncScene, which picks a target scene, waits for it to load, then counts the shared
 * percentage up to 100 and destroys this object's parent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using UnityStandardAssets.Characters.FirstPerson;
using System;

public class SplashTitleScript : MonoBehaviour
{
    /// <summary>
    /// False while the async load runs and true after it finishes; loading1 advances the percentage
    /// only while this is false.
    /// </summary>
    bool sceen_switch;
    /// <summary>
    /// Shared percentage counter, stepped by 10 and read by every loop here.
    /// </summary>
    int i;
    void Start()
    {
        sceen_switch = false;
        // Cleared on every launch, so the flag is 1 only if a reset happened during this Start.
        PlayerPrefs.SetInt("ResetDailyBonus", 0);
        
        // On first launch the stored date equals today, so none of the checks below fire.
        if (PlayerPrefs.GetInt("_OnceTimeSplashOpen", 0) == 0)
        {
            PlayerPrefs.SetInt("_OnceTimeSplashOpen", 1);
            PlayerPrefs.SetInt("_DateInGame", System.DateTime.Today.Date.Day);
            PlayerPrefs.SetInt("_MonthInGame", System.DateTime.Today.Date.Month);
            PlayerPrefs.SetInt("_YearInGame", System.DateTime.Today.Date.Year);
        }
        print("currentdate---- > -- >" + System.DateTime.Today.Date.Day + "--- >> "+ System.DateTime.Today.Date.Month + " ------ >>>>" + System.DateTime.Today.Date.Year);

        // Each check can call ResetDailyBonus, which just rewrites the same values. A later month
        // in the same year fires the month check even when the day number is lower.
        if (PlayerPrefs.GetInt("_YearInGame", 0) < System.DateTime.Today.Date.Year)
        {
            ResetDailyBonus();
        }
        if (PlayerPrefs.GetInt("_MonthInGame", 0) < System.DateTime.Today.Date.Month)
        {
            ResetDailyBonus();
        }
        if (PlayerPrefs.GetInt("_DateInGame", 0) < System.DateTime.Today.Date.Day)
        {
            if (PlayerPrefs.GetInt("_MonthInGame", 0) <= System.DateTime.Today.Date.Month)
            {
                if (PlayerPrefs.GetInt("_YearInGame", 0) <= System.DateTime.Today.Date.Year)
                {
                    ResetDailyBonus();
                }
            }
        }

    }
    /// <summary>
    /// Stores today as the last bonus date and raises the ResetDailyBonus and ExtraBonus flags.
    /// </summary>
    public void ResetDailyBonus()
    {
        print("updated date....---- > -- >" + System.DateTime.Today.Date.Day + "--- >> " + System.DateTime.Today.Date.Month + " ------ >>>>" + System.DateTime.Today.Date.Year);
        PlayerPrefs.SetInt("_DateInGame", System.DateTime.Today.Date.Day);
        PlayerPrefs.SetInt("_MonthInGame", System.DateTime.Today.Date.Month);
        PlayerPrefs.SetInt("_YearInGame", System.DateTime.Today.Date.Year);
        PlayerPrefs.SetInt("ResetDailyBonus", 1);
        PlayerPrefs.SetInt("ExtraBonus", 1);
        
    }
    void Update()
    {

    }
    public void CameraShakeStart()
    {
        SplashHandler.instance.Bullet_sound.PlayOneShot(SplashHandler.instance.bullet_clip);
        // Shakes the splash camera by enabling its earthquake filter, after playing the bullet
        // clip; CameraShakeStop disables the filter.
        SplashHandler.instance.camera.GetComponent<CameraFilterPack_FX_EarthQuake>().enabled = true;
    }
    public void CameraShakeStop()
    {
        SplashHandler.instance.camera.GetComponent<CameraFilterPack_FX_EarthQuake>().enabled = false;
    }
    public void SceneLoad()
    {
        SplashHandler.instance.Loading.SetActive(true);
        StartCoroutine(LoadYourAsyncScene());
    }
    public IEnumerator Image_rotate()
    {
        // Rotates the spinner 30 degrees per step every 0.01 seconds while the shared counter
        // stays below 100.
        while (i < 100)
        {
            SplashHandler.instance.rotat_obj.transform.Rotate(0, 0, -30f);
            yield return new WaitForSeconds(0.01f);
        }
    }
    public IEnumerator loading1()
    {

        // Counts 10% per 0.1 seconds while loading; once sceen_switch is true it yields each frame
        // and leaves counting to LoadYourAsyncScene.
        while (i < 100)
        {
            if (!sceen_switch)
            {
               
                SplashHandler.instance.Scenload_text.GetComponent<Text>().text = i + "%";
                i = i + 10;
                yield return new WaitForSeconds(0.1f);
            }
            else
            {
                yield return null;
            }
        }

    }
    public IEnumerator LoadYourAsyncScene()
    {
        AsyncOperation asyncLoad;
        // Splash goes to Home and Home goes to HomeManager's chosen scene. Elsewhere, scene_flag 1
        // reloads the current scene and any other value returns to Home.
        if (SceneManager.GetActiveScene().name == "Splash")
        {
            asyncLoad = SceneManager.LoadSceneAsync("Home");
        }
        else if(SceneManager.GetActiveScene().name == "Home")
        {
            asyncLoad = SceneManager.LoadSceneAsync(HomeManager.instance.Sceen_name);
        }
        else if(InputManager.instance.scene_flag == 1)
        {
            asyncLoad = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
        }
        else
        {
            asyncLoad = SceneManager.LoadSceneAsync("Home");
        }
            
        

        while (!asyncLoad.isDone)
        {
            sceen_switch = false;
            yield return null;
        }
        sceen_switch = true;
        // Finishes the count in steps of 10 every 0.05 seconds. At 100 it shows 100%, waits 0.1
        // seconds, destroys the parent object and restores the audio volume.
        while (i <= 100)
        {
            if(sceen_switch)
            {
                if (i >= 100)
                {
                    SplashHandler.instance.Scenload_text.GetComponent<Text>().text = "100%";
                    yield return new WaitForSeconds(0.1f);
                    Destroy(gameObject.transform.parent.gameObject);
                    AudioListener.volume = 1;
                }

                else
                {
                    SplashHandler.instance.Scenload_text.GetComponent<Text>().text = i + "%";
                    i = i + 10;
                    yield return new WaitForSeconds(0.05f);
                }
            }
        }
    }
    
}
