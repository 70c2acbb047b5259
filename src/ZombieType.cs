/// <summary>
/// The kinds of zombie. The names are compared as strings (type.ToString()) and are the tokens
/// of the level files' TypeOfZombie line; L1 to M6 are Zombie1 to Zombie6.
/// </summary>
public enum ZombieType
{
    L1,
    M2,
    M3,
    M4,
    M5,
    M6,
    BOSS
}
