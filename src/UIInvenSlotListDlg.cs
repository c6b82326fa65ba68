/*
 * Slot list dialog with page buttons: left and right step the page with wrap-around, update the
 * page label and call Reset, and Open returns to the first page before opening the base list with
 * the click handler.
 */
using UnityEngine;

using UnityEngine.UI;


public class UIInvenSlotListDlg : UISlotListDlg
{
	// page buttons
	public Button leftBtn;
	public Button rightBtn;
	public Text textPage;

	// page

	private int m_page = 0;
	
	private int m_maxPage = 1;
	

	protected override void AwakeLogic()
	{
		base.AwakeLogic();

		if( null != leftBtn )
		{
			leftBtn.onClick.AddListener( OnClickLeft );
		}

		if( null != rightBtn )
		{
			rightBtn.onClick.AddListener( OnClickRight );
		}
	}


	public override void Open( UISlot.ClickSlotEvent _event )
	{
		SetPage( 0 );
		base.Open( _event );
	}


	public override void Reset()
	{
		base.Reset();
	}


	/// <summary>
	/// Wraps out-of-range pages: -1 becomes m_maxPage - 1 and m_maxPage becomes 0; with m_maxPage 1
	/// every page is 0 and the label reads 1/1.
	/// </summary>
	public void SetPage( int _page )
	{
		m_page = _page;

		if( 0 > m_page )
		{
			m_page = m_maxPage - 1;
		}

		if( m_page >= m_maxPage )
		{
			m_page = 0;
		}

		if( null != textPage )
		{
			textPage.text = string.Format( "{0}/{1}", m_page + 1, m_maxPage );
		}
	}


	public int getPage
	{
		get{ return m_page; }
	}


	protected override void UpdateLogic()
	{
		base.UpdateLogic();
	}

	protected void OnClickLeft()
	{
		SetPage( getPage - 1 );
		Reset();
	}


	protected void OnClickRight()
	{
		SetPage( getPage + 1 );
		Reset();
	}

}
