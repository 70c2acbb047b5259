using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts each run and sends in the waves. NetworkManager switches this object on and hands it
/// the player as target. Ready_4_Play false pauses or stops spawning: the stage and survival
/// loops end then and are started again later, going on from k; the boss and bonus loops wait.
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    public static EnemySpawner instance;

    public static int lap;
    public static int k;
    public static int count_Zombie;
    public static int no_of_zombie_created;
    public static int temp_no_of_zombie_created;
    public static int temp_no_of_zombie_created_1;

    public bool Ready_4_Play;
    public GameObject target;

    /// <summary>
    /// Zombie prefabs in the order L1, M2, M3, M4, M5, M6 (Zombie1 to Zombie6 of the level file).
    /// </summary>
    public GameObject[] Zombies;
    public GameObject Berrel;
    public GameObject Bat;
    public Material BAT_Material;
    public GameObject _Boss1;
    public GameObject ScanPanel;

    /// <summary>
    /// Where zombies appear in the modes without a level file, as offsets from the player.
    /// </summary>
    public Vector3[] spawnOffsets = { new Vector3(0, 0, 10), new Vector3(0, 0, 13), new Vector3(0, 0, 16) };
    public float spawnDelay = 2f;

    static readonly string[] zombieNames = { "L1", "M2", "M3", "M4", "M5", "M6" };
    int[] spawned = new int[zombieNames.Length];
    List<GameObject> berrels = new List<GameObject>();

    void Start()
    {
        instance = this;
        lap = 1;
        k = 0;
        count_Zombie = 0;
        StartCoroutine(Level_Start());
    }

    IEnumerator Level_Start()
    {
        string mode = PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL");
        if (mode == "STAGE_LEVEL")
        {
            // The level file may still be loading; LevelGenrator empties the lists at its start.
            while (!LevelGenrator.instance || LevelGenrator.instance.LapWise_TotalZombies.Count == 0)
                yield return null;
            no_of_zombie_created = temp_no_of_zombie_created = temp_no_of_zombie_created_1 = LevelGenrator.instance.LapWise_TotalZombies[0];
            InputManager.instance.lap.GetComponent<Text>().text = lap + " / " + LevelGenrator._TotalLap;
            InputManager.instance.SetLapIndicator();
            InputManager.instance.SetZombieText();
            // Every kill at full health is worth 10, so clearing the level untouched reaches rank S.
            InputManager.instance.total_value_of_Rank = LevelGenrator._TotalZombie * 10;
            Set_Berrel_in_Scene();
            // On a first play the in-game tutorial starts the first wave after its intro.
            if (PlayerPrefs.GetInt("TuTorial_Status", 0) != 0)
            {
                StartCoroutine(zombie_created());
                StartCoroutine(ScanZombiePanelTrue());
            }
        }
        else if (mode == "SERVIVAL_LEVEL")
        {
            StartCoroutine(zombie_Create_Servival_mode());
            StartCoroutine(ScanZombiePanelTrue());
        }
        else if (mode == "BOSS")
        {
            _Boss1.transform.parent.gameObject.SetActive(true);
            _Boss1.GetComponent<ChasingBoss>().target = target;
            StartCoroutine("zombie_create_in_boss");
        }
        else
        {
            StartCoroutine(bat_created());
        }
    }

    /// <summary>
    /// Stage wave: the lap's zombies one by one at the lap's spawn points.
    /// </summary>
    public IEnumerator zombie_created()
    {
        Ready_4_Play = true;
        while (k < temp_no_of_zombie_created && Ready_4_Play)
        {
            GameObject[] points = LevelGenrator.instance._ZombieSpawnPoint;
            // The file lists the spawn points lap by lap, the same number for each lap.
            int perLap = Mathf.Max(1, points.Length / LevelGenrator._TotalLap);
            Transform point = points[Mathf.Min(points.Length - 1, (lap - 1) * perLap + k % perLap)].transform;
            Create_Zombie(Stage_Zombie_Type(), point.position, point.rotation);
            k++;
            yield return new WaitForSeconds(spawnDelay);
        }
    }

    /// <summary>
    /// The first kind named on the TypeOfZombie line whose quota is not used up yet.
    /// </summary>
    int Stage_Zombie_Type()
    {
        int[] quota = { LevelGenrator._Zombie1, LevelGenrator._Zombie2, LevelGenrator._Zombie3, LevelGenrator._Zombie4, LevelGenrator._Zombie5, LevelGenrator._Zombie6 };
        int first = -1;
        foreach (string name in LevelGenrator._TypeOfZombie)
        {
            int i = System.Array.IndexOf(zombieNames, name.Trim());
            if (i < 0)
                continue;
            if (first < 0)
                first = i;
            if (spawned[i] < quota[i])
                return i;
        }
        return Mathf.Max(0, first);
    }

    void Create_Zombie(int type, Vector3 position, Quaternion rotation)
    {
        spawned[type]++;
        GameObject zombie = Instantiate(Zombies[type], position, rotation);
        zombie.GetComponent<Chasing>().target = target;
        // The walk the zombie goes back to after a reaction (Chasing.BackOnWalkAnim).
        zombie.GetComponent<Chasing>().anim_reaction_name = "Walk" + Random.Range(1, 11);
        zombie.GetComponent<Animator>().SetTrigger(zombie.GetComponent<Chasing>().anim_reaction_name);
    }

    /// <summary>
    /// Survival wave: two more zombies each wave, of the first lap kinds (L1, M2...) as waves go on.
    /// </summary>
    public IEnumerator zombie_Create_Servival_mode()
    {
        no_of_zombie_created = temp_no_of_zombie_created = temp_no_of_zombie_created_1 = 2 + 2 * lap;
        InputManager.instance.SetZombieText();
        yield return zombie_Create_Servival_mode_after_use_BulletPower();
    }

    public IEnumerator zombie_Create_Servival_mode_after_use_BulletPower()
    {
        Ready_4_Play = true;
        while (k < temp_no_of_zombie_created && Ready_4_Play)
        {
            Spawn_Near_Target(Random.Range(0, Mathf.Min(lap, Zombies.Length)), k);
            k++;
            yield return new WaitForSeconds(spawnDelay);
        }
    }

    void Spawn_Near_Target(int type, int n)
    {
        Vector3 position = target.transform.position + target.transform.rotation * spawnOffsets[n % spawnOffsets.Length];
        Create_Zombie(type, position, Quaternion.LookRotation(target.transform.position - position));
    }

    /// <summary>
    /// Boss minions: one every few seconds while the boss lives; paused while Ready_4_Play is false.
    /// </summary>
    public IEnumerator zombie_create_in_boss()
    {
        Ready_4_Play = true;
        int n = 0;
        while (!InputManager.instance.boss_kill_flag_for_blast && _Boss1)
        {
            yield return new WaitForSeconds(spawnDelay * 4);
            if (Ready_4_Play && !InputManager.instance.boss_kill_flag_for_blast && _Boss1)
                Spawn_Near_Target(Random.Range(0, 3), n++);
        }
    }

    /// <summary>
    /// Bonus level: 100 bats, one a second, flying in at eye height from ahead; paused while
    /// Ready_4_Play is false.
    /// </summary>
    IEnumerator bat_created()
    {
        Ready_4_Play = true;
        int bats = 0;
        while (bats < 100)
        {
            if (Ready_4_Play)
            {
                Instantiate(Bat, target.transform.position + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(1.3f, 1.7f), 30), Quaternion.Euler(0, 180, 0));
                bats++;
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// A short scan sweep toward the player as a wave starts.
    /// </summary>
    public IEnumerator ScanZombiePanelTrue()
    {
        ScanPanel.transform.position = target.transform.position + target.transform.forward * 15;
        ScanPanel.transform.rotation = target.transform.rotation;
        ScanPanel.SetActive(true);
        yield return new WaitForSeconds(2f);
        ScanPanel.SetActive(false);
    }

    /// <summary>
    /// Places the level's barrels for the current lap, beside the lap's spawn points; the last
    /// lap's barrels are taken away.
    /// </summary>
    public void Set_Berrel_in_Scene()
    {
        foreach (GameObject berrel in berrels)
        {
            if (berrel)
                Destroy(berrel);
        }
        berrels.Clear();
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") != "STAGE_LEVEL")
            return;
        GameObject[] points = LevelGenrator.instance._ZombieSpawnPoint;
        int perLap = Mathf.Max(1, points.Length / LevelGenrator._TotalLap);
        for (int i = 0; i < LevelGenrator._Barrel; i++)
        {
            Transform point = points[Mathf.Min(points.Length - 1, (lap - 1) * perLap + i % perLap)].transform;
            berrels.Add(Instantiate(Berrel, point.position + point.forward * 2 + point.right * (i % 2 == 0 ? 2 : -2), Quaternion.identity));
        }
    }

    /// <summary>
    /// After a continue the new player exists; the wave goes on from k, on this object, because
    /// the loop that ran on the old player died with it.
    /// </summary>
    public void GameOver_Than_countinous1()
    {
        Ready_4_Play = true;
        if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL")
            StartCoroutine(zombie_created());
        else if (PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "SERVIVAL_LEVEL")
            StartCoroutine(zombie_Create_Servival_mode_after_use_BulletPower());
    }
}
