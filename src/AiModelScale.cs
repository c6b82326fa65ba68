using UnityEngine;

/// <summary>
/// Grows (or shrinks) the model from the current scale to the target scale, then returns the
/// entity to IDLE. SetCurrentScale also resets the target, so a state that sets no target ends at
/// once.
/// </summary>
public class AiModelScale : AiBase
{
    private TargetValue m_scale = new TargetValue();

    public AiModelScale(EntityBase _entity)
        : base(_entity)
    {
    }

    public void SetCurrentScale(float _scale)
    {
        m_scale.SetValue(_scale);
        m_scale.SetTarget(_scale);
    }

    public void SetTargetScale(float _scale)
    {
        m_scale.SetTarget(_scale);
    }

    public override void Update()
    {
        m_scale.Update();
        getEntity.getModel.SetOrgSize(m_scale.getValue);

        if (!m_scale.isMoveing)
        {
            getEntity.SetState(eENTITY_FSM.IDLE, null);
        }
    }
}
