using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
[CreateAssetMenu(fileName = "Mission", menuName = "Player/Mission", order = 1)]
public class CustomMission : ScriptableObject
{
    [Serializable]
    public class Missions
    {
        public string Mission_Disc;
        public string Mission_status;
        public Boolean Mission_achiv;
        public int Mission_Point;
        public int Mission_Total_Point;
        public Boolean Cash_or_Daimond;
        public int Achiev_Price;
        public Boolean Boos_open;
        public Boolean achieved;
        public int index;
        public bool Mission_com_show_status;
    }

    [Serializable]
    public class Achievements
    {
        public string Achiev_Disc;
        public string Achiev_status;
        public Boolean Achiev_achiv;
        public int Achiev_Point;
        public int Achiev_Total_Point;
        public Boolean Cash_or_Daimond;
        public int Achiev_Price;
        public Boolean achieved;
        public int index;
        public bool Achiev_com_show_status;
    }

    public List<Missions> My_Missions = new List<Missions>();
    public List<Achievements> My_Achievs = new List<Achievements>();
    public Missions missions;
    public int _Current_Gun;
    public Achievements achievements;

    private static CustomMission _instance;

    public static CustomMission Instance
    {
        get
        { 
            if (!_instance)
            {
                // FindObjectsOfTypeAll also sees loaded assets that are not in a scene; with none
                // loaded, FirstOrDefault gives null, so Instance can return null.
                _instance = Resources.FindObjectsOfTypeAll<CustomMission>().FirstOrDefault();
            }

            return _instance;
        }
    }

    // This could be used to load some settings from a JSON
    public static void LoadFromJSON(string path)
    {
        if (_instance)
        {
            DestroyImmediate(_instance);
        }

        // Create a new default settings instance
        _instance = ScriptableObject.CreateInstance<CustomMission>();

        // Overwrite the fields of that one with the JSON data
        JsonUtility.FromJsonOverwrite(File.ReadAllText(path), _instance);

        // Make the instance a bit more private 
        // won't be saved with the assets etc
        _instance.hideFlags = HideFlags.HideAndDontSave;
    }

    // This could be used to save the current settings to a JSON
    public void SaveToJSON(string path)
    {
        // Writes only serialized public fields, pretty-printed; the static _instance is never part
        // of the file.
        File.WriteAllText(path, JsonUtility.ToJson(this, true));
    }

    // This can be used in Awake of your MonoBehaviours
    // to revert your previous changes made to the settings instance
    public static void InitializeFromDefault(CustomMission settings)
    {
        if (_instance)
        {
            DestroyImmediate(_instance);
        }

        // Create a runtime instance as a deep copy
        _instance = Instantiate(settings);

        // Make the instance a bit more private 
        // won't be saved with the assets etc
        _instance.hideFlags = HideFlags.HideAndDontSave;
    }
}
