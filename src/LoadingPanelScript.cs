/*
 * Shows a loading panel that spins an icon and counts a percentage while the next scene loads
 * asynchronously. Start runs two coroutines side by side that share sceen_switch and i: loading1
 * advances the text, and LoadYourAsyncScene picks and loads the scene, then sets sceen_switch and
 * destroys the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingPanelScript : MonoBehaviour
{
    public static LoadingPanelScript instance;
    bool sceen_switch;
    public GameObject rotat_obj;
    public Text Sceneload_text;
    int i;
    private void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        print("show.......>.method call.................. intertitial");
        if (instance != this)
            DontDestroyOnLoad(gameObject);
        else
            Destroy(gameObject);
        i = 0;
        instance = this;
        sceen_switch = false;
        StartCoroutine(LoadYourAsyncScene());
        StartCoroutine(loading1());
    }

    void Update()
    {
        // A fixed 30 degrees a frame, so the spin follows frame rate: 900 degrees a second at 30
        // frames.
        rotat_obj.transform.Rotate(0, 0,-30);
    }
   public IEnumerator loading1()
    {
     

        // Shows 0% to 90% in steps of 10, one step per 0.1 real seconds, so about a second in all
        // even while time scale is zero; 100% is never written.
        while (i<100)
        {
            if (!sceen_switch)
            {
                Sceneload_text.GetComponent<Text>().text = i + "%";
                i = i + 10;
                yield return new WaitForSecondsRealtime(0.1f);
            }
            else
            {
                yield return null;
            }
 }
    }

   public IEnumerator LoadYourAsyncScene()
    {

        yield return new WaitForSecondsRealtime(.2f);
       AudioListener.volume = 0;

        #region newmethod
        AsyncOperation asyncLoad;
        // Splash goes to Home and Home goes to the scene HomeManager names; elsewhere
        // CurrentLevelID 25 gives AreaScene_2, 45 AreaScene_3 and 5 DemoScene 2.
        if (SceneManager.GetActiveScene().name == "Splash")
        {
            asyncLoad = SceneManager.LoadSceneAsync("Home");
        }
        else if (SceneManager.GetActiveScene().name == ("Home"))
        {
            asyncLoad = SceneManager.LoadSceneAsync(HomeManager.instance.Sceen_name);
        }
        else if (InputManager.instance.scene_flag == 1)
        {
            // Next: the scene of the area that CurrentLevelID (already moved on) belongs to.
            asyncLoad = SceneManager.LoadSceneAsync(PlayerPrefs.GetInt("CurrentLevelID", 0) >= 40 ? "AreaScene_3" : PlayerPrefs.GetInt("CurrentLevelID", 0) >= 20 ? "AreaScene_2" : "DemoScene 2");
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

       #endregion




        sceen_switch = true;
    
        Destroy(this.gameObject);
        // Destroy takes effect at the end of the frame, so this line still runs and restores the
        // volume muted before loading.
        AudioListener.volume = 1;
 
    }
}
