/*
 * Ready state that counts time from entry and hands over to the play state on its first update.
 */
using UnityEngine;

public class GameLogicReady : BaseFsm
{
	private float m_time = 0;
	public GameLogicReady()
	{

	}
	public override void Enter (MsgBase _msg)
	{
		base.Enter (_msg);
		m_time = 0;
	}
	public override void Update ()
	{
		base.Update ();
		m_time += Time.deltaTime;
		if (m_time < 0.0f) {
			return;
		}
		GameLogicMgr.Instance.getLogicMgr.SetState (eLOGIC_STATE.play);	
	}
	public override void End ()
	{
		base.End ();
	}
}
