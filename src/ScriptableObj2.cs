/*
 * Asset storing one string field, made from the Player/Data1 create menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "Player/Data1" , order = 1)]
public class ScriptableObj2 : ScriptableObject
{
    public string name;
}
