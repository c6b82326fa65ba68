using UnityEngine;

/// <summary>
/// Times a bite. The hit time is counted from the state's Enter; when it passes, the hit action
/// runs if the target is still alive and in reach (isHited), otherwise the bite misses (isMiss).
/// Either happens once per Enter.
/// </summary>
public class AiHit : AiBase
{
    public delegate void HitAction();

    private HitAction m_hitAction;
    private float m_hitTime;
    private float m_time;
    private bool m_isHited;
    private bool m_isMiss;

    public AiHit(EntityBase _entity)
        : base(_entity)
    {
    }

    public bool isHited { get { return m_isHited; } }
    public bool isMiss { get { return m_isMiss; } }

    public void SetHitAction(HitAction _hitAction)
    {
        m_hitAction = _hitAction;
    }

    public void SetHitTime(float _time)
    {
        m_hitTime = _time;
    }

    public override void Enter()
    {
        m_time = 0.0f;
        m_isHited = false;
        m_isMiss = false;
    }

    public override void Update()
    {
        if (m_isHited || m_isMiss)
            return;

        m_time += Time.deltaTime;
        if (m_time < m_hitTime)
            return;

        // Reach is the same as the one the attack started from: both attack distances added
        // together.
        EntityBase target = getEntity.getEntityAttack.getTargetEntity;
        if (!EntityBase.IsLife(target) ||
            MathUtil.GetDistance(getEntity.getMover.getPos, target.getMover.getPos) > getEntity.getAttackDistance + target.getAttackDistance)
        {
            m_isMiss = true;
            return;
        }

        m_isHited = true;
        if (null != m_hitAction)
            m_hitAction();
    }
}
