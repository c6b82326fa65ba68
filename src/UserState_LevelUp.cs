/*
 * Level-up state for the user. Enter starts an AiModelScale from the original size toward a
 * target, sets the camera size from the level record, and plays the level-up action with a looping
 * glow effect; End removes that effect. Which targets are set depends on whether the wave index
 * equals the level record's mapname and whether a boss has appeared.
 */
using UnityEngine;

public class UserState_LevelUp : UserFsm
{
    private AiModelScale m_modelScale;
    private EffectData m_effectdata;

    public UserState_LevelUp(UserEntity _entity)
        : base(_entity)
    {
        m_modelScale = new AiModelScale(_entity);
        AddAiLogic(m_modelScale);
    }

    public override void Enter(MsgBase _msg)
    {
        // The target depends on the case. With an original size of 1, a different wave and no boss
        // gives a target of 3 (orgSize + 2). A matching wave gives the level record's size. A
        // different wave with a boss sets no target or camera size.
        m_modelScale.SetCurrentScale(getEntity.getModel.getOrgSize);
        if (XcSingleton<GameLogicMgr>.Instance.getWaveIdx != XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getLevelRecord.mapname)
        {
            if (!XcSingleton<GameLogicMgr>.Instance.isBossAppeared)
            {
                m_modelScale.SetTargetScale(getUserEntity.getModel.getOrgSize + 2f);
                MonoSingletonBase<CameraMgr>.Instance.SetTargetCameraSize(getUserEntity.getUserData.expData.getLevelRecord.cameraSize);
            }
        }
        else
        {
            m_modelScale.SetTargetScale(getUserEntity.getUserData.expData.getLevelRecord.size);
            MonoSingletonBase<CameraMgr>.Instance.SetTargetCameraSize(getUserEntity.getUserData.expData.getLevelRecord.cameraSize);
        }

        base.Enter(_msg);
        XcSingleton<ActionMgr>.Instance.LevelupAction(getEntity);
        m_effectdata = XcSingleton<EffectMgr>.Instance.PlayAttachEffect(getEntity, "Prefab/fx/glowflash01", getEntity.getModel.getSize, WrapMode.Loop, eDUMMY.Bip001);

    }

    public override void Update()
    {
        base.Update();

        if (null == XcSingleton<GameLogicMgr>.Instance.getPlayer)
            return;
    }

    public override void End()
    {
        base.End();
        // This repeats the first Enter case. The grown size is replaced by the record size through
        // SetOrgSize, buffs are cleared, the user goes to IDLE, and the logic manager switches to
        // the wave state.
        if(!XcSingleton<GameLogicMgr>.Instance.isBossAppeared && XcSingleton<GameLogicMgr>.Instance.getWaveIdx != XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getLevelRecord.mapname)
        {
            getEntity.getBuffMgr.ClearBuffList();
            getEntity.getModel.SetOrgSize(getUserEntity.getUserData.expData.getLevelRecord.size);
            getEntity.SetState(eENTITY_FSM.IDLE, null);
            XcSingleton<GameLogicMgr>.Instance.getLogicMgr.SetState(eLOGIC_STATE.wave);
        }

        // The glow was started with WrapMode.Loop, so it is deleted by its index when the state
        // ends.
        if(null != m_effectdata)
        {
            XcSingleton<EffectMgr>.Instance.DeleteEffect(m_effectdata.getIdx);
        }
    }

    public override void SetMsg(MsgBase _msg)
    {
        
    }
}
