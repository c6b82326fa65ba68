/// <summary>
/// The player grows by _addSize over its level's size for _time seconds, then returns to the level's
/// size. Shown as the size buff.
/// </summary>
public class Buff_SizeChange : BuffBase
{
    private float m_addSize;

    public Buff_SizeChange(EntityBase _entity, float _addSize, float _time)
        : base(_entity, _time)
    {
        m_addSize = _addSize;
    }

    public override void Begin()
    {
        getEntity.getBuffMgr.isBuffSizeing = true;
        getEntity.getBuffMgr.isBuffSizeing_alarm = isAlarm;
        getEntity.getBuffMgr.buffSizeing_amount = getAmount;

        UserEntity user = getEntity as UserEntity;
        if (null != user)
            user.SetSize(user.getUserData.expData.getLevelRecord.size + m_addSize);
    }

    public override void Update()
    {
        base.Update();
        getEntity.getBuffMgr.isBuffSizeing_alarm = isAlarm;
        getEntity.getBuffMgr.buffSizeing_amount = getAmount;
    }

    public override void End()
    {
        getEntity.getBuffMgr.isBuffSizeing = false;
        getEntity.getBuffMgr.isBuffSizeing_alarm = false;
        getEntity.getBuffMgr.buffSizeing_amount = 0.0f;

        UserEntity user = getEntity as UserEntity;
        if (null != user)
            user.SetSize(user.getUserData.expData.getLevelRecord.size);
    }
}
