/// <summary>
/// Declares no members; only the unnamed default zero exists here.
/// </summary>
public enum eUSE
{
}
