/// <summary>
/// ready is zero and the default; play, wave, result and boss follow as 1 to 4.
/// </summary>
public enum eLOGIC_STATE
{
    ready = 0,
    play,
    wave,
    result,
    boss,
}
