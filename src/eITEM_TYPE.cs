/// <summary>
/// equip is zero and the default; use is 1, etc is 2.
/// </summary>
public enum eITEM_TYPE
{
    equip = 0,
    use,
    etc,
}
