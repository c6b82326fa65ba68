/*
 * The player entity. Create loads its record and data, sizes the model from the level record,
 * builds its skills and registers ten states. It keeps a chain of ObjectEntity followers, each
 * one's parentEntity pointing at the entity ahead, starting from the user. During play,
 * UpdateLogic counts down a size timer that SetSize and SetSizeRemain refill. Near the end the
 * timer raises a level alarm and plays an effect once. At zero it lowers the level by one. Size
 * changes ease through a TargetValue that is applied to the model on every update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UserEntity : EntityBase
{
    protected UserRecord m_userRecord;
    public UserRecord getUserRecord { get { return m_userRecord; } }
    protected UserData m_userData;
    public UserData getUserData { get { return m_userData; } }

    public UIPanelObject panel;

    /// <summary>
    /// Eased model size. UpdateLogic steps it each update and copies its value to the model.
    /// </summary>
    private TargetValue m_targetsizelevel = new TargetValue();

    public PanelDamageDataMgr damagePanelMgr;


    protected List<ObjectEntity> m_objList = new List<ObjectEntity>();

    /// <summary>
    /// Seconds left before the level drops. It counts down only during play with no blocking buff.
    /// </summary>
    private float m_remainTime;

    private bool m_isEffect;

    private float m_maxRemainTime = float.MinValue;

    public UserEntity()
    {
    }

    public void ShowPannel(int _text)
    {
    }

    public ObjectEntity GetCurObject()
    {
        // Returns the first non-null object, in chain order, that is in IDLE or RUN, or null if
        // there is none.
        for (int i = 0; i < m_objList.Count; ++i)
        {
            if (null == m_objList[i])
            {
                continue;
            }

            if (m_objList[i].getFsmMgr.getCurState == eENTITY_FSM.IDLE
                || m_objList[i].getFsmMgr.getCurState == eENTITY_FSM.RUN)
            {
                return m_objList[i];
            }
        }

        return null;
    }

    public void ResetObject()
    {

        // The index advances only when nothing was removed, so the next entry is still checked
        // after a removal.
        for (int i = 0; i < m_objList.Count; )
        {
            if (null == m_objList[i])
            {
                m_objList.RemoveAt(i);
            }
            else { ++i; }
        }
         EntityBase parent = this;
        // Relinks the chain. [A, null, B] becomes [A, B], with A's parent the user and B's parent
        // A.
        for (int i = 0; i < m_objList.Count; ++i)
         {
              m_objList[i].parentEntity = parent;
              parent = m_objList[i];
         }

    }

    public void AddObject(ObjectEntity _entity)
    {
        for (int i = 0; i < m_objList.Count; )
        {
            // Any earlier copy of _entity is removed, so re-adding an object moves it to the tail
            // instead of duplicating it.
            if (null == m_objList[i]
                || m_objList[i] == _entity )
            {
                m_objList.RemoveAt(i);
            }
            else { ++i; }
        }
        m_objList.Add(_entity);
        EntityBase parent = this;
        for (int i = 0; i < m_objList.Count; ++i)
        {
            m_objList[i].parentEntity = parent;
            parent = m_objList[i];
        }
    }

    public Vector3 getEndPos
    {
        get
        {
            // A point one unit behind the user per object, at the user's height. Three objects
            // give three units back.
            Vector3 pos = getMover.getPos + getMover.getRot * Vector3.back * m_objList.Count;
            pos.y = getMover.getPos.y;
            return pos;
        }
    }

    public List<ObjectEntity> getObjList { get { return m_objList; } }
    public virtual bool Create(UserRecord _record, UserData _userData, Vector3 _pos, Quaternion _rot)
    {

        // Returns false before storing anything if the record or data is missing.
        if (_record == null) { return false; }
        if (null == _userData) { return false; }
        m_entityRecord = m_userRecord = _record;
        m_userData = _userData;
        if (!Init(m_userData.expData.getLevelRecord.level, _pos, _rot)) { return false; }


        float size = m_userData.expData.getLevelRecord.size;

        getModel.SetOrgSize(size);
        // Value and target start equal, so the size does not ease at spawn.
        m_targetsizelevel.SetValue(size);
        m_targetsizelevel.SetTarget(size);

        foreach (var skill in getUserRecord.skillList)
        {
            getEntityAttack.getSkillList.Add(new Skill(skill.skillIdx, skill.skillLevel));
        }
        // The record's skill list must reach index eENTITY_SKILL.DEFAULT, since that skill becomes
        // current.
        getEntityAttack.SetCurSkill(getEntityAttack.getSkillList[(int)eENTITY_SKILL.DEFAULT]);

        getModel.SetAlpha(1.0f);

        getFsmMgr.AddFsm(eENTITY_FSM.IDLE, new UserState_Idle(this));
        getFsmMgr.AddFsm(eENTITY_FSM.READY_HIT, new UserState_HitReady(this));
        getFsmMgr.AddFsm(eENTITY_FSM.HIT, new UserState_Hit(this));
        getFsmMgr.AddFsm(eENTITY_FSM.END_HIT, new UserState_HitEnd(this));
        getFsmMgr.AddFsm(eENTITY_FSM.BE_HIT, new UserState_BeHit(this));
        getFsmMgr.AddFsm(eENTITY_FSM.DEATH, new UserState_Death(this));
        getFsmMgr.AddFsm(eENTITY_FSM.FAILED, new UserState_Failed(this));
        getFsmMgr.AddFsm(eENTITY_FSM.LEVEL_UP, new UserState_LevelUp(this));
        getFsmMgr.AddFsm(eENTITY_FSM.RUN, new UserState_Run(this));
        getFsmMgr.AddFsm(eENTITY_FSM.STUN, new UserState_Stun(this));

        getFsmMgr.SetState(eENTITY_FSM.IDLE);

        return true;
    }

    public override void UpdateLogic()
    {
        base.UpdateLogic();

        // Size easing and the damage panel update in every logic state. Everything below runs only
        // during play.
        m_targetsizelevel.Update();
        getModel.SetOrgSize(m_targetsizelevel.getValue );

       if( null != damagePanelMgr ) { damagePanelMgr.Update(); }

        if(XcSingleton<GameLogicMgr>.Instance.getLogicMgr.getCurState != eLOGIC_STATE.play ) { return; }

        if( m_remainTime > 0 )
        {
            // Any of these buffs pauses the countdown.
            if (getBuffMgr.isMoveStop
                || getBuffMgr.isMoveSpeed
                || getBuffMgr.isBuffSizeing)
            {
                return;
            }

            if( 0 < getMaxRemainTime )
            {
                // The fraction of the timer used up. With a maximum of 30 and 12 left, this is
                // 0.6.
                XcSingleton<GameLogicMgr>.Instance.level_amount = 1.0f - m_remainTime / getMaxRemainTime;
            }

            m_remainTime -= Time.deltaTime;

            if (m_remainTime <= GameDefine.buff_alarm)
            {
                XcSingleton<GameLogicMgr>.Instance.isLevel_alarm = true;
                // The effect plays once per countdown. The flag is reset when the timer runs out.
                if (false == m_isEffect)
                {
                    XcSingleton<EffectMgr>.Instance.PlayAttachEffect(
                         this, "Prefab/fx/down_chr", getModel.getSize, WrapMode.Once, eDUMMY.Bip001);
                    m_isEffect = true;
                }
            }
            if (m_remainTime <= 0.0f)
            {
                // The timer now reads zero or less, so this runs once. The size target becomes the
                // new level value, and the alarm is cleared.
                getUserData.expData.SetLevel(getUserData.expData.getlevel - 1);
                m_targetsizelevel.SetTarget(getUserData.expData.getlevel);
                XcSingleton<GameLogicMgr>.Instance.isLevel_alarm = false;
                m_isEffect = false;
            }
        }
    }
    public float getMaxRemainTime
    {
        get
        {
            // float.MinValue means not loaded yet. Global entry 100 is read once and reused.
            if (m_maxRemainTime == float.MinValue)
            {
                m_maxRemainTime = XcSingleton<TableMgr>.Instance.globalEtcTable.GetData_float(100);
            }
            return m_maxRemainTime;
        }
    }
    public void SetSize(float _size)
    {
        m_targetsizelevel.SetTarget(_size);
        // Each new size target also restarts the full countdown.
        m_remainTime = getMaxRemainTime;
    }
    public void SetSizeRemain()
    {
        m_remainTime = getMaxRemainTime;
    }
}
