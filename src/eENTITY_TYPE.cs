/// <summary>
/// USER is zero and the default; MONSTER is 1, OBJECT 2.
/// </summary>
public enum eENTITY_TYPE
{
    USER = 0,
    MONSTER,
    OBJECT,
}
