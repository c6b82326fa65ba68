/// <summary>
/// Has no members, so its default zero carries no name.
/// </summary>
public enum eSCOPE_TYPE
{
}
