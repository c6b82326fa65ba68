/*
 * Death state for the user entity. Enter runs the base entry, plays the death action and clears
 * all buffs. SetMsg forwards non-null messages to the base, and Update and End add nothing.
 */
using UnityEngine;

public class UserState_Death : UserFsm
{
    public UserState_Death(UserEntity _entity)
        : base(_entity)
    {
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        XcSingleton<ActionMgr>.Instance.DeathAction(getEntity);
        getEntity.getBuffMgr.ClearBuffList();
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
        if (null == _msg)
            return;
        
        base.SetMsg(_msg);
        
        if(_msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT)
        {

        }
    }
}
