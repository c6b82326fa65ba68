/*
 * Base state for monster entities. It keeps the typed MonsterEntity next to the generic entity
 * held by EntityFsm, and it offers Update_Boss, a timer that switches a boss into BOSS_SPAWN at
 * intervals. Enter, Update and End only defer to EntityFsm.
 */
using UnityEngine;

public class MonsterFsm : EntityFsm
{
    private MonsterEntity m_monsterEntity;

    public MonsterFsm(MonsterEntity _entity)
        : base(_entity)
    {
        m_monsterEntity = _entity;
        if (null == m_monsterEntity)
        {
        }
    }

    public MonsterEntity getMonsterEntity
    {
        get
        {
            return m_monsterEntity;
        }
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
    }

    public override void Update()
    {
        base.Update();
    }

    public override void End()
    {
        base.End();
    }

    /// <summary>
    /// The timer only counts for a boss that is not in edit mode, whose model size is at least 0.5,
    /// while at most 15 monsters exist. Any failed condition returns before the add, so the timer
    /// pauses rather than resets. Once m_bossSpawnTime passes m_maxBossSpawnTime, the boss is put
    /// into BOSS_SPAWN and the timer goes back to 0.
    /// </summary>
    protected void Update_Boss()
    {
        if (getMonsterEntity.isBossEdit)
            return;

        if (getMonsterEntity.getMonsterRecord.mob_cat != eMOB_CAT.boss)
            return;

        if (15 < XcSingleton<EntityMgr>.Instance.getMonsterList.Count)
            return;

        if (getMonsterEntity.getModel.getSize < 0.5f)
            return;

        getMonsterEntity.m_bossSpawnTime += Time.deltaTime;

        if (getMonsterEntity.m_bossSpawnTime > getMonsterEntity.m_maxBossSpawnTime)
        {
            getMonsterEntity.getFsmMgr.SetState(eENTITY_FSM.BOSS_SPAWN);
            getMonsterEntity.m_bossSpawnTime = 0;
        }
    }
}
