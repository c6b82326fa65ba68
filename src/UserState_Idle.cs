/*
 * Idle state for the user entity. It owns an AiTargetHit_PeachUser logic targeting MONSTER
 * entities. On entry it stops the mover and plays the idle action, and it runs CheckShadow every
 * frame. Messages are ignored.
 */
using UnityEngine;

public class UserState_Idle : UserFsm
{
    public UserState_Idle(UserEntity _entity)
        : base(_entity)
    {
        AiTargetHit_PeachUser Aitargethit = new AiTargetHit_PeachUser(getUserEntity);
        Aitargethit.AddTargetList(eENTITY_TYPE.MONSTER);
        AddAiLogic(Aitargethit);
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        getEntity.getMover.Stop();
        XcSingleton<ActionMgr>.Instance.IdleAction(getEntity);
    }

    public override void Update()
    {
        base.Update();
        CheckShadow();
    }

    public override void End()
    {
        base.End();
    }

    public override void SetMsg(MsgBase _msg)
    {
        
    }
}
