/*
 * Intro screen. Start shows image 1, initializes cloud login, in-app purchase, ads and analytics,
 * loads saved game data, and caps the frame rate at 60 with vsync off. Update then loads the
 * Stage_1 scene once more than four seconds have passed.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class UIIntroDlg : MonoBehaviour
{
	public GameObject[] imagelist;

	private int m_index = -1;

	private float m_time = 0.0f;

	// Use this for initialization
	void Start () 
	{
		SetImage( 1 );

		CloudMgr.Instance.Init();
		CloudMgr.Instance.Login();
		InappMgr.Instance.Init();

		XcSingleton<UnityAdMgr>.Instance.Init();
		AdColonySupportMgr.Instance.Init();
		AdMobMgr.Instance.Init();

		AnalyticsMgr.Instance.Init();

		XcSingleton<GameInfoMgr>.Instance.LoadData();

		m_time = 0.0f;

		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
	}

	public void SetImage( int _index )
	{
		if( m_index == _index )
		{
			return;
		}

		m_index = _index;

		for( int i = 0; i < imagelist.Length; ++i )
		{
			imagelist[i].SetActive( _index == i );
		}
	}


	// Update is called once per frame
	void Update () 
	{
		m_time += Time.deltaTime;
		if( m_time > 4.0f )
		{
			Application.LoadLevel( "Stage_1" );
		}
	}
}
