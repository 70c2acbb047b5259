/// <summary>
/// The stage mode's name as stored in the "GameModeName" pref.
/// </summary>
public static class GameStore
{
    public const string STAGE_LEVEL = "STAGE_LEVEL";
}
