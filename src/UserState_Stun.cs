using UnityEngine;

/// <summary>
/// The player frozen by the ice stun: it stands still and the joystick does not move it. The buff
/// that put it here returns it to IDLE when it runs out.
/// </summary>
public class UserState_Stun : UserFsm
{
    public UserState_Stun(UserEntity _entity)
        : base(_entity)
    {
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        getEntity.getMover.Stop();
        getEntity.getModel.SetShowDust(false);
        XcSingleton<ActionMgr>.Instance.IdleAction(getEntity);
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

    }
}
