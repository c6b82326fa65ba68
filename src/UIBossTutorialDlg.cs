/*
 * Pop-up panel that shows itself and restarts its scale tween on Open, and hides itself on Close,
 * which its close button triggers.
 */
using UnityEngine;

using UnityEngine.UI;


public class UIBossTutorialDlg : MonoBehaviour
{
	public Button btnClose;

	public uTools.uTweenScale tween;

	public void Open()
	{
		this.gameObject.SetActive( true );

		if( null != tween )
		{
			tween.ResetPosition();
		}
	}


	public void Close()
	{
		this.gameObject.SetActive( false );
	}


	private void Awake()
	{
		if( null != btnClose )
		{
			btnClose.onClick.AddListener( Close );
		}
	}

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
