/*
 * Lazily created, scene-persistent holder of one ad component: Init attaches the Android AdMob
 * implementation, and Open, OpenPopup and Close forward to it, doing nothing before Init has run.
 */
using UnityEngine;


public class AdMobMgr : MonoBehaviour 
{
	private static AdMobMgr m_instance = null;
	public static AdMobMgr Instance
	{
		get
		{
			if( null == m_instance )
			{
				GameObject obj = new GameObject("AdMobMgr");
				DontDestroyOnLoad(obj);
				m_instance = obj.AddComponent<AdMobMgr>();
			}
			return m_instance;
		}
	}

	public AdMobBase m_admob = null;


	public void Init()
	{
		m_admob = gameObject.AddComponent<AndAdMob>();
		m_admob.Init();
	}

	public void CheckUpdate()
	{
		if( null == m_admob )
			return;
		if( false == m_admob.IsShow() )
			return;
		// The banner is hidden only when it exists, is marked to show, and IsHaveInven(0) returns
		// true; an open main dialog has its ad state reset first.
		if( false == InappMgr.Instance.IsHaveInven( 0 ) )
			return;

		if( null != GameBaseSystem.Instance && true == GameBaseSystem.Instance.mainDlg.isOpenDlg )
			GameBaseSystem.Instance.mainDlg.ResetAdShow();

		Close();
	}

	public void Open()
	{
		if( null != m_admob )
			m_admob.Open();
	}

	public void OpenPopup()
	{
		if( null != m_admob )
			m_admob.OpenPopup();
	}

	public void Close()
	{
		if( null != m_admob )
			m_admob.Close();
	}

	void Awake () 
	{}

	void Start () 
	{}

	void Update () 
	{}
}
