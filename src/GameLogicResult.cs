/*
 * On entry it pauses spawning and opens the result dialog if that is not already open; it adds no
 * per-frame work.
 */
using UnityEngine;

public class GameLogicResult : BaseFsm
{
	public GameLogicResult()
	{

	}
	public override void Enter (MsgBase _msg)
	{
		base.Enter (_msg);
		SpawnManager.Instance.SetPause (true);
		if (!UIPlayDlg.Instance.resultDlg.isOpenDlg) {
			UIPlayDlg.Instance.resultDlg.Open();
		}
	}
	public override void Update ()
	{
		base.Update ();
	}
	public override void End ()
	{
		base.End ();
	}
}
