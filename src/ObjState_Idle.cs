/*
 * Idle state for object entities. It plays the idle action on entry and runs ObjectFsm.Checking
 * every frame, which moves the object back into RUN when it falls 1.2 or more behind its parent.
 * Messages are ignored.
 */
using UnityEngine;

public class ObjState_Idle : ObjectFsm
{


    public ObjState_Idle(ObjectEntity _entity)
        : base(_entity)
    {
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        XcSingleton<ActionMgr>.Instance.IdleAction(getEntity);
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

    }
}
