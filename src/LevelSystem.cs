using UnityEngine;

/// <summary>
/// Experience from kills. Each level needs expToNextLevel more than the one before.
/// </summary>
public class LevelSystem : MonoBehaviour
{
    public int level = 1;
    public int exp;
    public int expToNextLevel = 100;

    public void GiveExp(int amount)
    {
        exp += amount;
        while (exp >= expToNextLevel)
        {
            exp -= expToNextLevel;
            level++;
            expToNextLevel += 100;
            print("level up - - - > " + level);
        }
    }
}
