/*
 * Failed state for the user entity. Enter resets m_isAniEnd to false and plays the failed action
 * through ActionMgr. The other methods take no action beyond UserFsm.
 */
using UnityEngine;

public class UserState_Failed : UserFsm
{
    private bool m_isAniEnd;

    public UserState_Failed(UserEntity _entity)
        : base(_entity)
    {
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);

        m_isAniEnd = false;
        XcSingleton<ActionMgr>.Instance.FailedAction(getEntity);
    }

    public override void Update()
    {
        base.Update();

        if (m_isAniEnd)
        { 
        }
    }

    public override void End()
    {
        base.End();
    }

    public override void SetMsg(MsgBase _msg)
    {
        base.SetMsg(_msg);
        if (null == _msg)
            return;

        if (_msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT)
        {
        }
    }
}
