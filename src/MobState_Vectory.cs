/*
 * Plays the monster's victory action on entry. Update, End and message handling only defer to the
 * base state, and HitAction does nothing.
 */
using UnityEngine;

//=============================
// 몬스터 : 승리 모션
//=============================
public class MobState_Vectory : MonsterFsm {
	//==============================================
	public MobState_Vectory(MonsterEntity _entity) : base(_entity) {
		
	}
	
	public override void Enter (MsgBase _msg)
	{
        base.Enter(_msg);

        XcSingleton<ActionMgr>.Instance.VictoryAction(getEntity);
	}
	
	public override void Update ()
	{
		base.Update ();
    }
	
	public override void End ()
	{
		base.End ();
	}

	// hit action
	public void HitAction() {
	}
	
	public override void SetMsg (MsgBase _msg)
	{
		base.SetMsg(_msg);
	}
}
