/*
 * Moves an entity each frame by pairing a Mover with the entity's CharacterController. The
 * Set*Move methods pick a mode: one target, a waypoint path, a ten-point arcing hit path, or
 * circling a point for a set time. Update runs once per frame. It syncs the Mover to the real
 * position, advances it, turns the entity toward it and moves the controller by the Mover's delta.
 * When a mode finishes, Update sends Msg_MoveStopResult to the entity once and falls back to STOP.
 * While the entity's FSM is in APPEAR or BE_HIT, or is about to enter BE_HIT, nothing moves.
 */
using System;
using UnityEngine;

[Serializable]
public class EntityMover 
{
    /// <summary>
    /// Plans each step toward the current target. Its accumulated delta is what the controller is
    /// actually moved by.
    /// </summary>
    protected Mover m_Mover;
    protected EntityBase m_entity;
       
    /// <summary>
    /// Taken from the entity or its children. When there is none, position and rotation go to the
    /// entity's transform and SetMovePos does nothing.
    /// </summary>
    protected CharacterController m_kController;
    public CharacterController getCharCont { get { return m_kController; } }

    [SerializeField]
    protected eMOVE_TYPE m_moveType;
    protected void SetMoveType(eMOVE_TYPE _type) { m_moveType = _type; }

    /// <summary>
    /// A model offset multiplied in front of every rotation this class computes.
    /// </summary>
    protected Quaternion m_baseRotate = Quaternion.identity;
    /// <summary>
    /// Set by each Set*Move call and cleared when Msg_MoveStopResult is sent, so each move reports
    /// its end only once.
    /// </summary>
    [SerializeField]
    protected bool m_isMoveStart;
    /// <summary>
    /// Waypoints shared by PATH and HIT_MOVE. m_pathIdx is the one currently targeted.
    /// </summary>
    [SerializeField]
    protected Vector3[] m_pathList;
    [SerializeField]
    protected int m_pathIdx;


    [SerializeField]
    protected float m_fTargetCircleRadius = 3.0f;
    /// <summary>
    /// Seconds left in a TARGET_CIRCLE move. Update counts it down.
    /// </summary>
    [SerializeField]
    protected float m_fTargetCircleTime;

    public EntityMover(EntityBase _entity, Mover _mover)
    {
        m_entity = _entity;
        // With a null entity or mover the constructor returns early, leaving m_Mover and the
        // controller unset.
        if (null == m_entity) { return; }
        if (_mover == null) { return; }

        m_Mover = _mover;

        m_kController = _entity.gameObject.GetComponentInChildren<CharacterController>();
    }

    public Mover getMover { get { return m_Mover; } }
    public Quaternion getBaseRotate { get { return m_baseRotate; } }
    public void SetBaseRotate(Quaternion _rot) { m_baseRotate = _rot; }
    
    public void SetMove( Vector3 pos )
    {
        // The destination is flattened to the ground plane. Only non-user entities are clamped to
        // the terrain, using the model's getRound.
        pos.y = 0;
        if (null != TerrainMgr.Instance)
        {
            if( m_entity.getRecord.entityType != eENTITY_TYPE.USER )
            {
                pos = TerrainMgr.Instance.GetClampPos(pos, m_entity.getModel.getRound );
            }
        }
        m_pathIdx = 0;
        m_Mover.SetTarget( pos );
        m_Mover.Start();

        m_isMoveStart = true;
        SetMoveType(eMOVE_TYPE.TARGET);
    }
    public void SetHitMove(Vector3 _target)
    {
        _target.y = 0;
        // Builds ten points along a curve from here to the target. The control point is the
        // midpoint pushed 10 units along the double cross product. For a level direction that
        // product points straight up, so the path arcs over.
        m_pathList = new Vector3[10];
        Vector3 pos = (getPos + _target) * 0.5f;
        Vector3 pers_cross = Vector3.Cross((_target - getPos).normalized, Vector3.down );
        Vector3 pers_outter = Vector3.Cross((_target - getPos).normalized, pers_cross);
        pers_outter = pers_outter * 10;
        pos += pers_outter;
        // Samples t = 0.1, 0.2 … 1.0, so the start position is not itself a waypoint.
        for ( int i = 0; i < 10; i++ )
        {
            m_pathList[i] = MathUtil.GetBezier3(getPos, pos, _target, ( 1 + i ) * 0.1f );
        }
        m_pathIdx = 0;
        m_Mover.SetTarget(m_pathList[m_pathIdx]);
        // The mover is synced to the real position so the first step starts where the entity
        // stands.
        m_Mover.SetPos(getPos);
        m_Mover.Start();

        m_isMoveStart = true;
        SetMoveType(eMOVE_TYPE.HIT_MOVE);
    }
    public void SetPathMove( Vector3[] path )
    {

        if( path == null ) { return; }
        if( 0 >= path.Length ) { return; }

        // The caller's array is kept by reference, so changing it later changes this path.
        m_pathList = path;

        m_pathIdx = 0;
        m_Mover.SetTarget( m_pathList[m_pathIdx] );
        m_Mover.Start();


        m_isMoveStart = true;
        SetMoveType(eMOVE_TYPE.PATH);
    }

    public void SetTargetCircleMove(Vector3 _target, float _time, float _radius)
    {
        _target.y = 0;
        // Unlike the other modes, this neither calls m_Mover.Start nor resets m_pathIdx. The move
        // ends when the timer runs out.
        m_Mover.SetTarget(_target);
        m_isMoveStart = true;
        m_fTargetCircleRadius = _radius;

        m_fTargetCircleTime = _time;

        SetMoveType(eMOVE_TYPE.TARGET_CIRCLE);
    }

    public void Stop()
    {
        // m_isMoveStart stays set, so the STOP branch of Update still reports the end once the
        // mover reads as stopped.
        m_Mover.Stop();

        SetMoveType(eMOVE_TYPE.STOP);
    }

    public void SetPos( Vector3 pos )
    {
        if( null == m_entity ) { return; }
        if( null != m_kController ) { m_kController.transform.position = pos; }
        else { m_entity.transform.position = pos; }
    }

    public void SetMovePos(Vector3 _pos)
    {
        if (null == m_kController) { return; }

        // Any vertical part of _pos is replaced by a steady downward pull, about -0.25 units per
        // frame at 60 frames per second. The controller resolves collisions.
        _pos.y = -15.0f * Time.deltaTime;

        m_kController.Move(_pos);
    }

    public void SetRot( Quaternion rot )
    {
        if( null == m_entity ) { return; }
        if( null != m_kController ) { m_kController.transform.rotation = rot; }
        else { m_entity.transform.rotation = rot; }
    }

    public Quaternion getRot
    {
        get 
        { 
            if( null == m_entity )
            {
                return Quaternion.identity;
            }

            if( null != m_kController ) { return m_kController.transform.rotation; }
            return m_entity.transform.rotation;
        }
    }

    public Vector3 getPos
    {
        get 
        {
            if (null == m_entity)
            {
                return Vector3.zero;
            }

            if( null != m_kController ) { return m_kController.transform.position; }
            return m_entity.transform.position; 
        }
    }

    public virtual void Update() 
    {
        // A dead entity, or one being hit or appearing, skips the whole update, including the
        // delta applied at the end.
        if (EntityBase.IsLife(m_entity) == false) { return; }

        if (m_entity.getFsmMgr.getCurState == eENTITY_FSM.BE_HIT
            || m_entity.getFsmMgr.getCurState == eENTITY_FSM.APPEAR
            || m_entity.getFsmMgr.getNextState == eENTITY_FSM.BE_HIT )
        {
            return;
        }
        switch (m_moveType)
        {
            case eMOVE_TYPE.TARGET:
                {
                    // Already stopped: report once, then return before any delta is applied.
                    if( m_Mover.isStop ) 
                    {
                        if (m_isMoveStart && m_Mover.isStop)
                        {
                            m_entity.SetMsg(Msg_MoveStopResult.instance);
                            m_isMoveStart = false;

                            SetMoveType(eMOVE_TYPE.STOP);
                        }
                        return; 
                    }
                    // Resync first, because CharacterController.Move can stop the entity short of
                    // where the mover expected.
                    m_Mover.SetPos(getPos);

                    m_Mover.Update();

                    // Turns toward the mover's updated position at the mover's rotation speed,
                    // before the step is applied below.
                    SetRot(getBaseRotate * Mover.GetRotateY(getRot, (m_Mover.getPos - getPos).normalized, m_Mover.getRotSpeed));

                    if (m_isMoveStart && m_Mover.isStop)
                    {
                        m_entity.SetMsg(Msg_MoveStopResult.instance);
                        m_isMoveStart = false;

                        SetMoveType(eMOVE_TYPE.STOP);
                    }
                }
                break;
            case eMOVE_TYPE.PATH:
                {
                    if( m_Mover.isStop) 
                    {
                        if (m_isMoveStart && m_Mover.isStop)
                        {
                            m_entity.SetMsg(Msg_MoveStopResult.instance);
                            m_isMoveStart = false;

                            SetMoveType(eMOVE_TYPE.STOP);
                        }
                        return;
                    }
                    m_Mover.SetPos(getPos);

                    m_Mover.Update();

                    SetRot(getBaseRotate * Mover.GetRotateY(getRot, (m_Mover.getPos - getPos).normalized, m_Mover.getRotSpeed));

                    // Arriving at a waypoint moves on to the next. With three points the index
                    // goes 0, 1, 2, and reaching 3 ends the path.
                    if (m_isMoveStart && m_Mover.isStop)
                    {
                        ++m_pathIdx;
                        if (m_pathList.Length > m_pathIdx)
                        {
                            m_Mover.SetTarget(m_pathList[m_pathIdx]);
                            m_Mover.Start();
                        }
                        else
                        {
                            m_entity.SetMsg(Msg_MoveStopResult.instance);
                            m_isMoveStart = false;

                            SetMoveType(eMOVE_TYPE.STOP);
                        }
                    }
                }
                break;
            case eMOVE_TYPE.HIT_MOVE:
                {
                    if (m_Mover.isStop)
                    {
                        if (m_isMoveStart && m_Mover.isStop)
                        {
                            m_entity.SetMsg(Msg_MoveStopResult.instance);
                            m_isMoveStart = false;

                            SetMoveType(eMOVE_TYPE.STOP);
                        }
                        return;
                    }
                    m_Mover.SetPos(getPos);

                    m_Mover.Update();

                    SetRot(getBaseRotate * Mover.GetRotateY(getRot, (m_Mover.getPos - getPos).normalized, m_Mover.getRotSpeed));

                    // The same waypoint stepping as PATH, over the ten curve points from
                    // SetHitMove.
                    if (m_isMoveStart && m_Mover.isStop)
                    {
                        ++m_pathIdx;
                        if (m_pathList.Length > m_pathIdx)
                        {
                            m_Mover.SetTarget(m_pathList[m_pathIdx]);
                            m_Mover.Start();
                        }
                        else
                        {
                            m_entity.SetMsg(Msg_MoveStopResult.instance);
                            m_isMoveStart = false;

                            SetMoveType(eMOVE_TYPE.STOP);
                        }
                    }
                }
                break;
            case eMOVE_TYPE.TARGET_CIRCLE:
                {
                    m_Mover.SetPos(getPos);
                    // delta points from the target to the entity. Crossing it with up gives the
                    // tangent on the ground plane, so the entity faces along the circle and, while
                    // within the radius, steps along it.
                    Vector3 delta = (m_Mover.getPos - m_Mover.getTarget);
                    float frameStep = Time.deltaTime * m_Mover.getMoveSpeed;
                    float step = delta.magnitude;
                    // Beyond the radius the entity only turns to the tangent. Within it, the
                    // entity steps speed × deltaTime along the tangent, for example 4 × 0.02 =
                    // 0.08 units.
                    if (step > m_fTargetCircleRadius) 
                    {
                        step = 0; 
                    }
                    else{ step = frameStep;  }

                    Vector3 cross = Vector3.Cross(delta.normalized, Vector3.up);
                    SetRot(getBaseRotate * Mover.GetRotateY(getRot, cross, m_Mover.getRotSpeed));
                    SetMovePos(cross * step);

                    m_fTargetCircleTime -= Time.deltaTime;
                    // The timer ends the move only while it is still flagged as started.
                    if (m_isMoveStart && m_fTargetCircleTime <= 0)
                    {
                        m_entity.SetMsg(Msg_MoveStopResult.instance);
                        m_isMoveStart = false;

                        SetMoveType(eMOVE_TYPE.STOP);
                    }
                }
                break;
            case eMOVE_TYPE.STOP:
                {
                    // Reports, once, a move that Stop ended while its flag was still set.
                    if (m_Mover.isStop && m_isMoveStart && m_Mover.isStop)
                    {
                        m_entity.SetMsg(Msg_MoveStopResult.instance);
                        m_isMoveStart = false;

                        SetMoveType(eMOVE_TYPE.STOP);
                    }
                }
                break;
        }

        // Applies this frame's mover step through the controller, then clears it so it is not
        // applied twice.
        SetMovePos(m_Mover.getDelta);

        m_Mover.ResetDelta();
    }


    public void FixedUpdate() 
    { 
    }

    public virtual void SetTargetRot( EntityBase _target )
    {
        // Faces the target's mover position, which is its controller position when it has one.
        if( null == _target ) { return; }
        SetTargetRot( _target.getMover.getPos );
    }

    public virtual void SetTargetRot(Vector3 _target)
    {
        // Turns at once, with no rotation speed limit.
        SetRot(getBaseRotate * Mover.GetLookRotateY(getPos, _target));
    }

    public virtual void OnDrawGizmos()
    {
        // Magenta markers: the target while a TARGET move runs, every PATH waypoint, and the
        // circle centre. HIT_MOVE draws nothing.
        if (m_moveType == eMOVE_TYPE.TARGET)
        {
            if (m_Mover.isStop == false)
            {
                Gizmos.color = Color.magenta;
                Gizmos.DrawSphere(m_Mover.getTarget, 0.5f);
            }

        }
        else if (m_moveType == eMOVE_TYPE.PATH)
        {
            if (m_pathList != null)
            {
                for (int i = 0; i < m_pathList.Length; ++i)
                {
                    Gizmos.color = Color.magenta;
                    Gizmos.DrawSphere(m_pathList[i], 0.5f);
                }
            }
        }
        else if (m_moveType == eMOVE_TYPE.TARGET_CIRCLE)
        {
            {
                Gizmos.color = Color.magenta;
                Gizmos.DrawSphere(m_Mover.getTarget, 0.5f);
            }
        }

    }
}
