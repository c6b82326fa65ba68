/*
 * Death state for object entities. Enter plays the failed action and waits. After the animation
 * reports ANIMATION_STOP_RESULT, Update fades alpha from 1 toward 0 through a TargetValue and
 * deletes the entity once the fade stops moving.
 */
using UnityEngine;

public class ObjState_Death : ObjectFsm
{
    private TargetValue m_alphaTarget = new TargetValue();
    private bool m_isEndAni;

    public ObjState_Death(ObjectEntity _entity)
        : base(_entity)
    {
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        m_isEndAni = false;
        
        XcSingleton<ActionMgr>.Instance.FailedAction(getEntity);
    }

    public override void Update()
    {
        base.Update();
        if(m_isEndAni)
        {
            m_alphaTarget.Update();
            getEntity.getModel.SetAlpha(m_alphaTarget.getValue);

            if (!m_alphaTarget.isMoveing)
            {
                XcSingleton<EntityMgr>.Instance.DeleteEntity(getEntity);
            }
        }
    }

    public override void End()
    {
        base.End();
    }

    /// <summary>
    /// base.SetMsg is not called, so the animation-stop message is the only one this state handles.
    /// </summary>
    public override void SetMsg(MsgBase _msg)
    {
        if (null == _msg)
            return;

        if(_msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT)
        {
            m_isEndAni = true;
            m_alphaTarget.SetValue(1);
            m_alphaTarget.SetTarget(0);
        }
    }
}
