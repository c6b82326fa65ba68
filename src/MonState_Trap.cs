/*
 * Runs a trap monster's check against the player on every frame. The player must be alive, not in
 * or entering BE_HIT, and in IDLE or RUN. When that holds, the trap clears the player's buffs,
 * applies the one effect chosen by the monster record's itm_att, and deletes itself. Enter, End
 * and SetMsg only pass through to MonsterFsm.
 */
using UnityEngine;

public class MonState_Trap : MonsterFsm
{
    public MonState_Trap(MonsterEntity _entity)
        : base(_entity)
    {

    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
    }

    public override void Update()
    {
        base.Update();

        if (null == getMonsterEntity)
        {
            return;
        }

        // The checks run in order and any failing one returns early, so the trap stays in place
        // and tries again next frame.
        if (!EntityBase.IsLife(XcSingleton<GameLogicMgr>.Instance.getPlayer))
        {
            return;
        }

        // Checking the queued state as well as the current one stops a trap from firing in the
        // frame where a hit transition is already pending.
        if(XcSingleton<GameLogicMgr>.Instance.getPlayer.IsCurState(eENTITY_FSM.BE_HIT) ||
           XcSingleton<GameLogicMgr>.Instance.getPlayer.getFsmMgr.getNextState == eENTITY_FSM.BE_HIT)
        {
            return;
        }

        if (XcSingleton<GameLogicMgr>.Instance.getPlayer.IsState(eENTITY_FSM.IDLE) || 
            XcSingleton<GameLogicMgr>.Instance.getPlayer.IsState(eENTITY_FSM.RUN))
        {
            // Clearing first makes the trap's buff replace any running buff instead of stacking
            // with it. An itm_att outside 1 to 4 still clears the buffs and removes the trap, but
            // adds no new buff.
            XcSingleton<GameLogicMgr>.Instance.getPlayer.getBuffMgr.ClearBuffList();
            switch(getMonsterEntity.getMonsterRecord.itm_att)
            {
                case 1:
                    XcSingleton<EffectMgr>.Instance.PlayEffect(getEntity.getMover.getPos, Quaternion.identity, "Prefab/fx/bottle_crush01", getEntity.getModel.getSize, WrapMode.Once);
                    XcSingleton<GameLogicMgr>.Instance.getPlayer.getBuffMgr.AddBuff(new Buff_RandomMoveSpeed(XcSingleton<GameLogicMgr>.Instance.getPlayer, 4));
                    break;
                case 2:
                    XcSingleton<GameLogicMgr>.Instance.getPlayer.getBuffMgr.AddBuff(new Buff_ScreenHide(XcSingleton<GameLogicMgr>.Instance.getPlayer, 0.1f));
                    break;
                case 3:
                    XcSingleton<GameLogicMgr>.Instance.getPlayer.getBuffMgr.AddBuff(new Buff_IceStun(XcSingleton<GameLogicMgr>.Instance.getPlayer, 2));
                    break;
                case 4:
                    XcSingleton<GameLogicMgr>.Instance.getPlayer.getBuffMgr.AddBuff(new Buff_KeyReverce(XcSingleton<GameLogicMgr>.Instance.getPlayer, 4));
                    break;
            }

            // Deleting the trap after it fires makes it one-shot; without this the player would
            // get the buff again on every frame spent idle or running.
            XcSingleton<EntityMgr>.Instance.DeleteEntity(getEntity);
        }
    }

    public override void End()
    {
        base.End();
    }

    public void HitAction()
    {

    }

    public override void SetMsg(MsgBase _msg)
    {
        base.SetMsg(_msg);
    }
}
