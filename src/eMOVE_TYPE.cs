/// <summary>
/// STOP is zero and the default; TARGET_CIRCLE is the last, at 4.
/// </summary>
public enum eMOVE_TYPE
{
    STOP = 0,
    TARGET,
    PATH,
    HIT_MOVE,
    TARGET_CIRCLE,
}
