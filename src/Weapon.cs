/// <summary>
/// The guns. WeaponManager finds each gun's child object by this name, so every value must
/// equal a child's name and the gun list's _Gun_Name.
/// </summary>
public enum Weapon
{
    Glock,
    MP5K,
    AKM,
    M870,
    AK74,
    CZ805,
    COLT_M1911,
    JNG_90,
    M4A1,
    M39_FBR,
    ROCKET_GUN,
    FIRE_FLAME_GUN,
    PPSH_40,
    AUG_GUN
}
