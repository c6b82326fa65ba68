/*
 * Info dialog on UIDlgActiveBase that adds a menu button which closes it; Open calls the base open
 * followed by Reset, and the sell handlers do nothing.
 */
using UnityEngine;

using UnityEngine.UI;


public class UIInfoDlg : UIDlgActiveBase
{
	public Button btnMenu;


	protected override void AwakeLogic()
	{
		base.AwakeLogic();

		if( null != btnMenu )
		{
			btnMenu.onClick.AddListener( OnClickMenu );
		}
	}


	public override void Open()
	{
		base.Open();

		Reset();
	}


	public override void Reset()
	{
		base.Reset();
	}


	public override void Close()
	{
		base.Close();
	}


	protected override void UpdateLogic()
	{
		base.UpdateLogic();
	}


	public void OnClickMenu()
	{
		Close();
	}


	public void OnClickSell()
	{

	}

	protected void Sell()
	{
	}
}
