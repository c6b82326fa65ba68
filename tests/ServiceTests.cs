using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 22 to 25 and 28: saves and hearts, cloud, store, ads and the other services, debug and system info.
/// </summary>
public class ServiceTests
{
	static GameDataManagement GameData { get { return XcSingleton<GameInfoMgr>.Instance.gameData; } }
	static UserManagement UserData { get { return XcSingleton<GameInfoMgr>.Instance.userData; } }

	/// <summary>The JSON inside a save file: a written string holding base64 of a written string.</summary>
	static string SavedJson(string _name)
	{
		using (BinaryReader file = new BinaryReader(File.OpenRead(Path.Combine(GameSession.SaveDir, _name + ".bytes"))))
		using (BinaryReader json = new BinaryReader(new MemoryStream(Convert.FromBase64String(file.ReadString()))))
		{
			return json.ReadString();
		}
	}

	static bool Printed(string _line)
	{
		return GameSession.Lines.Contains(_line);
	}

	// Job 22: both save files are base64 of JSON and the next start reads them back into the menu.
	[Fact]
	public void SaveDataIsReadBackOnNextStart()
	{
		GameSession.ToMainMenu();
		GameData.SetGold(250);
		GameData.SetCash(7);
		GameData.SetScore(40);
		GameData.SetBaseScore(90);
		GameData.SetPlayCount(3);
		GameData.play_total_count = 12;
		GameData.eat_peach = 2;
		GameData.AddBoss(2001);
		UserData.SetUser(2);
		UserData.SetSelectUserIdx(2);
		XcSingleton<GameInfoMgr>.Instance.SaveData();
		Assert.Contains("\"gold\":\"250\"", SavedJson("game_Data_1"));
		Assert.Contains("\"userlist\":[1,2]", SavedJson("userdata_100"));

		GameSession.ToMainMenu(true);
		GameSession.Do("show");
		Assert.Contains("UI/mainDlg/textGold = \"250\"", GameSession.Lines);
		Assert.Contains("UI/mainDlg/textBastScore = \"90\"", GameSession.Lines);
		Assert.Equal(new long[] { 7, 40, 3, 12, 2 }, new long[] { GameData.getCash, GameData.getScore, GameData.getPlayCount, GameData.play_total_count, GameData.eat_peach });
		Assert.Equal(2001, (int)GameData.bossList[0]);
		Assert.Equal(new[] { 1, 2 }, UserData.getHaveUserIdxList);
		Assert.Equal(2, UserData.getSelectUserIdx);
	}

	// Job 22: a save file that cannot be read starts fresh: no gold, the first character owned and selected, and its data can
	// be given out as JSON.
	[Fact]
	public void UnreadableSaveStartsFresh()
	{
		GameSession.ToMainMenu();
		GameData.SetGold(250);
		UserData.SetUser(2);
		UserData.SetSelectUserIdx(2);
		XcSingleton<GameInfoMgr>.Instance.SaveData();
		File.WriteAllText(Path.Combine(GameSession.SaveDir, "game_Data_1.bytes"), "not a save");
		File.WriteAllText(Path.Combine(GameSession.SaveDir, "userdata_100.bytes"), "not a save");

		GameSession.ToMainMenu(true);
		Assert.Equal(0, GameData.getGold);
		Assert.Equal(new[] { 1 }, UserData.getHaveUserIdxList);
		Assert.Equal(1, UserData.getSelectUserIdx);
		Assert.Contains("\"version\":\"1\"", UserData.GetJsonData());
	}

	// Job 22: hearts refill one each 300 s up to 5: a long absence fills them to 5, not past it; below 5 the next is 5 minutes off.
	[Fact]
	public void HeartsRefillUpToFive()
	{
		GameSession.ToMainMenu();
		Assert.Equal(GameDataManagement.maxHeart, GameData.GetHeart());
		Assert.Equal(string.Empty, GameData.GetHeartTimeString());

		GameData.SetHeart(3);
		Assert.Equal(3, GameData.GetHeart());
		Assert.Contains(GameData.GetHeartTimeString(), new[] { "05:00", "04:59" });
	}

	// Job 23: at the end of a run the cloud gets a better best score, then each newly earned achievement, one after another.
	[Fact]
	public void GameResultSubmitsBestScoreAndNewAchievements()
	{
		GameSession.ToMainMenu();
		Assert.Equal(5, CloudMgr.Instance.getAchievementList.Count);
		GameData.SetBaseScore(120);
		GameData.eat_peach = 2;
		GameData.play_total_count = 101;
		CloudMgr.Instance.GameResult();
		EngineHost.Run(0.5f);
		int score = GameSession.Lines.IndexOf("[cloud] score submitted: YOUR_LEADERBOARD_ID 120");
		int first = GameSession.Lines.IndexOf("[cloud] achievement unlocked: YOUR_ACHIEVEMENT_ID_1");
		int fifth = GameSession.Lines.IndexOf("[cloud] achievement unlocked: YOUR_ACHIEVEMENT_ID_5");
		Assert.True(0 <= score && score < first && first < fifth);
		Assert.Equal(3, GameSession.Lines.FindAll(l => l.StartsWith("[cloud] ") && !l.Contains("connected")).Count);

		// the same best score and the achievements already sent go out no more, also once loaded back from the server
		CloudMgr.Instance.LoadAchievements();
		EngineHost.Run(0.2f);
		Assert.Equal(AchievementCloud.eSTATE.off, CloudMgr.Instance.getAchievementList["YOUR_ACHIEVEMENT_ID_2"].state);
		GameSession.Lines.Clear();
		CloudMgr.Instance.GameResult();
		EngineHost.Run(0.5f);
		Assert.DoesNotContain(GameSession.Lines, l => l.StartsWith("[cloud] "));
	}

	// Job 23: the rank and achievement buttons show the boards; logged out (a stage started directly), the rank button logs in first
	// and loading the saved game does nothing (no loading image left over the screen).
	[Fact]
	public void RankAndAchievementButtonsShowBoardsOrLogIn()
	{
		GameSession.Start("Stage_1");
		EngineHost.Run(0.5f);
		CloudMgr.Instance.LoadData();
		Assert.Null(XcSingleton<UIMsgBoxMgr>.Instance.loadingImg);
		GameSession.Do("click btnRank_and", "wait 0.2");
		Assert.True(Printed("[cloud] connected as local player"));
		Assert.DoesNotContain(GameSession.Lines, l => l.StartsWith("[cloud] leaderboard shown"));

		GameSession.Do("click btnRank_and", "click btnAchievement_and", "wait 0.2");
		Assert.True(Printed("[cloud] leaderboard shown: YOUR_LEADERBOARD_ID best none"));
		Assert.True(Printed("[cloud] achievements shown: none unlocked"));
	}

	// Job 23: the saved game: saving runs (it only captures the screen); loading lists the saved games and opens the main scene.
	[Fact]
	public void CloudLoadDataOpensMainScene()
	{
		GameSession.ToMainMenu();
		CloudMgr.Instance.SaveData();
		CloudMgr.Instance.LoadData();
		EngineHost.Run(0.5f);
		Assert.True(Printed("[cloud] saved games listed: 0"));
		Assert.Equal("MainScene", EngineHost.CurrentScene);
		Assert.False(XcSingleton<UIMsgBoxMgr>.Instance.loadingImg.activeSelf);
	}

	// Job 24: the store sets up with none owned, a purchase is not paid; a restore lists what is owned, and owning no-ads hides the banner and button.
	[Fact]
	public void StoreRestoreListsOwnedNoAds()
	{
		GameSession.ToMainMenu();
		Assert.True(Printed("[billing] store set up: 6 products"));
		Assert.True(Printed("[billing] purchases retrieved: 0"));
		UIMainDlg main = MonoSingletonBase<GameBaseSystem>.Instance.mainDlg;
		GameSession.Do("click btnNoShowAd", "wait 0.2");
		Assert.True(Printed("[billing] purchase inapp_ads: not paid"));
		Assert.False(InappMgr.Instance.IsHaveInven(0));
		Assert.True(main.btnNoShowAd.gameObject.activeSelf);

		AndroidInAppPurchaseManager.Instance.Inventory.AddPurchase(new GooglePurchaseTemplate { SKU = "inapp_ads", DeveloperPayload = InappMgr.Instance.getChecking });
		GameSession.Lines.Clear();
		GameSession.Do("click btnInappReset", "wait 0.2");
		Assert.True(Printed("[billing] purchases retrieved: 1"));
		Assert.True(Printed("[message] YOUR PHRCHASES WERE SUCCESSFULLY RESTORED"));
		Assert.True(InappMgr.Instance.getInappList.Find(c => c.IsExist("inapp_ads")).IsHaveInven());
		Assert.True(Printed("[ad] banner hidden"));
		Assert.False(main.btnNoShowAd.gameObject.activeSelf);

		// the pause dialog in play shows no no-ads button either
		GameSession.Do("click btnStart", "wait 1", "click btnPause", "wait 0.1");
		UIPauseDlg pause = MonoSingletonBase<GameBaseSystem>.Instance.playDlg.pauseDlg;
		Assert.True(pause.isOpenDlg);
		Assert.False(pause.btnNoShowAd.gameObject.activeSelf);
	}

	// Job 24: a purchase whose payload does not match is refused with a message box; the matching one is taken.
	[Fact]
	public void PurchaseWithOtherPayloadIsRefused()
	{
		GameSession.ToMainMenu();
		InappComponent noAds = InappMgr.Instance.getInappList.Find(c => c.IsExist("inapp_ads"));
		AndroidInAppPurchaseManager.Instance.Inventory.AddPurchase(new GooglePurchaseTemplate { SKU = "inapp_ads", DeveloperPayload = "other" });
		InappMgr.Instance.OnProductPurchased("inapp_ads", "other");
		GameSession.Do("wait 0.1", "show");
		Assert.Contains(GameSession.Lines, l => l.EndsWith("/text = \"hacking?\""));
		Assert.False(noAds.IsHaveInven());

		InappMgr.Instance.OnProductPurchased("inapp_ads", InappMgr.Instance.getChecking);
		Assert.True(noAds.IsHaveInven());
		Assert.True(Printed("[ad] banner hidden"));
	}

	// Job 25: the banner shows at start, the Unity Ads video pays 30 gold and saves it (AdColony's: MenuTests'
	// ad button), analytics events go out.
	[Fact]
	public void BannerVideosAndAnalytics()
	{
		GameSession.ToMainMenu();
		Assert.True(Printed("[ad] banner shown"));
		Assert.True(Printed("[analytics] view Home Screen"));

		XcSingleton<UnityAdMgr>.Instance.Show();
		EngineHost.Run(0.2f);
		Assert.True(Printed("[ad] unity ads video played"));
		Assert.Contains("\"gold\":\"30\"", SavedJson("game_Data_1"));

		GameSession.Do("click btnStart", "wait 1");
		Assert.True(Printed("[analytics] event game_play / score : 0 / best score : 0"));
	}

	// Job 28: the debug dialog opens and closes; its frame-rate button shows the system info, whose figures change as frames run.
	[Fact]
	public void DebugDialogShowsChangingSystemInfo()
	{
		GameSession.ToMainMenu();
		DebugDlg debug = uGuiMgr.Instance.m_DebugDlg;
		Assert.False(debug.isOpenDlg);
		uGuiMgr.Instance.OpenDebugDlg();
		Assert.True(debug.isOpenDlg);
		uGuiMgr.Instance.CloseDebugDlg();
		Assert.False(debug.isOpenDlg);

		uGuiMgr.Instance.OpenDebugDlg();
		GameSession.Do("wait 0.1", "click m_FpsBtn", "wait 0.1");
		Assert.False(debug.isOpenDlg);
		SystemInfoDlg info = debug.m_SystemInfoDlg;
		Assert.True(info.isOpenDlg);
		Assert.Equal("FPS:30\nAVG:30\nMIN:30 MAX:30\n", info.m_FpsInfo.text);
		string memory = info.m_MemoryInfo.text;
		Assert.StartsWith("mono:", memory);
		GameSession.Do("wait 1");
		Assert.NotEqual(memory, info.m_MemoryInfo.text);
	}
}
