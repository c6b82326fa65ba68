/*
 * Plays a monster's spawn: on Enter the model is moved down by the height of its eat dummy and
 * plays its appear effects. Each Update then raises it at a speed equal to the model size until it
 * reaches its original height, and then switches the entity to IDLE. End snaps it back to that
 * height, so leaving the state early still leaves the monster in place.
 */
using UnityEngine;

public class MobState_Appear : MonsterFsm
{
    private float m_targetHeight;

    // コンストラクタ
    public MobState_Appear(MonsterEntity _entity) : base(_entity) { }
    
    // ステート開始時に呼ばれる
    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);

        XcSingleton<ActionMgr>.Instance.AppearAction(getEntity);

        //終了地点
        Vector3 pos = getEntity.getMover.getPos;
        // The current height is the goal; Update and End both return the model to it.
        m_targetHeight = getEntity.getMover.getPos.y;

        //開始地点
        pos.y += (getEntity.getMover.getPos - getEntity.getModel.GetDummy(eDUMMY.eat).position).y + 0.1f;

        // Start point: pos.y is raised by (pivot y minus eat dummy y) plus 0.1. Example: pivot at
        // 0 and dummy at 1.5 give a start at y -1.4. If the dummy is below the pivot, the start is
        // above the goal, and the first Update clamps it and goes to IDLE.
        getEntity.getMover.SetPos(pos);
        getEntity.getModel.SetAlpha(1.0f);
        getEntity.getModel.SetShowShadow(true);

        //出現エフェクト再生
        // The effect plays once, at the start position.
        XcSingleton<EffectMgr>.Instance.PlayEffect(getEntity.getMover.getPos, Quaternion.identity, "Prefab/fx/dirthFX", getEntity.getModel.getSize, WrapMode.Once);

        //追加エフェクト

        if (getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.portal)
        {
            // Portals and boss portals get a looping effect attached to the Bip001 dummy, scaled
            // by the model size.
            XcSingleton<EffectMgr>.Instance.PlayAttachEffect(getEntity , "Prefab/fx/blackhole_effect", getEntity.getModel.getSize, WrapMode.Loop , eDUMMY.Bip001);
        }
        else if (getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.boss_portal)
        {
            XcSingleton<EffectMgr>.Instance.PlayAttachEffect(getEntity, "Prefab/fx/bosshole_effect", getEntity.getModel.getSize, WrapMode.Loop, eDUMMY.Bip001);
        }
        else if (getMonsterEntity.getMonsterRecord.mob_cat == eMOB_CAT.trap)
        {
            //トラップ
            switch (getMonsterEntity.getMonsterRecord.itm_att)
            {
                // Among traps, only electricball and poisonmoss get a looping effect; volcrock and
                // heart get none.
                case (int)Axlib.Applications.Data.MOB_TRAP._trap.volcrock:
                    //火山石
                    break;
                case (int)Axlib.Applications.Data.MOB_TRAP._trap.electricball:
                    //電気ボール
                    XcSingleton<EffectMgr>.Instance.PlayAttachEffect(getEntity, "Prefab/fx/bulbflash_effect", getEntity.getModel.getSize, WrapMode.Loop, eDUMMY.Bip001);
                    break;
                case (int)Axlib.Applications.Data.MOB_TRAP._trap.heart:
                    //ハートブレイク
                    break;
                case (int)Axlib.Applications.Data.MOB_TRAP._trap.poisonmoss:
                    //毒
                    XcSingleton<EffectMgr>.Instance.PlayAttachEffect(getEntity, "Prefab/fx/trapsmog01_effect", getEntity.getModel.getSize, WrapMode.Loop, eDUMMY.Bip001);
                    break;
            }
        }
    }

    // ステート更新時に呼ばれる
    public override void Update()
    {
        base.Update();

        if (null == getEntity) return;

        Vector3 pos = getEntity.getMover.getPos;

        // Rises at the model size in units per second. Example: size 2 at 0.02 s per frame is 0.04
        // per frame, so a 1.4-unit climb takes about 35 frames.
        pos.y += Time.deltaTime * getEntity.getModel.getSize;

        // Clamped so the last step never goes past the goal.
        if (pos.y > m_targetHeight) pos.y = m_targetHeight;

        getEntity.getMover.SetPos(pos);

        if (pos.y >= m_targetHeight)
        {
            getEntity.SetState(eENTITY_FSM.IDLE);
        }
    }

    // ステート終了時に呼ばれる
    public override void End()
    {
        base.End();

        getEntity.getModel.SetAlpha(1.0f);

        Vector3 pos = getEntity.getMover.getPos;
        // Forces the goal height even if the rise was cut short by a state change.
        pos.y = m_targetHeight;
        getEntity.getMover.SetPos(pos);
    }

    // ステートにデータを渡す
    public override void SetMsg(MsgBase _msg)
    {
        // A null message reaches neither the base state nor the AI logic.
        if (null == _msg) return;
        base.SetMsg(_msg);
    }
}
