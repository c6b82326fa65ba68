using System.Collections.Generic;

/// <summary>
/// Adds _addSpeed to the move speed of every monster for _time seconds; a negative amount at least
/// as large as their speed stops them (speed is clamped at 0). Monsters spawned meanwhile get it
/// too. At the end each monster has its own added speed back. Shown as the stop buff.
/// </summary>
public class Buff_MobMoveSpeed : BuffBase
{
    private float m_addSpeed;
    private Dictionary<int, float> m_mobSpeed = new Dictionary<int, float>();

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
        SetMobSpeed();
    }

    public override void Update()
    {
        base.Update();
        getEntity.getBuffMgr.isMoveStop_alarm = isAlarm;
        getEntity.getBuffMgr.buffMoveStop_amount = getAmount;
        SetMobSpeed();
    }

    public override void End()
    {
        XcSingleton<GameLogicMgr>.Instance.isStopMob = false;
        getEntity.getBuffMgr.isMoveStop = false;
        getEntity.getBuffMgr.isMoveStop_alarm = false;
        getEntity.getBuffMgr.buffMoveStop_amount = 0.0f;

        foreach (KeyValuePair<int, MonsterEntity> item in XcSingleton<EntityMgr>.Instance.getMonsterList)
        {
            if (EntityBase.IsLife(item.Value) && m_mobSpeed.ContainsKey(item.Key))
                item.Value.getMover.getMover.SetAddMoveSpeed(m_mobSpeed[item.Key]);
        }
    }

    /// <summary>
    /// A monster's own added speed is kept the first time the buff meets it.
    /// </summary>
    private void SetMobSpeed()
    {
        foreach (KeyValuePair<int, MonsterEntity> item in XcSingleton<EntityMgr>.Instance.getMonsterList)
        {
            if (!EntityBase.IsLife(item.Value))
                continue;

            if (!m_mobSpeed.ContainsKey(item.Key))
                m_mobSpeed.Add(item.Key, item.Value.getMover.getMover.getAddMoveSpeed);

            item.Value.getMover.getMover.SetAddMoveSpeed(m_mobSpeed[item.Key] + m_addSpeed);
        }
    }
}
