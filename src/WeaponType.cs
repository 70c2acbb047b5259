/// <summary>
/// How a gun fires: GUN shoots bullets, FIRE_FLAME_GUN burns on a timer.
/// GUN comes first so a gun is ordinary unless set otherwise.
/// </summary>
public enum WeaponType
{
    GUN,
    FIRE_FLAME_GUN
}
