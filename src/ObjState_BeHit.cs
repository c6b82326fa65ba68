/*
 * Hit reaction state for object entities. It adds an AiBeHit logic in its constructor and passes
 * every call to ObjectFsm.
 */
using UnityEngine;

public class ObjState_BeHit : ObjectFsm
{
    public ObjState_BeHit(ObjectEntity _entity)
        : base(_entity)
    {
        AddAiLogic(new AiBeHit(_entity));
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
    }

    public override void Update()
    {
        base.Update();
    }

    public override void End()
    {
        base.End();
    }

    public override void SetMsg(MsgBase _msg)
    {
        base.SetMsg(_msg);
    }
}
