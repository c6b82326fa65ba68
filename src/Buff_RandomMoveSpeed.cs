using UnityEngine;

/// <summary>
/// Trap debuff: for _time seconds the entity's speed changes at random once a second, by up to its
/// record's move speed either way.
/// </summary>
public class Buff_RandomMoveSpeed : BuffBase
{
    private float m_changeTime;

    public Buff_RandomMoveSpeed(EntityBase _entity, float _time)
        : base(_entity, _time)
    {
    }

    public override void Begin()
    {
        m_changeTime = 0.0f;
        SetRandomSpeed();
    }

    public override void Update()
    {
        base.Update();

        m_changeTime += Time.deltaTime;
        if (m_changeTime < 1.0f)
            return;

        m_changeTime = 0.0f;
        SetRandomSpeed();
    }

    public override void End()
    {
        getEntity.getMover.getMover.SetAddMoveSpeed(0.0f);
    }

    private void SetRandomSpeed()
    {
        float speed = getEntity.getRecord.moveSpeed;
        getEntity.getMover.getMover.SetAddMoveSpeed(Random.Range(-speed, speed));
    }
}
