/// <summary>
/// Fourteen values from IDLE at zero to ACTION at 13; IDLE is the default.
/// </summary>
public enum eENTITY_FSM
{
    IDLE = 0,
    RUN,
    READY_HIT,
    HIT,
    END_HIT,
    BE_HIT,
    DEATH,
    FAILED,
    LEVEL_UP,
    APPEAR,
    BOSS_SPAWN,
    STUN,
    TRAP,
    ACTION,
}
