using System.Collections.Generic;

/// <summary>
/// Looks for something to bite among the entity types in the target list. A candidate must be
/// alive, not already being eaten or dying, and in reach: no farther than both attack distances
/// added together. The nearest candidate that IsTarget accepts is chosen.
/// </summary>
public class AiTargetHit : AiBase
{
    private List<eENTITY_TYPE> m_targetList = new List<eENTITY_TYPE>();

    public AiTargetHit(EntityBase _entity)
        : base(_entity)
    {
    }

    public void AddTargetList(eENTITY_TYPE _type)
    {
        if (m_targetList.Contains(_type))
            return;

        m_targetList.Add(_type);
    }

    /// <summary>
    /// The nearest accepted candidate in reach becomes the attack target and the entity goes to its
    /// attack state.
    /// </summary>
    public override void Update()
    {
        if (!EntityBase.IsLife(getEntity) || isChangePending)
            return;

        EntityBase target = FindTarget();
        if (null == target)
            return;

        getEntity.getEntityAttack.SetTargetEntity(target);
        getEntity.SetState(getAttackState, null);
    }

    protected virtual bool IsTarget(EntityBase _target)
    {
        return true;
    }

    protected virtual eENTITY_FSM getAttackState
    {
        get { return eENTITY_FSM.READY_HIT; }
    }

    /// <summary>
    /// A state change already queued this frame (for example a BE_HIT from a bite) is never
    /// replaced by a new attack.
    /// </summary>
    private bool isChangePending
    {
        get { return getEntity.getFsmMgr.getNextState != getEntity.getFsmMgr.getCurState; }
    }

    private EntityBase FindTarget()
    {
        EntityBase target = null;
        float minDist = float.MaxValue;

        for (int i = 0; i < m_targetList.Count; ++i)
        {
            foreach (EntityBase entity in GetEntityList(m_targetList[i]))
            {
                if (!EntityBase.IsLife(entity) || entity == getEntity)
                    continue;

                if (entity.getFsmMgr.getCurState == eENTITY_FSM.BE_HIT || entity.getFsmMgr.getNextState == eENTITY_FSM.BE_HIT ||
                    entity.getFsmMgr.getCurState == eENTITY_FSM.DEATH)
                    continue;

                float dist = MathUtil.GetDistance(getEntity.getMover.getPos, entity.getMover.getPos);
                if (dist > getEntity.getAttackDistance + entity.getAttackDistance || dist >= minDist)
                    continue;

                if (!IsTarget(entity))
                    continue;

                target = entity;
                minDist = dist;
            }
        }

        return target;
    }

    private IEnumerable<EntityBase> GetEntityList(eENTITY_TYPE _type)
    {
        switch (_type)
        {
            case eENTITY_TYPE.USER: return XcSingleton<EntityMgr>.Instance.getUserList.Values;
            case eENTITY_TYPE.MONSTER: return XcSingleton<EntityMgr>.Instance.getMonsterList.Values;
            default: return XcSingleton<EntityMgr>.Instance.getObjectList.Values;
        }
    }
}
