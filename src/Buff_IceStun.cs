/// <summary>
/// Trap debuff: the entity is frozen in STUN for _time seconds, then returns to IDLE unless
/// something else has already changed its state.
/// </summary>
public class Buff_IceStun : BuffBase
{
    public Buff_IceStun(EntityBase _entity, float _time)
        : base(_entity, _time)
    {
    }

    public override void Begin()
    {
        getEntity.SetState(eENTITY_FSM.STUN, null);
    }

    public override void End()
    {
        if (!EntityBase.IsLife(getEntity))
            return;

        if (getEntity.getFsmMgr.getNextState == eENTITY_FSM.STUN)
            getEntity.SetState(eENTITY_FSM.IDLE, null);
    }
}
