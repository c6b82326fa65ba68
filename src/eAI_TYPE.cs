/// <summary>
/// One member, OUR_HP_MIN, so zero is its only named value.
/// </summary>
public enum eAI_TYPE
{
    OUR_HP_MIN = 0,
}
