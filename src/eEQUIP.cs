/// <summary>
/// Declares no members; only the unnamed default value zero exists.
/// </summary>
public enum eEQUIP
{
}
