using UnityEngine;

/// <summary>
/// A buff on an entity for a fixed time. BuffMgr calls Begin when it is added, Update each frame
/// until isEnd, and End when it runs out or the list is cleared.
/// </summary>
public class BuffBase
{
    private EntityBase m_entity;
    private float m_maxTime;
    private float m_time;

    public BuffBase(EntityBase _entity, float _time)
    {
        m_entity = _entity;
        m_maxTime = _time;
    }

    public EntityBase getEntity { get { return m_entity; } }

    public bool isEnd { get { return m_time >= m_maxTime; } }

    /// <summary>
    /// Rises from 0 to 1 as the time runs out, like GameLogicMgr.level_amount. For example, 10 s
    /// with 4 s gone gives 0.4.
    /// </summary>
    protected float getAmount { get { return (0 < m_maxTime) ? m_time / m_maxTime : 1.0f; } }

    /// <summary>
    /// True in the last GameDefine.buff_alarm seconds.
    /// </summary>
    protected bool isAlarm { get { return m_maxTime - m_time <= GameDefine.buff_alarm; } }

    public virtual void Begin() { }

    public virtual void Update()
    {
        m_time += Time.deltaTime;
    }

    public virtual void End() { }
}
