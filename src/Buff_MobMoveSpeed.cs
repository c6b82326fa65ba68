using System.Collections.Generic;

/// <summary>
/// Adds _addSpeed to the move speed of every monster for _time seconds; a negative amount at least
/// as large as their speed stops them (speed is clamped at 0). Monsters spawned meanwhile get it
/// too. Shown as the stop buff.
/// </summary>
public class Buff_MobMoveSpeed : BuffBase
{
    private float m_addSpeed;

    public Buff_MobMoveSpeed(EntityBase _entity, float _addSpeed, float _time)
        : base(_entity, _time)
    {
        m_addSpeed = _addSpeed;
    }

    public override void Begin()
    {
        XcSingleton<GameLogicMgr>.Instance.isStopMob = true;
        getEntity.getBuffMgr.isMoveStop = true;
        getEntity.getBuffMgr.isMoveStop_alarm = isAlarm;
        getEntity.getBuffMgr.buffMoveStop_amount = getAmount;
        SetMobSpeed(m_addSpeed);
    }

    public override void Update()
    {
        base.Update();
        getEntity.getBuffMgr.isMoveStop_alarm = isAlarm;
        getEntity.getBuffMgr.buffMoveStop_amount = getAmount;
        SetMobSpeed(m_addSpeed);
    }

    public override void End()
    {
        XcSingleton<GameLogicMgr>.Instance.isStopMob = false;
        getEntity.getBuffMgr.isMoveStop = false;
        getEntity.getBuffMgr.isMoveStop_alarm = false;
        getEntity.getBuffMgr.buffMoveStop_amount = 0.0f;
        SetMobSpeed(0.0f);
    }

    private void SetMobSpeed(float _addSpeed)
    {
        foreach (KeyValuePair<int, MonsterEntity> item in XcSingleton<EntityMgr>.Instance.getMonsterList)
        {
            if (!EntityBase.IsLife(item.Value))
                continue;

            item.Value.getMover.getMover.SetAddMoveSpeed(_addSpeed);
        }
    }
}
