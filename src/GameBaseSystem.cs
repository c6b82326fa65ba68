/*
 * Scene-level singleton that switches between the main, play and user-shop dialogs. Awake loads
 * the tables and the saved game data first. Start then dispatches on the state GameSystemMgr
 * already holds, and GameSystemMgr.SetState calls back into Start_Main and Start_Select when the
 * state changes. Each screen entry resets key inversion and clears entities, effects and sounds.
 * It then opens one of the three dialogs and closes the other two.
 */
using UnityEngine;

public class GameBaseSystem : MonoSingletonBase<GameBaseSystem> {
	public UIMainDlg mainDlg;
	public UIPlayDlg playDlg;
	public UIUserShopDlg userShopDlg;

	public GameBaseSystem()
	{
	}

	public void Start_Intro()
	{
		// The ad banner opens unless the in-app manager reports item 0 as held; Start_Main repeats
		// this check.
		if (!InappMgr.Instance.IsHaveInven (0)) {
			AdMobMgr.Instance.Open ();
		} else {
			AdMobMgr.Instance.Close ();
		}
		GameSystemMgr.Instance.SetState (GameSystemMgr.eSTATE.main);
	}
	public void Start_Main()
	{
		if (!InappMgr.Instance.IsHaveInven (0)) {
			AdMobMgr.Instance.Open ();
		} else {
			AdMobMgr.Instance.Close ();
		}
		GameLogicMgr.Instance.SetKeyInverse (false);
		EntityMgr.Instance.Clear ();
		EffectMgr.Instance.Clear ();
		SoundMgr.Instance.Clear ();
		mainDlg.Open ();
		playDlg.Close ();
		userShopDlg.Close ();
	}
	public void Start_Play()
	{
		GameLogicMgr.Instance.SetKeyInverse (false);
		EntityMgr.Instance.Clear ();
		EffectMgr.Instance.Clear ();
		SoundMgr.Instance.Clear ();
		mainDlg.Close ();
		playDlg.Open ();
		userShopDlg.Close ();
	}
	public void Start_Select()
	{
		GameLogicMgr.Instance.SetKeyInverse (false);
		EntityMgr.Instance.Clear ();
		EffectMgr.Instance.Clear ();
		SoundMgr.Instance.Clear ();
		mainDlg.Close ();
		playDlg.Close ();
		userShopDlg.Open ();
	}
	public override void Awake()
	{
		base.Awake ();
		XcSingleton<TableMgr>.Instance.Load ();
		GameInfoMgr.Instance.LoadData ();
	}
	void Start()
	{
		switch (GameSystemMgr.Instance.getState) {
		// The select state has no case here, so starting in it opens no dialog.
		case GameSystemMgr.eSTATE.intro:		Start_Intro ();		break;
		case GameSystemMgr.eSTATE.main:		Start_Main ();		break;
		case GameSystemMgr.eSTATE.play:		Start_Play ();		break;
		}
	}
	void Update()
	{
	}
}
