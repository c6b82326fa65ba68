/*
 * Raises an object entity from below ground while fading it in. Enter sinks it by the vertical
 * offset of its eat dummy and sets alpha to 0. Update raises y by one unit per second and adds 0.5
 * alpha per second until both limits are reached, then switches to IDLE. End snaps y to 0, and an
 * ANIMATION_STOP_RESULT message also ends the state early.
 */
using UnityEngine;

public class ObjState_Appear : ObjectFsm
{
    public ObjState_Appear(ObjectEntity _entity)
        : base(_entity)
    {
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);

        Vector3 vPos = getEntity.getMover.getPos;
        Transform trMouth = getEntity.getModel.GetDummy(eDUMMY.eat);

        Vector3 vFirst = Vector3.zero;

        if (null != trMouth)
        {
            vFirst = trMouth.position;
        }

        // The new y is the entity's y minus the dummy's world y. For example, an entity at y 0
        // with its mouth at y 0.8 starts at y -0.8. Without the dummy, vFirst stays zero and the
        // height does not change.
        vPos.y = (getEntity.getMover.getPos - vFirst).y;
        getEntity.getMover.SetPos(vPos);
        getEntity.getModel.SetAlpha(0);
    }

    public override void Update()
    {
        base.Update();
        
        Vector3 vPos = getEntity.getMover.getPos;
        // From an alpha of 0 the fade takes two seconds, while the rise only needs as long as the
        // sink depth. The y value is clamped at 0, so the entity waits at ground level until the
        // alpha reaches 1.
        vPos.y += Time.deltaTime;
        if (vPos.y > 0)
            vPos.y = 0;

        getEntity.getMover.SetPos(vPos);
        getEntity.getModel.SetAlpha(getEntity.getModel.getAlpha + Time.deltaTime * 0.5f);

        if (getEntity.getModel.getAlpha >= 1 && vPos.y >= 0)
        {
            getEntity.SetState(eENTITY_FSM.IDLE, null);
        }
    }

    public override void End()
    {
        base.End();
        
        Vector3 vPos = getEntity.getMover.getPos;
        vPos.y = 0;
        getEntity.getMover.SetPos(vPos);
    }

    public override void SetMsg(MsgBase _msg)
    {
        if (null == _msg)
            return;

        base.SetMsg(_msg);

        if(_msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT)
        {
            getEntity.SetState(eENTITY_FSM.IDLE, null);
        }
    }
}
