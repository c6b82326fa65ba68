/// <summary>
/// Only NONE, at zero, so an unset value reads as NONE.
/// </summary>
public enum eUIDLG
{
    NONE = 0,
}
