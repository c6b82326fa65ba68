/*
 * Creates a world object from its record and spawn data. It initialises the base entity one unit
 * above the given spot and registers five object states. It then applies the data's move speed and
 * size, makes the model fully opaque and queues IDLE, which FsmMgr enters on its next Update.
 */
using UnityEngine;

public class ObjectEntity : EntityBase 
{
    protected ObjectRecord m_objectRecord;
    public ObjectRecord getObjectRecord { get { return m_objectRecord; } }
    protected ObjectData m_Data;
    public ObjectData getObjectData { get { return m_Data; } }

    /// <summary>
    /// Set by UserEntity when this object joins its chain: the entity directly ahead, either the
    /// user or the previous object.
    /// </summary>
    public EntityBase parentEntity;

    public ObjectEntity()
    {
    }

    public bool Create( ObjectRecord _record,ObjectData _data, Vector3 _pos, Quaternion _rot  )
    {
        // Both record fields are assigned before the null check, so a failed Create leaves them
        // null.
        m_entityRecord = m_objectRecord = _record;
        m_Data = _data;
        if( m_objectRecord == null ) { return false; }
        _pos.y += 1.0f;

        if( !Init( _data.level, _pos, _rot ) ) { return false; }

        getFsmMgr.AddFsm(eENTITY_FSM.IDLE, new ObjState_Idle(this));
        getFsmMgr.AddFsm(eENTITY_FSM.RUN, new ObjState_Run(this));
        getFsmMgr.AddFsm(eENTITY_FSM.APPEAR, new ObjState_Appear(this));
        getFsmMgr.AddFsm(eENTITY_FSM.DEATH, new ObjState_Death(this));
        getFsmMgr.AddFsm(eENTITY_FSM.BE_HIT, new ObjState_BeHit(this));

        
        getMover.getMover.SetOrgMoveSpeed(_data.moveSpeed);
        getModel.SetOrgSize(_data.size);
        getModel.SetAlpha(1.0f);
        getFsmMgr.SetState(eENTITY_FSM.IDLE);

        return true;
    }


}
