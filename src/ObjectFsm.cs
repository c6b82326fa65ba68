/*
 * Base state for object entities. It keeps the typed ObjectEntity and provides Checking, the
 * follow logic that the idle and run states call every frame. An object without a parent is handed
 * to the player through AddObject. Otherwise it is sent toward a point behind its parent, with a
 * speed scaled by how far away it is.
 */
using UnityEngine;

public class ObjectFsm : EntityFsm
{
    private ObjectEntity m_objectEntity;
    public ObjectFsm(ObjectEntity _entity)
        :base(_entity)
    {
        m_objectEntity = _entity;
        if(null == m_objectEntity)
        {
        }
    }

    public ObjectEntity getObjectEntity
    {
        get
        {
            return m_objectEntity;
        }
    }

    protected void ActionAttack()
    {
        
    }

    /// <summary>
    /// Nothing happens while there is no player or while the player's current state is BE_HIT, so
    /// objects hold still during that reaction.
    /// </summary>
    public void Checking()
    {
        if (null == XcSingleton<GameLogicMgr>.Instance.getPlayer)
            return;
        
        if (XcSingleton<GameLogicMgr>.Instance.getPlayer.getFsmMgr.getCurState == eENTITY_FSM.BE_HIT)
            return;

        if(null == getObjectEntity.parentEntity)
        {
            XcSingleton<GameLogicMgr>.Instance.getPlayer.AddObject(getObjectEntity);
            return;
        }

        float fDist = Vector3.Distance(getObjectEntity.parentEntity.getMover.getPos, getObjectEntity.getMover.getPos);
        // Within 1.2 units no new move is issued and the state is left as it is.
        if (fDist >= 1.2f)
        {
            // The goal is the parent's position plus one unit along Vector3.back rotated by the
            // player's rotation. Each object therefore aims behind its own parent, using the
            // player's facing.
            getObjectEntity.getMover.SetMove(getObjectEntity.parentEntity.getMover.getPos + XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getRot * Vector3.back);

            if(getObjectEntity.getFsmMgr.getCurState != eENTITY_FSM.RUN)
                getObjectEntity.SetState(eENTITY_FSM.RUN, null);


            if (null != getObjectEntity.parentEntity && 
                null != XcSingleton<GameLogicMgr>.Instance.getPlayer)
            {
                // Speed is half the player's move speed times the gap, so larger gaps close
                // faster. For example, with a player speed of 6, a gap of 2 gives 6 * 0.5 * 2 = 6
                // and a gap of 4 gives 12.
                float fSpeed = XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getMover.getMoveSpeed * 0.5f;
                fSpeed *= fDist;
                getObjectEntity.getMover.getMover.SetOrgMoveSpeed(fSpeed);
                getObjectEntity.getAnimation.SetAniSpeed(getObjectEntity.moveAniSpeed);
            }
        }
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
}
