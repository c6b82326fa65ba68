using UnityEngine;

/// <summary>
/// The base of every entity (user, monster, object). The entity's object is its model, made from
/// the record's path. Init builds what the entity runs on, and each frame the states run first,
/// then the mover, the animation and the buffs.
/// </summary>
public class EntityBase : MonoBehaviour
{
    protected EntityRecord m_entityRecord;
    public EntityRecord getRecord { get { return m_entityRecord; } }

    protected int m_level;
    private bool m_isLife;

    private EntityModel m_model;
    private EntityAnimation m_animation;
    private EntityAttack m_entityAttack;
    private BuffMgr m_buffMgr;
    private EntityFsmMgr m_fsmMgr;
    private EntityMover m_mover;

    private Vector3 m_spawnPosition;

    public EntityModel getModel { get { return m_model; } }
    public EntityAnimation getAnimation { get { return m_animation; } }
    public EntityAttack getEntityAttack { get { return m_entityAttack; } }
    public BuffMgr getBuffMgr { get { return m_buffMgr; } }
    public EntityFsmMgr getFsmMgr { get { return m_fsmMgr; } }
    public EntityMover getMover { get { return m_mover; } }

    public Vector3 getSpawnPosition { get { return m_spawnPosition; } }
    public void SetSpawnPosition(Vector3 _pos) { m_spawnPosition = _pos; }

    /// <summary>
    /// Both distances grow with the model: a record distance of 1.5 at size 2 gives 3.
    /// </summary>
    public float getLookDistance { get { return m_entityRecord.lookDistance * getModel.getSize; } }
    public float getAttackDistance { get { return m_entityRecord.attackDistance * getModel.getSize; } }

    /// <summary>
    /// The run clip plays at 1 when the entity moves at its record's speed, e.g. half speed plays
    /// it at 0.5.
    /// </summary>
    public float moveAniSpeed { get { return getMover.getMover.getMoveSpeed / m_entityRecord.moveSpeed; } }
    public float rotAniSpeed { get { return 1.0f; } }

    /// <summary>
    /// From READY_HIT through END_HIT.
    /// </summary>
    public bool isHitState { get { return getFsmMgr.isHitting; } }

    /// <summary>
    /// Null, deleted or destroyed entities are not alive.
    /// </summary>
    public static bool IsLife(EntityBase _entity)
    {
        if (null == _entity) { return false; }
        return _entity.m_isLife;
    }

    /// <summary>
    /// The entity is dead at once and its object goes at the end of the frame. EntityMgr's lists
    /// are left as they are.
    /// </summary>
    public static void DeleteEntity(EntityBase _entity)
    {
        if (null == _entity) { return; }
        _entity.m_isLife = false;
        GameObject.Destroy(_entity.gameObject);
    }

    /// <summary>
    /// Returns false without a record. The mover moves through a CharacterController; a model that
    /// carries none gets one here.
    /// </summary>
    protected bool Init(int _level, Vector3 _pos, Quaternion _rot)
    {
        if (null == m_entityRecord) { return false; }

        m_level = _level;

        if (null == gameObject.GetComponentInChildren<CharacterController>())
        {
            gameObject.AddComponent<CharacterController>();
        }

        m_model = new EntityModel(this);
        m_animation = new EntityAnimation(this);
        m_entityAttack = new EntityAttack(this);
        m_buffMgr = new BuffMgr(this);
        m_fsmMgr = new EntityFsmMgr(this);
        m_mover = new EntityMover(this, new TargetMover());

        getMover.getMover.SetOrgMoveSpeed(m_entityRecord.moveSpeed);
        getMover.SetPos(_pos);
        getMover.SetRot(_rot);
        SetSpawnPosition(_pos);

        m_isLife = true;
        return true;
    }

    void Update()
    {
        // A paused game (pause dialog, terrain change) holds every entity where it is.
        if (XcSingleton<GameLogicMgr>.Instance.isPause)
            return;

        UpdateLogic();
    }

    public virtual void UpdateLogic()
    {
        m_fsmMgr.Update();
        m_mover.Update();
        m_animation.Update();
        m_buffMgr.Update();
    }

    public void SetState(eENTITY_FSM _state)
    {
        SetState(_state, null);
    }

    /// <summary>
    /// The change is applied at the start of the entity's next update.
    /// </summary>
    public void SetState(eENTITY_FSM _state, MsgBase _msg)
    {
        m_fsmMgr.SetState(_state, _msg);
    }

    public bool IsCurState(eENTITY_FSM _state)
    {
        return getFsmMgr.getCurState == _state;
    }

    public bool IsState(eENTITY_FSM _state)
    {
        return IsCurState(_state);
    }

    public void SetMsg(MsgBase _msg)
    {
        m_fsmMgr.SetMsg(_msg);
    }
}
