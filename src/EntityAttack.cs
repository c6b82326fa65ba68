using System.Collections.Generic;

/// <summary>
/// An entity's attack: its skills and the one in use, the entity it attacks (target) and the
/// entity that last hit it (hitter).
/// </summary>
public class EntityAttack
{
    private EntityBase m_entity;
    private List<Skill> m_skillList = new List<Skill>();
    private Skill m_curSkill;
    private EntityBase m_targetEntity;
    private EntityBase m_hitEntity;

    public EntityAttack(EntityBase _entity)
    {
        m_entity = _entity;
    }

    public EntityBase getEntity { get { return m_entity; } }

    public List<Skill> getSkillList { get { return m_skillList; } }

    public Skill getCurSkill { get { return m_curSkill; } }
    public void SetCurSkill(Skill _skill) { m_curSkill = _skill; }

    public EntityBase getTargetEntity { get { return m_targetEntity; } }
    public void SetTargetEntity(EntityBase _entity) { m_targetEntity = _entity; }

    public EntityBase getHitEntity { get { return m_hitEntity; } }

    /// <summary>
    /// Records _entity as the hitter of this entity's target: a monster biting the player becomes
    /// the player's hitter.
    /// </summary>
    public void SetHitEntity(EntityBase _entity)
    {
        if (null == m_targetEntity) { return; }
        m_targetEntity.getEntityAttack.m_hitEntity = _entity;
    }
}
