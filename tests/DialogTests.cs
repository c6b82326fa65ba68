using UnityEngine;
using Xunit;

public class DialogTests
{
	static UIPlayDlg Play { get { return MonoSingletonBase<UIPlayDlg>.Instance; } }
	static GameDataManagement Data { get { return XcSingleton<GameInfoMgr>.Instance.gameData; } }
	static GameSystemMgr.eSTATE State { get { return XcSingleton<GameSystemMgr>.Instance.getState; } }

	// The player is eaten as a bigger creature's hit does it: its entity deleted; play then turns to the result.
	static void Die()
	{
		XcSingleton<EntityMgr>.Instance.DeleteEntity(XcSingleton<GameLogicMgr>.Instance.getPlayer);
		GameSession.Do("wait 0.3");
	}

	static void Swipe(int _dx)
	{
		GameSession.Do("touch 600 300", "wait 0.1", "drag " + (600 + _dx) + " 300", "wait 0.1", "release", "wait 0.5");
	}

	// Job 17: the pause button, Escape and the app going to the background pause play (coming back does not), replay
	// and Escape resume it, the no-ads button asks the store (not paid), menu goes back to the main menu.
	[Fact]
	public void PauseDialogStopsAndResumesPlay()
	{
		GameSession.StartPlay();
		GameSession.Do("click btnPause", "wait 0.1");
		Assert.True(Play.pauseDlg.isOpenDlg);
		Assert.True(XcSingleton<GameLogicMgr>.Instance.isPause);
		Assert.True(MonoSingletonBase<SpawnManager>.Instance.isPause);
		GameSession.Do("click btnNoShowAd", "wait 0.1", "click btnReplay", "wait 0.1");
		Assert.Contains("[billing] purchase inapp_ads: not paid", GameSession.Lines);
		Assert.False(Play.pauseDlg.isOpenDlg);
		Assert.False(XcSingleton<GameLogicMgr>.Instance.isPause);

		GameSession.Do("key escape", "wait 0.1");
		Assert.True(Play.pauseDlg.isOpenDlg);
		GameSession.Do("key escape", "wait 0.1");
		Assert.False(Play.pauseDlg.isOpenDlg);
		GameSession.Do("foreground", "wait 0.1");
		Assert.False(Play.pauseDlg.isOpenDlg);
		Assert.False(XcSingleton<GameLogicMgr>.Instance.isPause);
		GameSession.Do("background", "wait 0.1");
		Assert.True(Play.pauseDlg.isOpenDlg);
		Assert.True(XcSingleton<GameLogicMgr>.Instance.isPause);
		GameSession.Do("foreground", "wait 0.1");
		Assert.True(Play.pauseDlg.isOpenDlg);
		GameSession.Do("click btnReplay", "wait 0.1");
		Assert.False(XcSingleton<GameLogicMgr>.Instance.isPause);
		GameSession.Do("key escape", "wait 0.1", "click btnMenu", "wait 0.1");
		Assert.Equal(GameSystemMgr.eSTATE.main, State);
		Assert.True(MonoSingletonBase<GameBaseSystem>.Instance.mainDlg.isOpenDlg);
		Assert.False(Play.gameObject.activeSelf);
	}

	// Job 18: on death the run's gold is added and saved and the restart count rises; Next pays 10 gold
	// times that count and plays again; Menu goes to the shop or the main menu.
	[Fact]
	public void ResultAddsRunGoldAndNextPaysForEachRestart()
	{
		GameSession.StartPlay();
		Data.SetGold(130);
		long gold = Data.getGold + XcSingleton<GameLogicMgr>.Instance.getGold;
		Die();
		Assert.True(Play.resultDlg.isOpenDlg);
		Assert.Equal(gold, Data.getGold);
		Assert.Equal("10", Play.resultDlg.txtReplayGold.text);

		GameSession.Do("click btnNext", "wait 1.5");
		Assert.Equal(gold - 10, Data.getGold);
		Assert.False(Play.resultDlg.isOpenDlg);
		Assert.True(EntityBase.IsLife(XcSingleton<GameLogicMgr>.Instance.getPlayer));
		gold = Data.getGold + XcSingleton<GameLogicMgr>.Instance.getGold;
		Die();
		Assert.Equal("20", Play.resultDlg.txtReplayGold.text);
		Assert.Equal(2, XcSingleton<GameInfoMgr>.Instance.getReStartCount);

		GameSession.Do("click btnMenu", "wait 0.1");
		Assert.Contains(State, new[] { GameSystemMgr.eSTATE.select, GameSystemMgr.eSTATE.main });
		Assert.Equal(GameSystemMgr.eSTATE.select == State, MonoSingletonBase<GameBaseSystem>.Instance.userShopDlg.gameObject.activeSelf);

		GameSession.ToMainMenu(true);
		Assert.Equal(gold, Data.getGold);
	}

	// Job 18's rules: Next without enough gold does nothing, nor does the app going to the background; Menu counts
	// the play, keeps the best score and sends it to the cloud, and with little gold goes to the main menu.
	[Fact]
	public void NextWithoutGoldDoesNothingAndMenuKeepsBestScore()
	{
		GameSession.StartPlay();
		Data.SetScore(Data.getScore + 40);
		long score = Data.getScore;
		Die();
		GameSession.Do("background", "click btnNext", "wait 0.5");
		Assert.True(Play.resultDlg.isOpenDlg);
		Assert.False(Play.pauseDlg.isOpenDlg);
		Assert.Equal(GameSystemMgr.eSTATE.play, State);

		GameSession.Do("click btnMenu", "wait 0.5");
		Assert.Equal(GameSystemMgr.eSTATE.main, State);
		Assert.Equal(score, Data.getBaseScore);
		Assert.Equal(1, (int)Data.play_total_count);
		Assert.Equal(1, Data.getPlayCount);
		Assert.Contains("[cloud] score submitted: YOUR_LEADERBOARD_ID " + score, GameSession.Lines);
	}

	// Job 18's rule: after more than 5 restarts the result has no buttons and ends by itself after 2 s.
	[Fact]
	public void SixthRestartEndsTheResultByItself()
	{
		GameSession.StartPlay();
		Data.SetGold(210);
		for (int i = 0; i < 5; ++i)
		{
			Die();
			GameSession.Do("click btnNext", "wait 1");
		}
		Die();
		Assert.False(Play.resultDlg.btnNext.gameObject.activeSelf);
		Assert.False(Play.resultDlg.btnMenu.gameObject.activeSelf);
		GameSession.Do("wait 1.5");
		Assert.True(Play.resultDlg.isOpenDlg);
		GameSession.Do("wait 0.5");
		Assert.False(Play.resultDlg.isOpenDlg);
		Assert.Equal(GameSystemMgr.eSTATE.main, State);
		Assert.Equal(1, (int)Data.play_total_count);
	}

	// Job 19: a swipe brings up the gold character, Buy pays its price and saves both files, Start saves the
	// selection and plays its stage.
	[Fact]
	public void ShopBuysTheSwipedCharacterAndStartsIt()
	{
		GameSession.ToMainMenu();
		Data.SetGold(500);
		GameSession.Do("click btnUsershop", "wait 1");
		UIUserShopDlg shop = MonoSingletonBase<GameBaseSystem>.Instance.userShopDlg;
		Swipe(-200);
		Assert.Equal("300", shop.textBuy.text);
		GameSession.Do("click btnBuy", "wait 0.1", "click btnStart", "wait 1");
		Assert.Equal("Stage_2", EngineHost.CurrentScene);

		GameSession.ToMainMenu(true);
		Assert.Equal(200, Data.getGold);
		Assert.True(XcSingleton<GameInfoMgr>.Instance.userData.IsHaveUser(2));
		Assert.Equal(2, XcSingleton<GameInfoMgr>.Instance.userData.getSelectUserIdx);
	}

	// Job 19's rules: too little gold buys nothing, the store character asks the store (not paid), Escape
	// and Back return to the main menu.
	[Fact]
	public void ShopRefusesShortGoldAndUnpaidStoreCharacter()
	{
		GameSession.ToMainMenu();
		GameSession.Do("click btnUsershop", "wait 1");
		UIUserShopDlg shop = MonoSingletonBase<GameBaseSystem>.Instance.userShopDlg;
		Swipe(-200);
		GameSession.Do("click btnBuy", "wait 0.1");
		Assert.False(XcSingleton<GameInfoMgr>.Instance.userData.IsHaveUser(2));
		Assert.True(shop.btnBuy.gameObject.activeSelf);
		Swipe(-200);
		GameSession.Do("click btnInapp", "wait 0.1");
		Assert.Contains("[billing] purchase inapp_cahr_1: not paid", GameSession.Lines);
		Assert.True(shop.btnInapp.gameObject.activeSelf);
		Assert.False(shop.btnStart.gameObject.activeSelf);

		GameSession.Do("key escape", "wait 0.1");
		Assert.Equal(GameSystemMgr.eSTATE.main, State);
		GameSession.Do("click btnUsershop", "wait 1", "click btnBack", "wait 0.1");
		Assert.Equal(GameSystemMgr.eSTATE.main, State);
		Assert.False(shop.gameObject.activeSelf);
	}

	// Job 21: the picture button pauses and shows the captured screen; share asks for the storage permission
	// (refused: nothing shared), shares once it is granted; close resumes.
	[Fact]
	public void ScreenshotSharesOnlyWithPermission()
	{
		GameSession.StartPlay();
		GameSession.Do("click btnPicture", "wait 0.1");
		UIScreenShotDlg shot = Play.screenShotDlg;
		Assert.True(shot.isOpen);
		Assert.NotNull(shot.texture.sprite);
		Assert.True(XcSingleton<GameLogicMgr>.Instance.isPause);

		GameSession.Do("click btnFacebook", "wait 0.1");
		Assert.DoesNotContain(GameSession.Lines, l => l.StartsWith("[share]") || l.StartsWith("[permission]"));
		GameSession.Do("answer yes", "click btnFacebook", "wait 0.1");
		Assert.Contains("[permission] WRITE_EXTERNAL_STORAGE granted", GameSession.Lines);
		GameSession.Do("click btnFacebook", "wait 0.1");
		Assert.Contains(GameSession.Lines, l => l.StartsWith("[share] facebook.katana: "));

		GameSession.Do("click btnClose", "wait 0.1");
		Assert.False(shot.isOpen);
		Assert.False(XcSingleton<GameLogicMgr>.Instance.isPause);
	}
}
