/*
 * Runs the user's attack on its target. Enter selects the default skill and starts its hit action
 * with a hit time that depends on whether the user is moving. AiHit calls HitAction at that time,
 * which applies the effect for the monster's category: score and experience, gold, cash, item
 * buffs, an NPC, or turning monsters into gold. End deletes a target that was hit. The state
 * leaves through END_HIT when the target is gone, not alive or not a monster, or when the
 * animation stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserState_Hit : UserFsm
{
    /// <summary>
    /// Hit time shared by AiHit and ActionLogic.Update: a fixed 0.17 while moving, otherwise the
    /// action record's attackTime.
    /// </summary>
    private float m_effectTime;

    /// <summary>
    /// m_actionLogic plays the skill's hit action record. m_aiHit fires HitAction and reports
    /// isMiss and isHited, which control Update and End.
    /// </summary>
    private ActionLogic m_actionLogic;
    private AiHit m_aiHit;

    public UserState_Hit(UserEntity _entity)
        : base(_entity)
    {
        // AiHit is created once per state object and keeps the HitAction callback, so the same
        // instance serves every entry into this state.
        m_aiHit = new AiHit(getEntity);
        m_aiHit.SetHitAction(HitAction);
        AddAiLogic(m_aiHit);
        m_actionLogic = new ActionLogic(getEntity);
    }

    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);

        // The DEFAULT slot of the skill list is always used, so the action is looked up through
        // that skill record's hitActionIdx.
        getEntity.getEntityAttack.SetCurSkill(getEntity.getEntityAttack.getSkillList[(int)eENTITY_SKILL.DEFAULT]);
        // With no target, no action begins and m_effectTime keeps its value from the previous
        // entry.
        if(null != getEntity.getEntityAttack.getTargetEntity)
        {
            m_actionLogic.Begin(XcSingleton<TableMgr>.Instance.actionTable.GetRecord(getEntity.getEntityAttack.getCurSkill.getRecord.hitActionIdx));
            // A moving user gets a fixed 0.17 hit time. A standing user waits for the action
            // record's attackTime.
            if(!getEntity.getMover.getMover.isStop)
            {
                m_effectTime = 0.17f;
                m_aiHit.SetHitTime(m_effectTime);
            }
            else
            {
                m_effectTime = m_actionLogic.getRecord.attackTime;
                m_aiHit.SetHitTime(m_actionLogic.getRecord.attackTime);
            }
        }        
    }

    public override void Update()
    {
        base.Update();

        // Leaving as soon as the target stops living keeps the action from playing on against a
        // removed or dead target.
        if(!EntityBase.IsLife(getEntity.getEntityAttack.getTargetEntity))
        {
            getEntity.SetState(eENTITY_FSM.END_HIT, null);
            return;
        }

        // The action stops advancing once AiHit reports a miss.
        if (!m_aiHit.isMiss)
        {
            m_actionLogic.Update(m_effectTime);
        }
    }

    /// <summary>
    /// Only a target that AiHit marked as hit is deleted, whatever its type. HitAction only sets
    /// isBuffSizeing for an itm_att 2 item; the Buff_SizeChange for that item is added here, after
    /// all other buffs are cleared.
    /// </summary>
    public override void End()
    {
        base.End();

        if (!m_aiHit.isHited)
            return;

        if (null != getEntity.getEntityAttack.getTargetEntity)
        {
            MonsterEntity Monsterentity = getEntity.getEntityAttack.getTargetEntity as MonsterEntity;
            if (null != Monsterentity)
            {
                eMOB_CAT eMobType = Monsterentity.getMonsterRecord.mob_cat;
                switch (eMobType)
                {
                    case eMOB_CAT.item:
                        int nItemAtt = Monsterentity.getMonsterRecord.itm_att;
                        
                        if(2 == nItemAtt )
                        {
                            getUserEntity.getBuffMgr.ClearBuffList();
                            getUserEntity.getBuffMgr.AddBuff(new Buff_SizeChange(getUserEntity, 3, 10));
                        }
                        break;
                }
            }

            XcSingleton<EntityMgr>.Instance.DeleteEntity(getEntity.getEntityAttack.getTargetEntity);
        }
    }

    /// <summary>
    /// Callback from AiHit at the hit time. It puts the target monster into BE_HIT before applying
    /// its category's effect. A null target or one that is not a MonsterEntity ends the state
    /// through END_HIT.
    /// </summary>
    public void HitAction()
    {
        
        if(null == getEntity.getEntityAttack.getTargetEntity)
        {
            getEntity.SetState(eENTITY_FSM.END_HIT, null);
            return;
        }

        MonsterEntity monster = getEntity.getEntityAttack.getTargetEntity as MonsterEntity;
        if (null == monster)
        {
            getEntity.SetState(eENTITY_FSM.END_HIT, null);
            return;
        }

        getEntity.getEntityAttack.getTargetEntity.SetState(eENTITY_FSM.BE_HIT, null);
        getEntity.getEntityAttack.SetHitEntity(getEntity);

        switch(monster.getMonsterRecord.mob_cat)
        {
            // A boss adds its record score, records its index, saves the game data, refreshes the
            // score UI if it is open, and sends an analytics event with the boss index and the new
            // boss count. It then sends every other living monster to DEATH.
            case eMOB_CAT.boss:
                long nBossScore = monster.getMonsterRecord.score;
                XcSingleton<GameInfoMgr>.Instance.gameData.SetScore(XcSingleton<GameInfoMgr>.Instance.gameData.getScore + nBossScore);

                XcSingleton<GameInfoMgr>.Instance.gameData.AddBoss(monster.getRecord.index);
                XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();
                if (null != UIPlayDlg.Instance)
                {
                    UIPlayDlg.Instance.SetScore();
                }
                AnalyticsMgr.Instance.SendEvent("bos_eat", monster.getMonsterRecord.index.ToString(), XcSingleton<GameInfoMgr>.Instance.gameData.bossList.Count.ToString());
                foreach(var item in XcSingleton<EntityMgr>.Instance.getMonsterList)
                {
                    if(!EntityBase.IsLife(item.Value))
                        continue;

                    // Skipping monsters that are in or entering BE_HIT leaves the boss just set to
                    // BE_HIT above, and any other bitten monster, to finish their hit flow instead
                    // of being switched to DEATH.
                    if(item.Value.getFsmMgr.getNextState == eENTITY_FSM.BE_HIT ||
                        item.Value.getFsmMgr.getCurState == eENTITY_FSM.BE_HIT)
                        continue;

                    item.Value.SetState(eENTITY_FSM.DEATH, null);
                }
                break;
            // A normal monster adds its score, shows it on the player's panel, and grants exactly
            // 1 experience point.
            case eMOB_CAT.normal:
                long nNormalScore = monster.getMonsterRecord.score;
                XcSingleton<GameInfoMgr>.Instance.gameData.SetScore(XcSingleton<GameInfoMgr>.Instance.gameData.getScore + nNormalScore);
                XcSingleton<GameLogicMgr>.Instance.getPlayer.ShowPannel((int)nNormalScore);
                if (null != UIPlayDlg.Instance)
                {
                    UIPlayDlg.Instance.SetScore();
                }

                int addExp = 1;
                int prevlevel = getUserEntity.getUserData.expData.getlevel;
                // If SetExp changes the level, the size and level alarm are updated. For example,
                // going from level 3 to level 4 also plays the effect and enters LEVEL_UP.
                getUserEntity.getUserData.expData.SetExp(getUserEntity.getUserData.expData.getExp + addExp);
                if (getUserEntity.getUserData.expData.getlevel != prevlevel)
                {
                    // If SetExp moved the level to or past getMaxLevel, the level is pinned at the
                    // maximum, so the size below comes from that level's record.
                    if (getUserEntity.getUserData.expData.getMaxLevel <= getUserEntity.getUserData.expData.getlevel)
                    {
                        getUserEntity.getUserData.expData.SetLevel(getUserEntity.getUserData.expData.getMaxLevel);
                    }

                    XcSingleton<GameLogicMgr>.Instance.isLevel_alarm = false;
                    getUserEntity.SetSize(getUserEntity.getUserData.expData.getLevelRecord.size);
                }

                // A level that changed downward still resizes above, but plays no effect and does
                // not enter LEVEL_UP.
                if (getUserEntity.getUserData.expData.getlevel > prevlevel)
                {
                    XcSingleton<EffectMgr>.Instance.PlayAttachEffect(getEntity, "Prefab/fx/up_chr", getEntity.getModel.getSize, WrapMode.Once, eDUMMY.Bip001);
                    getEntity.SetState(eENTITY_FSM.LEVEL_UP, null);
                }
                XcSingleton<GameLogicMgr>.Instance.eat_score++;
                XcSingleton<GameInfoMgr>.Instance.gameData.eat_peach++;
                break;
            // Gold increases by the current map record's goldmob_times, and both the session
            // counter and the saved counter record the eat.
            case eMOB_CAT.gold:
                XcSingleton<GameLogicMgr>.Instance.eat_gold++;
                XcSingleton<GameLogicMgr>.Instance.SetGold(XcSingleton<GameLogicMgr>.Instance.getGold + XcSingleton<GameLogicMgr>.Instance.getMapRecord.goldmob_times);
                XcSingleton<GameInfoMgr>.Instance.gameData.eat_gold++;
                break;
            case eMOB_CAT.peach:
                {
                    // Cash increases by the current map record's peachmob_times; no eat counter
                    // changes.
                    XcSingleton<GameLogicMgr>.Instance.SetCash(XcSingleton<GameLogicMgr>.Instance.getCash + XcSingleton<GameLogicMgr>.Instance.getMapRecord.peachmob_times);
                    break;
                }
            case eMOB_CAT.item:
                XcSingleton<GameLogicMgr>.Instance.eat_mushroom++;
                XcSingleton<GameInfoMgr>.Instance.gameData.eat_mushroom++;

                // itm_att 1 and 3 replace all buffs with Buff_MobMoveSpeed(-10, 10) and
                // Buff_MoveSpeed(5, 10). itm_att 2 only sets the flag, and End applies the size
                // buff. Any other value only counts the mushroom.
                switch(monster.getMonsterRecord.itm_att)
                {
                    case 1:
                         getUserEntity.getBuffMgr.ClearBuffList();
                         getUserEntity.getBuffMgr.AddBuff(new Buff_MobMoveSpeed(getUserEntity, -10, 10));
                        break;
                    case 2:
                        getUserEntity.getBuffMgr.isBuffSizeing = true;
                        break;
                    case 3:
                        getUserEntity.getBuffMgr.ClearBuffList();
                        getUserEntity.getBuffMgr.AddBuff(new Buff_MoveSpeed(getUserEntity, 5, 10));
                        break;
                }
                break;
            case eMOB_CAT.OBJECT:
                XcSingleton<GameLogicMgr>.Instance.eat_object++;
                // The NPC is created from the eaten monster's own record index.
                GameBaseMgr.Instance.CreateNpc(monster.getRecord.index);
                break;
            // Every normal or trap monster that is not appearing is replaced by a new gold monster
            // at its position, with an effect played there.
            case eMOB_CAT.gold_change:
                {
                    if (null != XcSingleton<GameLogicMgr>.Instance.getPlayer)
                    {
                        // Collecting the monsters first keeps the spawns and deletions out of the
                        // foreach over getMonsterList.
                        List<MonsterEntity> delentity = new List<MonsterEntity>();
                        foreach (var item in XcSingleton<EntityMgr>.Instance.getMonsterList)
                        {
                            MonsterEntity monsterTemp = item.Value;
                            if (null == monsterTemp)
                                continue;

                            bool isAdd = monsterTemp.getMonsterRecord.mob_cat == eMOB_CAT.normal || monsterTemp.getMonsterRecord.mob_cat == eMOB_CAT.trap;
                            if (!isAdd)
                                continue;

                            if (monsterTemp.getFsmMgr.getCurState == eENTITY_FSM.APPEAR)
                                continue;

                            delentity.Add(monsterTemp);
                        }

                        for (int i = 0; i < delentity.Count; ++i)
                        {
                            MonsterData goldData = new MonsterData();
                            goldData.tableIndex = 3003;
                            goldData.size = 0.7f;
                            goldData.level = 1;

                            // The original is deleted even when AddMonsterEntity returns null, so
                            // a failed spawn still removes the monster.
                            MonsterEntity goldEntity = XcSingleton<EntityMgr>.Instance.AddMonsterEntity(goldData, delentity[i].getMover.getPos, Quaternion.identity);
                            if (null != goldEntity)
                            {
                                XcSingleton<EffectMgr>.Instance.PlayEffect(delentity[i].getMover.getPos, Quaternion.identity, "Prefab/fx/obj_dirth01", 0.7f, WrapMode.Once);
                                goldEntity.SetState(eENTITY_FSM.IDLE, null);
                                goldEntity.getModel.SetAlpha(1);
                            }

                            XcSingleton<EntityMgr>.Instance.DeleteEntity(delentity[i]);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// On ANIMATION_STOP_RESULT the state moves to END_HIT, unless the user is already in BE_HIT.
    /// It then plays the idle or run animation to match whether the mover is stopped.
    /// </summary>
    public override void SetMsg(MsgBase _msg)
    {
        if(_msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT)
        {
            if (getEntity.getFsmMgr.getCurState != eENTITY_FSM.BE_HIT)
                getEntity.SetState(eENTITY_FSM.END_HIT, null);

            if (getEntity.getMover.getMover.isStop)
                XcSingleton<ActionMgr>.Instance.IdleAction(getEntity);
            else
                XcSingleton<ActionMgr>.Instance.RunAction(getEntity, getEntity.moveAniSpeed);
        }
    }
}
