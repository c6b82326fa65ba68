/// <summary>
/// Only DEFAULT, at zero, which an unset field also holds.
/// </summary>
public enum eENTITY_SKILL
{
    DEFAULT = 0,
}
