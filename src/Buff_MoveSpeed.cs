/// <summary>
/// Adds _addSpeed to the entity's move speed for _time seconds. Shown as the speed buff.
/// </summary>
public class Buff_MoveSpeed : BuffBase
{
    private float m_addSpeed;

    public Buff_MoveSpeed(EntityBase _entity, float _addSpeed, float _time)
        : base(_entity, _time)
    {
        m_addSpeed = _addSpeed;
    }

    public override void Begin()
    {
        getEntity.getBuffMgr.isMoveSpeed = true;
        getEntity.getBuffMgr.isMoveSpeed_alarm = isAlarm;
        getEntity.getBuffMgr.buffMoveSpeed_amount = getAmount;
        getEntity.getMover.getMover.SetAddMoveSpeed(m_addSpeed);
    }

    public override void Update()
    {
        base.Update();
        // base.Update moves the buff's time on, so the alarm flag and amount are copied to the
        // buff manager again each frame.
        getEntity.getBuffMgr.isMoveSpeed_alarm = isAlarm;
        getEntity.getBuffMgr.buffMoveSpeed_amount = getAmount;
    }

    public override void End()
    {
        getEntity.getBuffMgr.isMoveSpeed = false;
        getEntity.getBuffMgr.isMoveSpeed_alarm = false;
        getEntity.getBuffMgr.buffMoveSpeed_amount = 0.0f;
        // The added speed goes back to 0, not to a value kept from before Begin; Buff_MobMoveSpeed
        // instead restores each monster's own added speed.
        getEntity.getMover.getMover.SetAddMoveSpeed(0.0f);
    }
}
