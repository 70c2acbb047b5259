/*
 * Holds the current gun index and per-gun data in an asset. One shared instance is found among
 * loaded assets, cloned from a given asset, or rebuilt from a JSON file.
 */
using System.IO;
using System.Linq;
using UnityEngine;


[CreateAssetMenu(fileName = "Data", menuName = "Player/Data", order = 1)]
public class ScriptableObj : ScriptableObject
{
    public int _Current_Gun;

    [System.Serializable]
    public struct GunDetails
    {
        public string _Gun_Name;
        public int _Upgrade_Level;
        public int _Index_no;
        public bool _Gun_Lock;
        public bool _Gun_Buy;
        public string _Gun_Status;
        public int[] Damage_power;
        public int[] Magazine_power;
        public float[] Fire_rate_power;
        public int[] Reload_power;
        public int[] Bullet_per_mag_power;
    }
    public GunDetails[] Gun_Details;

    static ScriptableObj _instance;
    public static ScriptableObj Instance
    {
        get
        {
            if (!_instance)
            {
                // FindObjectsOfTypeAll sees only loaded objects, so if none is loaded Instance
                // returns null and the next get searches again.
                _instance = Resources.FindObjectsOfTypeAll<ScriptableObj>().FirstOrDefault();
            }
            return _instance;
        }
    }

    public static void LoadFromJSON(string path)
    {
        Debug.Log("LoadFromJSON" + _instance);

        // The old instance is destroyed first, so any reference still held to it now points at a
        // destroyed object.
        if (_instance)
        {
            DestroyImmediate(_instance);
        }

        _instance = ScriptableObject.CreateInstance<ScriptableObj>();
        // Fields missing from the JSON keep the defaults of the freshly created object.
        JsonUtility.FromJsonOverwrite(File.ReadAllText(path), _instance);

        // HideAndDontSave keeps this runtime copy out of the hierarchy and out of saved scenes.
        _instance.hideFlags = HideFlags.HideAndDontSave;
    }
    public void SaveToJSON(string path)
    {
        Debug.LogFormat("Saving game settings to {0}", path);
        File.WriteAllText(path, JsonUtility.ToJson(this, true));
    }
    public static void InitializeFromDefault(ScriptableObj settings)
    {
        Debug.Log("InitializeFromDefault");
        //Destroy any existing read/written settings
        if (_instance)
        {
            DestroyImmediate(_instance);
        }

        _instance = Instantiate(settings);

        _instance.hideFlags = HideFlags.HideAndDontSave;
    }


}
