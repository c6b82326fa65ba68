/// <summary>
/// One member, single, which is zero and so the default.
/// </summary>
public enum eATTACK_WAY
{
    single = 0,
}
