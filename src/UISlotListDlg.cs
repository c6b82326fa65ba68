/*
 * Base list dialog whose handler-taking Open gives one shared click handler to every non-null slot
 * in slotList after opening.
 */
using UnityEngine;


public class UISlotListDlg : UIDlgActiveBase
{
	public UISlot[] slotList;


	public override void Open()
	{
		base.Open();
	}


	public virtual void Open( UISlot.ClickSlotEvent _event )
	{
		base.Open();

		for( int i = 0; i < slotList.Length; ++i )
		{
			if( null == slotList[i] )
			{
				continue;
			}

			slotList[i].SetOnClickEvent( _event );
		}
	}

	protected override void UpdateLogic()
	{
		base.UpdateLogic();
	}
}
