/// <summary>
/// Has no members, so zero, the default, has no name.
/// </summary>
public enum eETC
{
}
