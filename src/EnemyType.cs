using UnityEngine;

/// <summary>
/// Marks an enemy with its kind, set in the Inspector.
/// </summary>
public class EnemyType : MonoBehaviour
{
    public ZombieType type;
}
