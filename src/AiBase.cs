using UnityEngine;

/// <summary>
/// One AI logic of an entity state. EntityFsm runs Enter, Update, End and SetMsg of each logic it
/// holds after the state's own.
/// </summary>
public class AiBase
{
    private EntityBase m_entity;

    public AiBase(EntityBase _entity)
    {
        m_entity = _entity;
    }

    public EntityBase getEntity { get { return m_entity; } }

    public virtual void Enter() { }

    public virtual void Update() { }

    public virtual void End() { }

    public virtual void SetMsg(MsgBase _msg) { }

    /// <summary>
    /// True when the target lies within _angle degrees either side of the facing, on the ground
    /// plane. For example, facing +z with 30 degrees sees (1, 0, 2) but not (2, 0, 1).
    /// </summary>
    public static bool IsSightDetect(Vector3 _pos, Quaternion _rot, Vector3 _targetPos, float _angle)
    {
        Vector3 dir = _targetPos - _pos;
        dir.y = 0;
        // A target on the same spot is always in sight.
        if (Vector3.zero == dir)
            return true;

        Vector3 forward = _rot * Vector3.forward;
        forward.y = 0;

        return Vector3.Angle(forward, dir) <= _angle;
    }
}
