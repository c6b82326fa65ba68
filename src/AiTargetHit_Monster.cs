/// <summary>
/// A monster's bite at the player. In reach, a trap goes to TRAP and a portal to READY_HIT at any
/// size; a pickup (item, gold, peach, gold_change) never attacks; any other monster goes to
/// READY_HIT only when it is bigger than the player. Except for traps, a player that is eating or
/// stunned is left alone, as MobState_HitReady would turn back anyway.
/// </summary>
public class AiTargetHit_Monster : AiTargetHit
{
    private MonsterEntity m_monsterEntity;

    public AiTargetHit_Monster(MonsterEntity _entity)
        : base(_entity)
    {
        m_monsterEntity = _entity;
    }

    protected override eENTITY_FSM getAttackState
    {
        get { return m_monsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.trap ? eENTITY_FSM.TRAP : eENTITY_FSM.READY_HIT; }
    }

    protected override bool IsTarget(EntityBase _target)
    {
        switch (m_monsterEntity.getMonsterRecord.mob_cat)
        {
            case eMOB_CAT.trap:
                return true;
            case eMOB_CAT.item:
            case eMOB_CAT.gold:
            case eMOB_CAT.peach:
            case eMOB_CAT.gold_change:
            case eMOB_CAT.OBJECT:
                return false;
        }

        if (_target.isHitState ||
            _target.getFsmMgr.getCurState == eENTITY_FSM.STUN || _target.getFsmMgr.getNextState == eENTITY_FSM.STUN)
            return false;

        if (m_monsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.portal || m_monsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.boss_portal)
            return true;

        return getEntity.getModel.getSize > _target.getModel.getSize;
    }
}
