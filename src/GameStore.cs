/// <summary>
/// The game mode names stored in the "GameModeName" pref.
/// </summary>
public static class GameStore
{
    public const string STAGE_LEVEL = "STAGE_LEVEL";
    public const string SERVIVAL_LEVEL = "SERVIVAL_LEVEL";
    public const string BOSS = "BOSS";
    public const string BONUS_LEVEL = "BONUS_LEVEL";
}
