/*
 * Wind-up before a hit. Enter turns the user toward the target and keeps the target cast as a
 * monster. Update then goes to IDLE if that monster is not alive. Otherwise it either requests
 * HIT, or for a faded type 6 attacker plays a missed bite and waits for the animation to stop
 * before returning to IDLE.
 */
using UnityEngine;

public class UserState_HitReady : UserFsm
{
    private MonsterEntity m_monsterEntity;

    private bool m_ismiss;

    public UserState_HitReady(UserEntity _entity)
        : base(_entity)
    {
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);

        m_ismiss = false;
        if(null != getEntity.getEntityAttack.getTargetEntity)
            getEntity.getMover.SetTargetRot(getEntity.getEntityAttack.getTargetEntity.getMover.getPos);

        // A target that is not a MonsterEntity is stored as null.
        m_monsterEntity = getEntity.getEntityAttack.getTargetEntity as MonsterEntity;
    }

    public override void Update()
    {
        base.Update();
        if(!EntityBase.IsLife(m_monsterEntity))
        {
            getEntity.SetState(eENTITY_FSM.IDLE, null);
            return;
        }

        // A type 6 attacker that is fully appeared and below 0.5 alpha makes the bite miss. It
        // plays the bite animation once and waits for it to stop, then goes to IDLE.
        if (m_monsterEntity.getMonsterRecord.mob_attype == 6 && !m_monsterEntity.IsState(eENTITY_FSM.APPEAR)) //bite
        {
            if (!m_ismiss && m_monsterEntity.getModel.getAlpha < 0.5f)
            {
                m_ismiss = true;
                getEntity.getAnimation.Play("bite", 1, WrapMode.Once);
                XcSingleton<SoundMgr>.Instance.PlaySound("bite_1", Vector3.zero, WrapMode.Once);
                return;
            }
        }

        // After a miss, HIT is never requested, and the user stays here until the bite animation's
        // stop message arrives. Before a miss, HIT is requested on the first frame in which the
        // check above does not trigger.
        if(!m_ismiss)
        {
            getEntity.SetState(eENTITY_FSM.HIT, null);
        }
    }

    public override void End()
    {
        base.End();
    }

    /// <summary>
    /// Animation stops only matter after a miss. Other messages, and stops that come before a miss,
    /// are ignored.
    /// </summary>
    public override void SetMsg(MsgBase _msg)
    {
        if(_msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT)
        {
            if(m_ismiss)
            {
                getEntity.SetState(eENTITY_FSM.IDLE, null);
            }
        }
    }
}
