/*
 * Manages the state machine of one entity, with states keyed by eENTITY_FSM, and reports whether
 * that entity is in its attack sequence.
 */
using System;
using UnityEngine;

[Serializable]
public class EntityFsmMgr : FsmMgr<eENTITY_FSM>
{
    EntityBase m_entity;  //オーナー キャラークタ
    
    //コンストラクタ
    public EntityFsmMgr(EntityBase _entity) 
    {
        m_entity = _entity;
    }

    //攻撃中
    public bool isHitting
    {
        get
        {
            // True in any of the three hit phases: READY_HIT, HIT or END_HIT.
            return (getCurState == eENTITY_FSM.READY_HIT || getCurState == eENTITY_FSM.HIT ||
                    eENTITY_FSM.END_HIT == getCurState);
        }
    }

    ///ステートにデータを渡す
    public override void SetMsg(MsgBase _msg)
    {
        base.SetMsg(_msg);
    }

}
