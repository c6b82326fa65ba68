/*
 * Short cooldown after a hit. Update counts time from the reset in Enter. Once more than 0.5 has
 * passed, it sends the user to IDLE if its mover is stopped, or to RUN otherwise.
 */
using UnityEngine;

public class UserState_HitEnd : UserFsm
{
    private float m_time;

    public UserState_HitEnd(UserEntity _entity)
        : base(_entity)
    {
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        m_time = 0;
    }

    public override void Update()
    {
        base.Update();

        m_time += Time.deltaTime;
        if (m_time <= 0.5f)
            return;

        if (getEntity.getMover.getMover.isStop)
        {
            getEntity.SetState(eENTITY_FSM.IDLE, null);
        }
        else
        {
            getEntity.SetState(eENTITY_FSM.RUN, null);
        }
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
