/*
 * Runs the boss viewing scene. Awake loads the tables and saved game data and wires the back and
 * picture buttons, each playing the button sound before its own handler. Start unpauses game
 * logic, clears existing entities and spawns one monster per entry of the saved boss list, marks
 * each as boss-edit, then saves the show_boss flag. Each frame, Escape closes the screenshot
 * dialog if it is open and otherwise leaves the scene. A left click sends every monster whose
 * character controller bounds the camera ray crosses into its ACTION state.
 */
using UnityEngine;

using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class UIBossDlg : MonoBehaviour
{
	// Public Member Variables
	public Button btnBack;

	public Button btnPicture;
	public UIScreenShotDlg screenShotDlg;

	public GameObject[] spawn_pos;


	private void OnClick_Back()
	{
		// clear entity
		XcSingleton<EntityMgr>.Instance.Clear();

		// Entities are cleared first so the stage scene starts without this scene's monsters; the
		// stage opened is the one for the currently selected user index.
		GameBaseMgr.Instance.OpenStageScene( XcSingleton<GameInfoMgr>.Instance.userData.getSelectUserIdx );
	}


	private void OnClick_Picture()
	{
		screenShotDlg.Open();
	}


	private void Awake()
	{
		XcSingleton<TableMgr>.Instance.Load();
		XcSingleton<GameInfoMgr>.Instance.LoadData();

		if( null != btnBack )
		{
			btnBack.onClick.AddListener( XcSingleton<SoundMgr>.Instance.PlayBtnSound );
			btnBack.onClick.AddListener( OnClick_Back );
		}

		if( null != btnPicture )
		{
			btnPicture.onClick.AddListener( XcSingleton<SoundMgr>.Instance.PlayBtnSound );
			btnPicture.onClick.AddListener( OnClick_Picture );
		}

		if( null != screenShotDlg )
		{
			screenShotDlg.gameObject.SetActive( true );
		}
	}

	// Use this for initialization
	void Start () 
	{
		XcSingleton<GameLogicMgr>.Instance.SetPause( false );

		// clear entity
		XcSingleton<EntityMgr>.Instance.Clear();

		for( int i = 0; i < XcSingleton<GameInfoMgr>.Instance.gameData.bossList.Count; ++i )
		{
			Vector3 _vpos = Vector3.zero;
			// Bosses beyond the number of spawn points fall back to the world origin; for example,
			// with 3 bosses and 2 spawn points the third spawns at (0,0,0).
			if( spawn_pos.Length > i )
			{
				_vpos = spawn_pos[i].transform.position;
			}

			MonsterData _data = new MonsterData();
			_data.tableIndex = (int)XcSingleton<GameInfoMgr>.Instance.gameData.bossList[i];
			MonsterEntity _entity = XcSingleton<EntityMgr>.Instance.AddMonsterEntity( _data, _vpos, Quaternion.identity );

			if( null != _entity )
			{
				_entity.isBossEdit = true;
			}
		}

		// 보스 표시
		ObscuredPrefs.SetBool( "show_boss", true );

		// save
		ObscuredPrefs.Save();
	}
	

	// Update is called once per frame
	void Update () 
	{
		ExitUpdate();

		if( Input.GetMouseButtonDown( 0 ) )
		{
			if( Camera.main == null )
			{
				return;
			}

			Ray _ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			foreach( var _pair in XcSingleton<EntityMgr>.Instance.getMonsterList )
			{
				if( null == _pair.Value )
				{
					continue;
				}

				if( null == _pair.Value.getMover.getCharCont )
				{
					continue;
				}

				// Every monster whose bounds the ray crosses is triggered, so overlapping monsters
				// along one click all react.
				if( _pair.Value.getMover.getCharCont.bounds.IntersectRay( _ray ) == true )
				{
					_pair.Value.SetState( eENTITY_FSM.ACTION, null );
				}
			}
		}
	}


	public void ExitUpdate()
	{
		if( false == Input.GetKeyDown( KeyCode.Escape ) )
		{
			return;
		}
		
		if( screenShotDlg.isOpen )
		{
			screenShotDlg.Close();
		}
		else
		{
			OnClick_Back();
		}
	}
}
