/*
 * Coupon entry dialog. Awake wires OK to redeem and close to hide, and each button also plays the
 * button sound after its handler. Redeeming compares the input against three fixed codes, each
 * usable once as recorded in ObscuredPrefs. A match adds gold, saves the game file, stores the
 * used flag and closes the dialog, while a miss plays the wrong animation.
 */
using UnityEngine;

using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class UICouponDlg : MonoBehaviour
{
	// Public Member Variables
	public Button btnOk;
	public InputField input;

	public Button btnClose;

	public uTools.uTweenAlpha alphaTween;

	public Animation wrong;


	public bool isOpen
	{
		get
		{
			return this.gameObject.activeSelf;
		}
	}


	public void Open()
	{
		this.gameObject.SetActive( true );
		if( null != alphaTween )
		{
			alphaTween.ResetPosition();
		}

		if( null != input )
		{
			input.text = string.Empty;
		}
	}


	public void Close()
	{
		this.gameObject.SetActive( false );
	}


	/// <summary>
	/// True only when all three coupons are already recorded as used; any missing flag returns
	/// false, so the dialog can still redeem.
	/// </summary>
	public static bool IsUseCoupon()
	{
		if( false == ObscuredPrefs.GetBool( "coupon_1", false ) )
		{
			return false;
		}

		if( false == ObscuredPrefs.GetBool( "coupon_2", false ) )
		{
			return false;
		}

		if( false == ObscuredPrefs.GetBool( "coupon_3", false ) )
		{
			return false;
		}

		return true;
	}


	private void OnClick_Enter()
	{
		if( input.text.Length <= 0 )
		{
			return;
		}

		// Once every coupon is used, any input is ignored without playing the wrong animation.
		if( IsUseCoupon() )
		{
			return;
		}

		// 쿠폰 적용을 한다.
		// coupon_1
		if( false == ObscuredPrefs.GetBool( "coupon_1", false ) 
		   && 0 == string.Compare( input.text, "160719" ) )
		{
			// The gold is added and the game file saved before the used flag is written and saved,
			// so both stores are updated before the dialog closes.
			XcSingleton<GameInfoMgr>.Instance.gameData.AddGold( 130 );
			XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();

			ObscuredPrefs.SetBool( "coupon_1", true );
			ObscuredPrefs.Save();

			Close();

			return;
		}

		// coupon_2
		if( false == ObscuredPrefs.GetBool( "coupon_2", false ) 
		   && 0 == string.Compare( input.text, "160423" ) )
		{
			XcSingleton<GameInfoMgr>.Instance.gameData.AddGold( 80 );
			XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();

			ObscuredPrefs.SetBool( "coupon_2", true );
			ObscuredPrefs.Save();

			Close();

			return;
		}

		// coupon_3
		if( false == ObscuredPrefs.GetBool( "coupon_3", false ) 
		   && 0 == string.Compare( input.text, "161002" ) )
		{
			XcSingleton<GameInfoMgr>.Instance.gameData.AddGold( 500 );
			XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();

			ObscuredPrefs.SetBool( "coupon_3", true );
			ObscuredPrefs.Save();

			Close();

			return;
		}

		// Reached when the text matches no code or matches one whose used flag is already set,
		// since each check needs both an unused flag and an equal string.
		if( null != wrong )
		{
			wrong.Play( "wrongani" );
		}
	}


	private void Awake()
	{
		if( null != btnOk )
		{
			btnOk.onClick.AddListener( OnClick_Enter );

			btnOk.onClick.AddListener( XcSingleton<SoundMgr>.Instance.PlayBtnSound );
		}

		if( null != btnClose )
		{
			btnClose.onClick.AddListener( Close );

			btnClose.onClick.AddListener( XcSingleton<SoundMgr>.Instance.PlayBtnSound );
		}
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
