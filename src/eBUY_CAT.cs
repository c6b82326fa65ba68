/// <summary>
/// gold is zero and the default value; peach is 1.
/// </summary>
public enum eBUY_CAT
{
    gold = 0,
    peach,
}
