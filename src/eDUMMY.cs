/// <summary>
/// npc is zero, then Bip001 is 1 and eat is 2.
/// </summary>
public enum eDUMMY
{
    npc = 0,
    Bip001,
    eat,
}
