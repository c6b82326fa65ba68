/*
 * Monster state for taking a hit. Its constructor adds an AiBeHit logic, which the base state
 * drives after each lifecycle step. Each override here only passes the call on to the base state.
 */
using UnityEngine;

public class MobState_BeHit : MonsterFsm
{
    // コンストラクタ
	public MobState_BeHit(MonsterEntity _entity) : base(_entity)
    {
        //ヒットロジック
        AddAiLogic(new AiBeHit(_entity));
     }
	
	///
    /// ステート開始時に呼ばれる
    /// 
	public override void Enter(MsgBase _msg)
	{
		base.Enter (_msg);
	}
	
	///
    /// ステート更新時に呼ばれる
    /// 
	public override void Update()
	{
        base.Update();
	}
	
	///
    /// ステート終了時に呼ばれる
    /// 
	public override void End()
	{
        base.End();
	}
	
	///
    /// ステートにデータを渡す
    /// 
	public override void SetMsg (MsgBase _msg)
	{
        base.SetMsg(_msg);
	}
}
