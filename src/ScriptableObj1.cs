/*
 * Asset storing one gun name string, made from the GameData1 create menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ScriptData", menuName = "GameData1")]
public class ScriptableObj1 : ScriptableObject
{
    public string _Current_Gun_name;
}
