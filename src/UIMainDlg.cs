/*
 * Runs the main menu. Awake wires each button to a click sound followed by its handler. Open
 * resets the sub-dialogs and decides which reward button to show, and Update mirrors gold and
 * scores into text while polling Escape and the leave timer. Leaving the menu goes through Action,
 * which shows lockImage and plays the "out" animations, and then Action_update, which hands
 * m_enter_state to GameSystemMgr once 0.8 seconds have passed. The static m_isFirset flag makes
 * the first Open in a run show the remember panel with no reward buttons, while later opens show
 * the scores and roll for one reward button.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;




public class UIMainDlg : MonoBehaviour {
	public Button		btnStart = null;
	public Button		btnTutorial = null;

	public Toggle		toggleSound = null;

	public Button		btnUsershop = null;

	public Button		btnRank = null;

	public Button		btnFacebook = null;

	public Button		btnReview = null;

	public Button		btnAchievement = null;
	public Button 		btnNoShowAd = null;

	public Button 		btnUnityAd = null;
	public Button 		btnGiveGold_playcount = null;

	public Button 		btnInappReset = null;

	public Button 		btnCoupon = null;

	public Button		btnBoss = null;

	public uTools.uTweenScale bossTweenScale = null;

	public GameObject	imgHaveBoss = null;
	public GameObject	imgNoHaveBoos = null;

	public Button		btnRank_and = null;

	public Button		btnAchievement_and = null;

	public Text 		textReview = null;

	public Text 		textUnityAd = null;

	public Text 		textGiveGold_playcount = null;




	public Text textGold = null;
	public Text textScore = null;
	public Text textBastScore = null;

	public Text textBestScore_1 = null;

	public UITutorialDlg tutorialDlg = null;

	public GameObject scoreParent= null;

	public GameObject bestScoreParent= null;

	public GameObject rememberParent= null;

	public UIQuitDlg quitDlg = null;

	public UICouponDlg couponDlg = null;

	public UIBossTutorialDlg bossTutorialDlg = null;


	/// <summary>
	/// Animations that each get their "out" clip played by Action when the menu is left.
	/// </summary>
	public Animation [] aniList = null;
	/// <summary>
	/// Shown by Action while leaving; its active state also gates the timer in Action_update, and
	/// Open hides it again.
	/// </summary>
	public GameObject lockImage = null;
	float m_time = 0f;


	/// <summary>
	/// Static, so it is shared across instances of this dialog; Reward reads it and clears it on
	/// its first call, so only the first Open shows the remember panel.
	/// </summary>
	static bool m_isFirset = true;

	public void Action()
	{

		// The timer restarts from zero so each leave waits the full 0.8 seconds.
		m_time = 0f;
		lockImage.SetActive(true);
		foreach(Animation ani in aniList)
		{
			ani.Play("out");
		}
	}

	public bool isOpenDlg
	{
		get {
			return this.gameObject.activeSelf;
		}
	}


	/// <summary>
	/// Target state set by the button that triggered Action: start picks play, and the user shop
	/// picks select.
	/// </summary>
	GameSystemMgr.eSTATE m_enter_state = GameSystemMgr.eSTATE.play;
	public void Action_update()
	{
		// The timer runs only while lockImage is active, that is, between Action and the next
		// Open.
		if(false == lockImage.activeSelf)
		{
			return;
		}
		m_time += Time.deltaTime;

		// From 0.8 s on, SetState is called on every frame while lockImage stays active; at 60
		// fps, for example, about 48 frames pass first.
		if(m_time >= 0.8f)
		{
			XcSingleton<GameSystemMgr>.Instance.SetState(m_enter_state);
		}
	}



	void OnClick_start()
	{
		// Game logic is reset before switching to play; the shop path skips this step.
		XcSingleton<GameLogicMgr>.Instance.SetGameInit();
		m_enter_state = GameSystemMgr.eSTATE.play;
		Action();

	}
	void OnClick_Boss()
	{
		// With an empty boss list the boss tutorial opens instead of the boss scene.
		if(0 >= XcSingleton<GameInfoMgr>.Instance.gameData.bossList.Count)
		{
			bossTutorialDlg.Open();
		}
		else
		{
			GameBaseMgr.Instance.OpenBossScene();

		}


	}
	void OnClick_Tutorial()
	{
		tutorialDlg.Open();


	}
	void OnClick_Sound(bool _isOn)
	{
		// Both volumes are set together: on gives 0.3 music and full effects, and off mutes both.
		XcSingleton<SoundMgr>.Instance.SetBgmVolume((true == _isOn) ? 0.3f:0f,true);
		XcSingleton<SoundMgr>.Instance.SetEffectSoundVolume((true == _isOn) ? 1.0f:0f,true);
	}



	void OnClick_UserShop()
	{
		m_enter_state = GameSystemMgr.eSTATE.select;
		Action();

	}
	void OnClick_Rank()
	{
		CloudMgr.Instance.ShowRanking();

	}

	void OnClick_Facebook()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio/");

	}

	void OnClick_Review()
	{
		Application.OpenURL(XcSingleton<GameInfoMgr>.Instance.GetReviewURL());
		btnReview.gameObject.SetActive(false);

		// Stored as false so that Reward's review branch, whose pref defaults to true, is not
		// chosen again.
		ObscuredPrefs.SetBool("review",false);
		ObscuredPrefs.Save();

		

	}
	void OnClick_Achievement()
	{
		CloudMgr.Instance.ShowAchievement();
	}

	void OnClick_NoShowAd()
	{
		// Returns early when item 0 is already owned; otherwise index 0 is passed to
		// SuccsesPurchase.
		if(true == InappMgr.Instance.IsHaveInven(0))
		{
			return;
		}

		InappMgr.Instance.SuccsesPurchase(0);
	}

	void OnClick_UnityAd()
	{
		// The button is hidden before the ad is shown, so it cannot be pressed again during this
		// menu visit.
		btnUnityAd.gameObject.SetActive(false);

		GameDefine.ShowAd();
	}
	void OnClick_GiveGold_playcount()
	{
		// Adds giveGold and resets the play count to 0, so the five-play threshold in Reward
		// starts over, then saves before hiding the button.
		XcSingleton<GameInfoMgr>.Instance.gameData.AddGold(GameDefine.giveGold);
		XcSingleton<GameInfoMgr>.Instance.gameData.SetPlayCount(0);
		XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();
		btnGiveGold_playcount.gameObject.SetActive(false);

	}



	public void Open()
	{

		// The dialog is activated first, then the sub-dialogs are closed so none stays open from a
		// previous visit.
		this.gameObject.SetActive(true);
		tutorialDlg.Close();
		quitDlg.Close();
		ResetAdShow();


		bossTutorialDlg.Close();


		// The tutorial opens by itself while this pref is true, which is also its value when it
		// was never stored.
		if(true == ObscuredPrefs.GetBool("tutorial_show", true))
		{
			tutorialDlg.Open();
		}

		if(null != toggleSound)
		{
			// Setting isOn fires onValueChanged when the value changes, which calls OnClick_Sound.
			// For example, an off toggle with effect volume 0.5 turns on and resets the volumes to
			// 0.3 and 1.0, while an already-on toggle leaves 0.5 as it is.
			toggleSound.isOn = (0 < XcSingleton<SoundMgr>.Instance.getEffectSoundVolume ) ? true:false;
		}

		// Hiding lockImage stops the Action_update timer left running by the last Action.
		if(null != lockImage){lockImage.SetActive(false);}

		// Exactly one of the two boss images is shown, depending on whether bossList has any
		// entries.
		if(0 < XcSingleton<GameInfoMgr>.Instance.gameData.bossList.Count)
		{
			if(null != imgHaveBoss){imgHaveBoss.SetActive(true);}
			if(null != imgNoHaveBoos){imgNoHaveBoos.SetActive(false);}
		}
		else
		{
			if(null != imgHaveBoss){imgHaveBoss.SetActive(false);}
			if(null != imgNoHaveBoos){imgNoHaveBoos.SetActive(true);}
		}

		Reward();

		// Once show_boss is true, the boss button's scale tween is turned off.
		if(true == ObscuredPrefs.GetBool("show_boss", false))
		{
			if(null != bossTweenScale){bossTweenScale.enabled = false;}
		}

	}

	/// <summary>
	/// Chooses at most one of the ad, play-count gold and review buttons, then switches between the
	/// remember panel and the score panels.
	/// </summary>
	void Reward()
	{
		// On the first call all three reward buttons stay hidden.
		if(true == m_isFirset)
		{
			if(null != btnUnityAd){btnUnityAd.gameObject.SetActive(false);}
			if(null != btnGiveGold_playcount){btnGiveGold_playcount.gameObject.SetActive(false);}
			if(null != btnReview){btnReview.gameObject.SetActive(false);}
		}
		else
		{
			// A play count of 5 or more takes priority and shows the gold button with
			// GameDefine.giveGold.
			if(5 <= XcSingleton<GameInfoMgr>.Instance.gameData.getPlayCount)
			{
				if(null != textGiveGold_playcount){textGiveGold_playcount.text = GameDefine.giveGold.ToString();}
				if(null != btnUnityAd){btnUnityAd.gameObject.SetActive(false);}
				if(null != btnGiveGold_playcount){btnGiveGold_playcount.gameObject.SetActive(true);}
				if(null != btnReview){btnReview.gameObject.SetActive(false);}
			}
			else if(10 > Random.Range(0,100)&& (20L < XcSingleton<GameInfoMgr>.Instance.gameData.getScore)&&true == ObscuredPrefs.GetBool("review", true))
			{
				// This branch is reached with a 10% chance, since Range(0,100) gives 0 to 99 and
				// the roll must be below 10. The score must also exceed 20 and the review pref
				// must still be true. For example, play count 3, score 25 and roll 7 show the
				// review button.
				if(null != textReview){textReview.text = GameDefine.givegold_review.ToString();}
				if(null != btnUnityAd){btnUnityAd.gameObject.SetActive(false);}
				if(null != btnGiveGold_playcount){btnGiveGold_playcount.gameObject.SetActive(false);}
				if(null != btnReview){btnReview.gameObject.SetActive(true);}
			}
			else if(50 > Random.Range(0,100) && false == m_isFirset)
			{
				// The ad branch uses a second roll below 50, covering half of the remaining cases;
				// when the review branch is eligible, the ad shows 0.9 × 0.5 = 45% of the time.
				if(null != textUnityAd){textUnityAd.text = GameDefine.givegold_unityad.ToString();}
				if(null != btnUnityAd){btnUnityAd.gameObject.SetActive(true);}
				if(null != btnGiveGold_playcount){btnGiveGold_playcount.gameObject.SetActive(false);}
				if(null != btnReview){btnReview.gameObject.SetActive(false);}
			}
			else
			{
				// No roll succeeded, so all reward buttons are hidden.
				if(null != btnUnityAd){btnUnityAd.gameObject.SetActive(false);}
				if(null != btnGiveGold_playcount){btnGiveGold_playcount.gameObject.SetActive(false);}
				if(null != btnReview){btnReview.gameObject.SetActive(false);}
			}
		}



		// The first call shows the remember panel with the base score and hides the score panels;
		// clearing m_isFirset here sends every later call to the else branch.
		if(true == m_isFirset)
		{
			if(null != textBestScore_1){textBestScore_1.text =MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore);}
			if(null != bestScoreParent){bestScoreParent.SetActive(false);}
			if(null != scoreParent){scoreParent.SetActive(false);}
			if(null != rememberParent){rememberParent.SetActive(true);}
			m_isFirset = false;
		}
		else
		{
			if(null != bestScoreParent){bestScoreParent.SetActive(true);}
			if(null != scoreParent){scoreParent.SetActive(true);}
			if(null != rememberParent){rememberParent.SetActive(false);}
		}

	}


	public void Close()
	{
		this.gameObject.SetActive(false);
	}

	void OnClick_Coupon()
	{
		couponDlg.Open();
	}

	void Awake()
	{
		if(null != tutorialDlg)
		{
			tutorialDlg.Close();
		}
		if(null != couponDlg)
		{
			couponDlg.Close();
		}



		if(null != btnCoupon)
		{
			// Each button gets PlayBtnSound before its handler; UnityEvent calls listeners in the
			// order they were added, so the sound plays first.
			btnCoupon.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnCoupon.onClick.AddListener(OnClick_Coupon);
			// An already used coupon hides the button at once; Update keeps checking in case the
			// coupon gets used later.
			if(true == UICouponDlg.IsUseCoupon())
			{
				btnCoupon.gameObject.SetActive(false);
			}
		}
		if(null != btnBoss)
		{



			btnBoss.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnBoss.onClick.AddListener(OnClick_Boss);
		}
		if(null != btnStart)
		{
			btnStart.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnStart.onClick.AddListener(OnClick_start);
		}
		if(null != btnTutorial)
		{
			btnTutorial.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnTutorial.onClick.AddListener(OnClick_Tutorial);
		}




		if(null != toggleSound)
		{
			// The sound toggle gets no click sound, only the volume handler.
			toggleSound.onValueChanged.AddListener(OnClick_Sound);
		}

		if(null != btnUsershop)
		{
			btnUsershop.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnUsershop.onClick.AddListener(OnClick_UserShop);
		}

		if(null != btnRank)
		{
			btnRank.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnRank.onClick.AddListener(OnClick_Rank);
			// btnRank and btnAchievement are wired but hidden, which leaves btnRank_and and
			// btnAchievement_and as the visible entries to the same handlers.
			btnRank.gameObject.SetActive(false);
		}
		if(null != btnRank_and)
		{
			btnRank_and.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnRank_and.onClick.AddListener(OnClick_Rank);
		}

		if(null != btnFacebook)
		{
			btnFacebook.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnFacebook.onClick.AddListener(OnClick_Facebook);
		}
		if(null != btnReview)
		{
			btnReview.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnReview.onClick.AddListener(OnClick_Review);
		}
		if(null != btnAchievement)
		{
			btnAchievement.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnAchievement.onClick.AddListener(OnClick_Achievement);
			btnAchievement.gameObject.SetActive(false);
		}
		if(null != btnAchievement_and)
		{
			btnAchievement_and.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnAchievement_and.onClick.AddListener(OnClick_Achievement);
		}

		if(null != btnNoShowAd)
		{
			btnNoShowAd.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnNoShowAd.onClick.AddListener(OnClick_NoShowAd);
		}
		if(null != btnUnityAd)
		{
			btnUnityAd.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnUnityAd.onClick.AddListener(OnClick_UnityAd);
		}
		if(null != btnGiveGold_playcount)
		{
			btnGiveGold_playcount.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnGiveGold_playcount.onClick.AddListener(OnClick_GiveGold_playcount);
		}

		if(null != btnInappReset)
		{
			btnInappReset.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnInappReset.onClick.AddListener(OnClick_InappReset);
		}


	}

	void OnClick_InappReset()
	{
		InappMgr.Instance.InappReset();
	}


	void Start () 
	{



	}

	public void ResetAdShow()
	{
		// Hides the no-ad button once item 0 is owned; nothing in this class shows it again.
		if(null != btnNoShowAd && true == InappMgr.Instance.IsHaveInven(0))
		{
			btnNoShowAd.gameObject.SetActive(false);
		}
	}
	


	/// <summary>
	/// Cached values start at -100, so the first Update rewrites all three texts unless a value
	/// happens to equal -100.
	/// </summary>
	long m_gold = -100;
	long m_score = -100;
	long m_bastScore = -100;

	void Update()
	{
		// Each text is rewritten only when its value has changed, which avoids formatting a string
		// on every frame.
		if(m_gold != XcSingleton<GameInfoMgr>.Instance.gameData.getGold)
		{
			m_gold = XcSingleton<GameInfoMgr>.Instance.gameData.getGold;
			if(null != textGold){textGold.text =MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getGold);}
		}
		if(m_score != XcSingleton<GameInfoMgr>.Instance.gameData.getScore)
		{
			m_score = XcSingleton<GameInfoMgr>.Instance.gameData.getScore;
			if(null != textScore){textScore.text = MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getScore);}
		}
		if(m_bastScore != XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore)
		{
			m_bastScore = XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore;
			if(null != textBastScore){textBastScore.text =MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore);}
		}

		if(null != btnCoupon)
		{

			if(true == btnCoupon.gameObject.activeSelf)
			{
				if(true == UICouponDlg.IsUseCoupon())
				{
					btnCoupon.gameObject.SetActive(false);
				}
			}
		}

		// Called on every frame while this dialog's object is active.
		AdMobMgr.Instance.CheckUpdate();


		Action_update();
		ExitUpdate();
	}

	/// <summary>
	/// Escape closes the coupon dialog first, otherwise the quit dialog. With neither open it opens
	/// the quit dialog, preceded half of the time by an AdMob popup unless item 0 is owned.
	/// </summary>
	public void ExitUpdate()
	{
		if(false == Input.GetKeyDown(KeyCode.Escape))
			return;


		if(true == couponDlg.isOpen)
		{
			couponDlg.Close();
			// Returning here means one press closes only the coupon dialog.
			return;
		}
		else if(true == quitDlg.isOpenDlg)
		{
			quitDlg.Close();
		}
		else
		{
			if(50 > Random.Range(0,100) && false == InappMgr.Instance.IsHaveInven(0))
			{
				AdMobMgr.Instance.OpenPopup();		
			}
			
			quitDlg.Open();
		}
	}
}
