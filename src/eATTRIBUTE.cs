/// <summary>
/// none is zero, the default; fire, water and lighting follow as 1 to 3.
/// </summary>
public enum eATTRIBUTE
{
    none = 0,
    fire,
    water,
    lighting,
}
