/// <summary>
/// Ten values from normal at zero to boss_portal at 9.
/// </summary>
public enum eMOB_CAT
{
    normal = 0,
    boss,
    gold,
    peach,
    item,
    OBJECT,
    gold_change,
    trap,
    portal,
    boss_portal,
}
