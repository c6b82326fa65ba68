using UnityEngine;
using Xunit;

public class MenuTests
{
	static UIMainDlg Main { get { return MonoSingletonBase<GameBaseSystem>.Instance.mainDlg; } }

	static GameDataManagement Data { get { return XcSingleton<GameInfoMgr>.Instance.gameData; } }

	/// <summary>To the shop and back: the menu opens again, past its first visit.</summary>
	static void BackToMenu()
	{
		GameSession.Do("click btnUsershop", "wait 1", "click btnBack", "wait 0.2");
	}

	/// <summary>Back to the menu until the reward button shows (each visit rolls the dice).</summary>
	static void BackToMenuUntil(UnityEngine.UI.Button _button)
	{
		for (int i = 0; i < 100 && !_button.gameObject.activeSelf; ++i)
			BackToMenu();
		Assert.True(_button.gameObject.activeSelf);
	}

	// Job 2: the first run shows the tutorial; three closes step through its pages and store it as seen;
	// the next start does not show it, and the Tutorial button opens it again.
	[Fact]
	public void TutorialShowsOnceAndOnTheButton()
	{
		GameSession.ToMainMenu();
		UITutorialDlg tutorial = Main.tutorialDlg;
		Assert.True(tutorial.gameObject.activeSelf);
		GameSession.Do("click tutorialDlg/btnClose", "click tutorialDlg/btnClose", "wait 0.1");
		Assert.True(tutorial.gameObject.activeSelf);
		GameSession.Do("click tutorialDlg/btnClose", "wait 0.1");
		Assert.False(tutorial.gameObject.activeSelf);

		GameSession.ToMainMenu(true);
		Assert.False(Main.tutorialDlg.gameObject.activeSelf);
		GameSession.Do("click btnTutorial", "wait 0.1");
		Assert.True(Main.tutorialDlg.gameObject.activeSelf);
		Assert.True(Main.tutorialDlg.imageList[0].activeSelf);
	}

	// Job 2 with a page's arrows: close steps on from the page shown, and the arrows from the page close or a new
	// open shows.
	[Fact]
	public void TutorialCloseAndArrowsStepFromThePageShown()
	{
		GameSession.ToMainMenu();
		UITutorialDlg tutorial = Main.tutorialDlg;
		GameSession.Do("click tutorialDlg/page1/btnRight", "click tutorialDlg/btnClose", "wait 0.1");
		Assert.True(tutorial.imageList[2].activeSelf);
		GameSession.Do("click tutorialDlg/btnClose", "click btnTutorial", "click tutorialDlg/page1/btnRight", "wait 0.1");
		Assert.True(tutorial.imageList[1].activeSelf);
		GameSession.Do("click tutorialDlg/page2/btnLeft", "click tutorialDlg/btnClose", "click tutorialDlg/page2/btnRight", "wait 0.1");
		Assert.True(tutorial.imageList[2].activeSelf);
	}

	// Job 3: the sound toggle sets both volumes and stores them; the next start shows it off, in the
	// menu and in the pause dialog.
	[Fact]
	public void SoundToggleIsStored()
	{
		GameSession.ToMainMenu();
		GameSession.Do("toggle toggleSound off", "wait 0.1");
		Assert.Equal(0f, XcSingleton<SoundMgr>.Instance.getBgmVolume);
		Assert.Equal(0f, XcSingleton<SoundMgr>.Instance.getEffectSoundVolume);

		GameSession.ToMainMenu(true);
		Assert.False(Main.toggleSound.isOn);
		GameSession.Do("click btnStart", "wait 2", "click btnPause", "wait 0.2");
		UIPauseDlg pause = MonoSingletonBase<GameBaseSystem>.Instance.playDlg.pauseDlg;
		Assert.False(pause.toggleSound.isOn);
		GameSession.Do("toggle pauseDlg/toggleSound on", "wait 0.1");
		Assert.Equal(0.3f, XcSingleton<SoundMgr>.Instance.getBgmVolume);
		Assert.Equal(1f, XcSingleton<SoundMgr>.Instance.getEffectSoundVolume);
	}

	// Job 3: an effect sound played at a place in the world sounds from there.
	[Fact]
	public void EffectSoundPlaysAtItsPlace()
	{
		GameSession.ToMainMenu();
		AudioSource sound = XcSingleton<SoundMgr>.Instance.PlaySound("Sound/death_1", new Vector3(3f, 0, 4f), WrapMode.Once);
		Assert.Equal(1f, sound.spatialBlend);
		Assert.Equal(new Vector3(3f, 0, 4f), sound.transform.position);
	}

	// Job 4: each of the three codes adds its gold once and saves it; with all three used the coupon
	// button hides, also on the next start.
	[Fact]
	public void CouponsAddGoldOnceAndHideTheButton()
	{
		GameSession.ToMainMenu();
		GameSession.Do("click btnCoupon", "wait 0.1", "type input 160719", "click btnOk", "wait 0.1");
		Assert.Equal(130L, Data.getGold);
		Assert.False(Main.couponDlg.isOpen);
		GameSession.Do("click btnCoupon", "wait 0.1", "type input 160423", "click btnOk", "wait 0.1");
		GameSession.Do("click btnCoupon", "wait 0.1", "type input 161002", "click btnOk", "wait 0.1");
		Assert.Equal(710L, Data.getGold);
		Assert.False(Main.btnCoupon.gameObject.activeSelf);

		GameSession.ToMainMenu(true);
		Assert.Equal(710L, Data.getGold);
		Assert.False(Main.btnCoupon.gameObject.activeSelf);
	}

	// Job 4's checks: an empty field does nothing; a wrong code and a used code play the wrong-code
	// animation and add nothing.
	[Fact]
	public void CouponRefusesEmptyWrongAndUsedCodes()
	{
		GameSession.ToMainMenu();
		UICouponDlg coupon = Main.couponDlg;
		GameSession.Do("click btnCoupon", "wait 0.1", "type input", "click btnOk");
		Assert.False(coupon.wrong.IsPlaying("wrongani"));
		Assert.True(coupon.isOpen);
		GameSession.Do("type input 123456", "click btnOk");
		Assert.True(coupon.wrong.IsPlaying("wrongani"));
		Assert.Equal(0L, Data.getGold);

		GameSession.Do("wait 1.5", "type input 160719", "click btnOk", "wait 0.1", "click btnCoupon", "wait 0.1");
		Assert.False(coupon.wrong.IsPlaying("wrongani"));
		GameSession.Do("type input 160719", "click btnOk");
		Assert.True(coupon.wrong.IsPlaying("wrongani"));
		Assert.Equal(130L, Data.getGold);
		Assert.True(Main.btnCoupon.gameObject.activeSelf);
	}

	// Job 5: Escape opens the quit dialog (sometimes after an interstitial), Escape again closes it;
	// with the coupon dialog open Escape closes that first; the dialog's button quits.
	[Fact]
	public void EscapeOpensQuitDialogThatQuits()
	{
		GameSession.ToMainMenu();
		UIQuitDlg quit = Main.quitDlg;
		for (int i = 0; i < 20; ++i)
		{
			GameSession.Do("key escape", "wait 0.1");
			Assert.True(quit.isOpenDlg);
			GameSession.Do("key escape", "wait 0.1");
			Assert.False(quit.isOpenDlg);
		}
		int shown = GameSession.Lines.FindAll(delegate(string l) { return "[ad] interstitial shown" == l; }).Count;
		Assert.InRange(shown, 1, 19);

		GameSession.Do("click btnCoupon", "wait 0.1", "key escape", "wait 0.1");
		Assert.False(Main.couponDlg.isOpen);
		Assert.False(quit.isOpenDlg);
		GameSession.Do("key escape", "wait 0.1", "click quitDlg/btnClose");
		Assert.Equal("[quit]", GameSession.Lines[GameSession.Lines.Count - 1]);
		Assert.True(EngineHost.QuitRequested);
	}

	// Job 6: past the first visit the ad button plays a video that adds 30 gold, saved.
	[Fact]
	public void AdButtonPaysThirtyGold()
	{
		GameSession.ToMainMenu();
		Assert.False(Main.btnUnityAd.gameObject.activeSelf);
		BackToMenuUntil(Main.btnUnityAd);
		Assert.Equal("30", Main.textUnityAd.text);
		GameSession.Do("click btnUnityAd", "wait 0.5");
		Assert.Equal(30L, Data.getGold);
		Assert.False(Main.btnUnityAd.gameObject.activeSelf);

		GameSession.ToMainMenu(true);
		Assert.Equal(30L, Data.getGold);
	}

	// Job 6: after 5 counted plays the give-gold button adds its gold, resets the count and saves;
	// otherwise, with a score over 20, the review button opens the review address once and for good.
	[Fact]
	public void GiveGoldAndReviewRewards()
	{
		GameSession.ToMainMenu();
		Data.SetPlayCount(5);
		Data.SetScore(30);
		BackToMenu();
		Assert.True(Main.btnGiveGold_playcount.gameObject.activeSelf);
		Assert.Equal(GameDefine.giveGold.ToString(), Main.textGiveGold_playcount.text);
		GameSession.Do("click btnGiveGold_playcount", "wait 0.1");
		Assert.False(Main.btnGiveGold_playcount.gameObject.activeSelf);

		GameSession.ToMainMenu(true);
		Assert.Equal(GameDefine.giveGold, Data.getGold);
		Assert.Equal(0, Data.getPlayCount);
		BackToMenuUntil(Main.btnReview);
		GameSession.Do("click btnReview", "wait 0.1");
		Assert.Contains("[url] " + XcSingleton<GameInfoMgr>.Instance.GetReviewURL(), GameSession.Lines);
		Assert.False(Main.btnReview.gameObject.activeSelf);

		GameSession.ToMainMenu(true);
		for (int i = 0; i < 30; ++i)
		{
			BackToMenu();
			Assert.False(Main.btnReview.gameObject.activeSelf);
		}
	}

	// Job 27: the login scene's button opens MainScene with the main menu.
	[Fact]
	public void LoginOpensMainScene()
	{
		GameSession.Start(Scenes.Login);
		GameSession.Do("wait 0.1", "click btnLogin", "wait 0.5");
		Assert.Equal("MainScene", EngineHost.CurrentScene);
		Assert.Equal(GameSystemMgr.eSTATE.main, XcSingleton<GameSystemMgr>.Instance.getState);
		Assert.True(Main.isOpenDlg);
	}
}
