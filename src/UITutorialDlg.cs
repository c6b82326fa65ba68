/*
 * Tutorial pager. OpenDlg creates one instance from the UI/UITutorialDlg resource under the object
 * tagged AttachUI and keeps it in a static field. One image of imageList is shown at a time. The
 * close button advances to the next image and, after the last, clears the tutorial_show flag and
 * hides. Start hooks each slot's left and right callbacks and spaces the slots delta apart, and
 * the first Update selects the page stored in the static curPage.
 */
using UnityEngine;

using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class UITutorialDlg : MonoBehaviour
{
	public Button btnClose;

	public GameObject rootObject;

	public UITutorialSlot[] slotList;

	public Text textVersion;
	public GameObject[] imageList;

	private int m_index = 0;

	private static UITutorialDlg m_Instance = null;
	private bool m_isInit = false;

	public float delta = 6.5f;
	private int m_selectIndex = -1;

	/// <summary>
	/// Static, so the last page selected outlives this dialog being recreated; the first Update
	/// returns to it.
	/// </summary>
	private static int curPage = 0;

	public void SetImageShow( int _index )
	{
		for( int i = 0; i < imageList.Length; ++i )
		{
			imageList[i].SetActive( i == _index );
		}
	}


	public static UITutorialDlg Instance
	{
		get{ return m_Instance; }
	}


	public static void OpenDlg()
	{
		if( null == m_Instance )
		{
			GameObject _attach = GameObject.FindWithTag( "AttachUI" );
			if( null == _attach )
			{
				return;
			}

			GameObject _object = ResUtil.CreateGameObject( "UI/UITutorialDlg", _attach.transform );
			m_Instance = _object.GetComponent<UITutorialDlg>();
		}
	}


	private void OnClickClose()
	{
		// Advancing past the last image shows none, since no index matches; with 4 images, index 4
		// hides them all before closing.
		SetImageShow( m_selectIndex = ++m_index );

		if( m_index >= imageList.Length )
		{
			ObscuredPrefs.SetBool( "tutorial_show", false );
			Close();
		}
	}


	public void Close()
	{
		this.gameObject.SetActive( false );
	}

	
	public void Open()
	{
		this.gameObject.SetActive( true );

		m_selectIndex = m_index = 0;
		SetImageShow( 0 );

		if( null != textVersion )
		{
			textVersion.text = string.Format( "version : {0}", Application.version ); 
		}
	}


	private void SetSelect( int _index )
	{
		if( 0 > _index )
		{
			return;
		}

		if( slotList.Length <= _index )
		{
			return;
		}

		if( m_selectIndex == _index )
		{
			return;
		}

		// Left and right are bounded by slotList length, not imageList, and a page equal to the
		// current selection is ignored.
		curPage = m_selectIndex = m_index = _index;

		SetImageShow( curPage );
	}


	private void OnClickLeft()
	{
		SetSelect( m_selectIndex - 1 );
	}

	private void OnClickRight()
	{
		SetSelect( m_selectIndex + 1 );
	}

	public void Reset()
	{
		for( int i = 0; i < slotList.Length; ++i )
		{
			slotList[i].m_OnClickLeft = new UITutorialSlot.EventAction(OnClickLeft);
			slotList[i].m_OnClickRight =  new UITutorialSlot.EventAction(OnClickRight);
			slotList[i].pos = delta * i;
		}

	}




	void Awake()
	{
		if( null != btnClose )
		{
			btnClose.onClick.AddListener( OnClickClose  );
		}
	}

	// Use this for initialization
	void Start () 
	{
		Reset();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( m_isInit == false )
		{
			m_isInit = true;
			SetSelect( curPage );
		}
	}
}
