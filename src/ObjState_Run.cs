/*
 * Run state for object entities. It starts the run action at the entity's moveAniSpeed and keeps
 * steering toward the parent through ObjectFsm.Checking each frame. It returns to IDLE when a
 * MOVE_STOP_RESULT message arrives.
 */
using UnityEngine;

public class ObjState_Run : ObjectFsm
{
    public ObjState_Run(ObjectEntity _entity)
        : base(_entity)
    {
        
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        XcSingleton<ActionMgr>.Instance.RunAction(getEntity, getEntity.moveAniSpeed);
    }

    public override void Update()
    {
        base.Update();
        if (null == getEntity)
            return;

        Checking();
    }

    public override void End()
    {
        base.End();
    }

    public override void SetMsg(MsgBase _msg)
    {
        if (null == _msg)
            return;

        base.SetMsg(_msg);
        
        if(_msg.msgType == eMSG_TYPE.MOVE_STOP_RESULT)
            getEntity.SetState(eENTITY_FSM.IDLE, null);
    }
}
