using UnityEngine;

/// <summary>
/// What killing this enemy gives: experience and money, set in the Inspector.
/// </summary>
public class KillReward : MonoBehaviour
{
    public int exp;
    public int fund;
}
