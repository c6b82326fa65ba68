using UnityEngine;

/// <summary>
/// A creature of the stage: normal, boss, item, gold, peach, trap, portal or object. It rises from
/// the ground (APPEAR) and then wanders, chases and bites by its states. spawnTime counts the
/// seconds since it was made.
/// </summary>
public class MonsterEntity : EntityBase
{
    protected MonsterRecord m_monsterRecord;
    public MonsterRecord getMonsterRecord { get { return m_monsterRecord; } }

    protected EntityInfo m_entityInfo;
    public EntityInfo getEntityInfo { get { return m_entityInfo; } }

    /// <summary>
    /// The stage spawn point it came from, if any.
    /// </summary>
    public SpawnData spawnDoata;

    public float spawnTime;

    public bool isBoss;
    public bool isBossEdit;
    public bool isBossSpawn;
    public float m_bossSpawnTime;
    public float m_maxBossSpawnTime;

    public MonsterEntity()
    {
    }

    /// <summary>
    /// Returns false on a null record or a failed Init. Size and added speed come from _data. The
    /// model stays hidden until APPEAR shows it, and a creature dies from a single bite (hp 1).
    /// </summary>
    public bool Create(MonsterRecord _record, MonsterData _data, Vector3 _pos, Quaternion _rot)
    {
        m_entityRecord = m_monsterRecord = _record;
        if (null == m_monsterRecord) { return false; }

        if (!Init(_data.level, _pos, _rot)) { return false; }

        m_entityInfo = new EntityInfo(1);

        foreach (var skill in getMonsterRecord.skillList)
        {
            getEntityAttack.getSkillList.Add(new Skill(skill.skillIdx, skill.skillLevel));
        }

        getFsmMgr.AddFsm(eENTITY_FSM.IDLE, new MobState_Idle(this));
        getFsmMgr.AddFsm(eENTITY_FSM.RUN, new MobState_Run(this));
        getFsmMgr.AddFsm(eENTITY_FSM.READY_HIT, new MobState_HitReady(this));
        getFsmMgr.AddFsm(eENTITY_FSM.HIT, new MobState_Hit(this));
        getFsmMgr.AddFsm(eENTITY_FSM.END_HIT, new MobState_HitEnd(this));
        getFsmMgr.AddFsm(eENTITY_FSM.BE_HIT, new MobState_BeHit(this));
        getFsmMgr.AddFsm(eENTITY_FSM.DEATH, new MobState_Death(this));
        getFsmMgr.AddFsm(eENTITY_FSM.FAILED, new MobState_Failed(this));
        getFsmMgr.AddFsm(eENTITY_FSM.APPEAR, new MobState_Appear(this));
        getFsmMgr.AddFsm(eENTITY_FSM.BOSS_SPAWN, new MobState_BossSpawn(this));
        getFsmMgr.AddFsm(eENTITY_FSM.TRAP, new MonState_Trap(this));
        getFsmMgr.AddFsm(eENTITY_FSM.ACTION, new MonState_Action(this));

        getMover.getMover.SetAddMoveSpeed(_data.addSpeed);
        getModel.SetOrgSize(_data.size);
        getModel.SetAlpha(0.0f);
        getFsmMgr.SetState(eENTITY_FSM.APPEAR);

        return true;
    }

    public override void UpdateLogic()
    {
        base.UpdateLogic();

        spawnTime += Time.deltaTime;
    }
}
