/// <summary>
/// Declares no members; an instance can only hold unnamed numbers.
/// </summary>
public enum ePONTENCY_TYPE
{
}
