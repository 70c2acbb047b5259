using UnityEngine;

/// <summary>
/// The run's score (money earned by kills). It lives on the player, and a new player starts from
/// InputManager.fund, which is 0 at level start and holds the score when the game is continued.
/// </summary>
public class FundSystem : MonoBehaviour
{
    public static FundSystem instance;

    public int fund;

    void Awake()
    {
        instance = this;
        fund = InputManager.fund;
    }

    public int GetFund()
    {
        return fund;
    }

    public void AddFund(int amount)
    {
        fund += amount;
    }
}
