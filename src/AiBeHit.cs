using UnityEngine;

/// <summary>
/// Being eaten. The entity stops and is drawn into the mouth of the entity that hit it until the
/// hitter's bite ends and deletes it. With no living hitter (for example a hit state set from the
/// debug dialog) the entity dies instead.
/// </summary>
public class AiBeHit : AiBase
{
    private EntityBase m_hitEntity;

    public AiBeHit(EntityBase _entity)
        : base(_entity)
    {
    }

    public override void Enter()
    {
        getEntity.getMover.Stop();
        m_hitEntity = getEntity.getEntityAttack.getHitEntity;
    }

    public override void Update()
    {
        if (!EntityBase.IsLife(m_hitEntity) || m_hitEntity == getEntity)
        {
            getEntity.SetState(eENTITY_FSM.DEATH, null);
            return;
        }

        Vector3 mouth = m_hitEntity.getMover.getPos;
        Transform dummy = m_hitEntity.getModel.GetDummy(eDUMMY.eat);
        if (null != dummy)
            mouth = dummy.position;

        // Closes a fifth of the gap every 1/30 s, so the entity is almost in the mouth after
        // half a second.
        getEntity.getMover.SetPos(Vector3.Lerp(getEntity.getMover.getPos, mouth, Mathf.Min(1.0f, Time.deltaTime * 6.0f)));
    }

    public override void End()
    {
        m_hitEntity = null;
    }
}
