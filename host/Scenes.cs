// The scenes and prefabs of the game, built in code as a scene author would place them. Widget fields are
// filled by the engine's deserializer; only links between the game's own components are made here.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public const string Intro = "Intro";
	public const string Login = "Login";

	public static void Register()
	{
		EngineHost.Scenes[Intro] = delegate { Add<UIIntroDlg>("UIIntroDlg", null); DebugUI(); };
		EngineHost.Scenes[Login] = delegate { Add<UILoginDlg>("UILoginDlg", null); };
		EngineHost.Scenes["MainScene"] = Stage;
		EngineHost.Scenes["BossScene"] = Boss;
		TableMgr tables = XcSingleton<TableMgr>.Instance;
		tables.Load();
		foreach (int index in tables.mapTable.getRecordList.Keys)
		{
			EngineHost.Scenes["Stage_" + index] = Stage;
		}

		// every entity's model carries the character controller its mover drives
		List<EntityRecord> models = new List<EntityRecord>(tables.userTable.getRecordList.Values);
		models.AddRange(tables.monsterTable.getRecordList.Values);
		models.AddRange(tables.objectTable.getRecordList.Values);
		foreach (EntityRecord record in models)
		{
			EngineHost.Prefabs[record.strPath] = delegate(GameObject go) { go.AddComponent<CharacterController>(); };
		}

		EngineHost.Prefabs["UI/MsgBox"] = delegate(GameObject go) { go.AddComponent<UIMsgBox>(); };
		EngineHost.Prefabs["UI/UITutorialDlg"] = delegate(GameObject go) { Tutorial(go.AddComponent<UITutorialDlg>()); };
		EngineHost.Prefabs["UI/MakeItem"] = delegate(GameObject go) { go.AddComponent<UIMakeItem>(); };
		EngineHost.Prefabs["UI/BookItem"] = delegate(GameObject go) { go.AddComponent<UIBookItem>(); };
	}

	/// <summary>
	/// A stage: the game system with its three dialogs under the UI root, the logic, spawn, terrain and camera managers.
	/// </summary>
	static void Stage()
	{
		Transform ui = UIRoot();
		GameBaseSystem system = Add<GameBaseSystem>("GameBaseSystem", null);
		system.mainDlg = MainMenu(Add<UIMainDlg>("mainDlg", ui));
		system.playDlg = Play(Add<UIPlayDlg>("playDlg", ui));
		UIUserShopDlg shop = system.userShopDlg = Add<UIUserShopDlg>("userShopDlg", ui);
		shop.selectorMgr = Add<SelectorManager>("selectorMgr", shop.transform);
		shop.selectorMgr.screenTouch = Add<UIScreenTouch>("screenTouch", shop.transform);
		shop.btnBuy = Add<Button>("btnBuy", shop.transform);
		shop.textBuy = Add<Text>("textBuy", shop.btnBuy.transform);

		Add<GameLogic>("GameLogic", null);
		Add<SpawnManager>("SpawnManager", null);
		TerrainMgr terrain = Add<TerrainMgr>("TerrainMgr", null);
		terrain.rect = Add<BoxCollider>("rect", terrain.transform);
		terrain.rect.size = new Vector3(40f, 10f, 40f);
		Add<CameraMgr>("CameraMgr", null);
		MainCamera();
	}

	static UIMainDlg MainMenu(UIMainDlg _main)
	{
		_main.tutorialDlg = Tutorial(Add<UITutorialDlg>("tutorialDlg", _main.transform));
		_main.quitDlg = Add<UIQuitDlg>("quitDlg", _main.transform);
		_main.couponDlg = Add<UICouponDlg>("couponDlg", _main.transform);
		_main.bossTutorialDlg = Add<UIBossTutorialDlg>("bossTutorialDlg", _main.transform);
		// the reward buttons carry their amounts
		_main.btnReview = Add<Button>("btnReview", _main.transform);
		_main.textReview = Add<Text>("textReview", _main.btnReview.transform);
		_main.btnUnityAd = Add<Button>("btnUnityAd", _main.transform);
		_main.textUnityAd = Add<Text>("textUnityAd", _main.btnUnityAd.transform);
		_main.btnGiveGold_playcount = Add<Button>("btnGiveGold_playcount", _main.transform);
		_main.textGiveGold_playcount = Add<Text>("textGiveGold_playcount", _main.btnGiveGold_playcount.transform);
		return _main;
	}

	static UIPlayDlg Play(UIPlayDlg _play)
	{
		_play.joystickDlg = Add<UIJoystick>("joystickDlg", _play.transform);
		_play.pauseDlg = Add<UIPauseDlg>("pauseDlg", _play.transform);
		_play.resultDlg = Add<UIResultDlg>("resultDlg", _play.transform);
		_play.screenShotDlg = ScreenShot(Add<UIScreenShotDlg>("screenShotDlg", _play.transform));
		UIResultDlg result = _play.resultDlg;
		result.btnNext = Add<Button>("btnNext", result.transform);
		result.txtReplayGold = Add<Text>("txtReplayGold", result.btnNext.transform);
		result.btnUnityAds = Add<Button>("btnUnityAds", result.transform);
		result.textUnityAdsGod = Add<Text>("textUnityAdsGod", result.btnUnityAds.transform);
		Add<UIBuffShow>("buffShow", _play.transform);
		Add<UIPlayShowMoney>("showMoney", _play.transform);
		Add<UIMiniMapDlg>("miniMapDlg", _play.transform);
		return _play;
	}

	/// <summary>
	/// Three pages, each with its arrows.
	/// </summary>
	static UITutorialDlg Tutorial(UITutorialDlg _dlg)
	{
		_dlg.imageList = new GameObject[3];
		_dlg.slotList = new UITutorialSlot[3];
		for (int i = 0; i < 3; ++i)
		{
			_dlg.slotList[i] = Add<UITutorialSlot>("page" + (i + 1), _dlg.transform);
			_dlg.imageList[i] = _dlg.slotList[i].gameObject;
		}
		return _dlg;
	}

	/// <summary>
	/// The picture and its buttons sit in the child the dialog shows.
	/// </summary>
	static UIScreenShotDlg ScreenShot(UIScreenShotDlg _dlg)
	{
		_dlg.chiled = new GameObject("chiled");
		_dlg.chiled.transform.SetParent(_dlg.transform, false);
		_dlg.btnFacebook = Add<Button>("btnFacebook", _dlg.chiled.transform);
		_dlg.btnClose = Add<Button>("btnClose", _dlg.chiled.transform);
		return _dlg;
	}

	/// <summary>
	/// The boss gallery: the dialog with its screenshot dialog and five spawn points in a row in front of the camera.
	/// </summary>
	static void Boss()
	{
		UIBossDlg boss = Add<UIBossDlg>("bossDlg", UIRoot());
		boss.screenShotDlg = ScreenShot(Add<UIScreenShotDlg>("screenShotDlg", boss.transform));
		boss.spawn_pos = new GameObject[5];
		for (int i = 0; i < 5; ++i)
		{
			boss.spawn_pos[i] = new GameObject("spawn_pos" + (i + 1));
			boss.spawn_pos[i].transform.position = new Vector3(-20f + 10f * i, 0f, 10f);
		}
		MainCamera();
	}

	/// <summary>
	/// The debug root kept across scenes: its debug dialog and, beside it, the system info dialog, left hidden.
	/// </summary>
	static void DebugUI()
	{
		uGuiMgr gui = Add<uGuiMgr>("uGuiMgr", null);
		DebugDlg debug = gui.m_DebugDlg = Add<DebugDlg>("debugDlg", gui.transform);
		debug.m_SystemInfoDlg = Add<SystemInfoDlg>("systemInfoDlg", gui.transform);
		debug.m_ShowSystemInfo = false;
		debug.m_SystemInfoDlg.gameObject.SetActive(false);
	}

	static Transform UIRoot()
	{
		GameObject ui = new GameObject("UI");
		ui.tag = "AttachUI";
		return ui.transform;
	}

	static void MainCamera()
	{
		Camera camera = Add<Camera>("Main Camera", null);
		camera.gameObject.tag = "MainCamera";
	}

	static T Add<T>(string _name, Transform _parent) where T : Component
	{
		GameObject go = new GameObject(_name);
		go.transform.SetParent(_parent, false);
		return go.AddComponent<T>();
	}
}
