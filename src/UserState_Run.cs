/*
 * Run state for the user entity. Like the idle state, it owns an AiTargetHit_PeachUser logic for
 * MONSTER targets and runs CheckShadow every frame. On entry it plays the run action at the
 * entity's moveAniSpeed, and it forwards non-null messages to the base.
 */
using UnityEngine;

public class UserState_Run : UserFsm
{
    public UserState_Run(UserEntity _entity)
        : base(_entity)
    {
        AiTargetHit_PeachUser Aitargethit = new AiTargetHit_PeachUser(getUserEntity);
        Aitargethit.AddTargetList(eENTITY_TYPE.MONSTER);
        AddAiLogic(Aitargethit);
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        XcSingleton<ActionMgr>.Instance.RunAction(getEntity, getEntity.moveAniSpeed);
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
        if (null == _msg)
            return;

        base.SetMsg(_msg);
    }
}
