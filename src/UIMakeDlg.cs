/*
 * Crafting dialog. Choosing a recipe item fills the material slots with that recipe's needs, and
 * the make button opens the making dialog to produce one unit. Opening the dialog closes the
 * making dialog and every material slot but keeps the last chosen item.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMakeDlg : UIDlgActiveBase {
    public Button btnMenu;
    public Button btnMake;
    public Button btnAllMake;
    public UIMakeMat[] makeMatList;
    public UIMakingDlg makingDlg;
    public UIMakeItemList    makeList;

    protected int m_iState;
    protected UIMakeItem                    m_makeItem;

    protected override void AwakeLogic()
    {
        base.AwakeLogic();
        if (null != btnMenu)
        {
            btnMenu.onClick.AddListener(OnClickMenu);
        }
        if(null != btnMake)
        {
            btnMake.onClick.AddListener(OnClickMake);
        }
        if(null != btnAllMake)
        {
            btnAllMake.onClick.AddListener(OnClickAllMake);
        }
    }

    /// <summary>
    /// Matches UIMakeItem.ClickEvent. Grouped toggles also report switching off, and those calls
    /// are ignored so only the newly selected item counts.
    /// </summary>
    protected void OnSelectMakeSlot(UIMakeItem _slot,bool _isOn)
    {
        if(!_isOn)
        {
            return;
        }

        // Stored before the null checks, so a null slot clears the selection and the make button
        // then does nothing.
        m_makeItem = _slot;

	    if(null == m_makeItem)
        {
            return;
        }
        if(m_makeItem.getRecord == null)
        {
            return;
        }
        // 需要资源
        for(int i = 0 ; i < makeMatList.Length; i++)
        {
            // Slots beyond the recipe's needs are closed: with four slots and two needs, slots 0
            // and 1 open and slots 2 and 3 close.
            if (i >= m_makeItem.getRecord.needItemList.Count)
            {
                makeMatList[i].Close();
            }
            else
            {
                makeMatList[i].Open(m_makeItem.getRecord.needItemList[i]);
            }
        }
    }

    protected void OnClickMenu()
    {
        Close();
    }

    protected void OnClickMake()
    {
	    if(null == m_makeItem)
        {
            return;
        }

        // A new run is refused while the making dialog is still open.
        if(makingDlg.isOpenDlg)
        {
            return;
        }

        for(int i = 0 ; i < m_makeItem.getRecord.needItemList.Count; i++)
        {
            if(m_makeItem.getRecord.needItemList[i].itemIdx == 0)
            {
                continue;
            }
        }
        // Requires a selection whose record is not null, since the making dialog reads its make
        // time.
        makingDlg.Open(m_makeItem,1);
    }

    protected void OnClickAllMake()
    {

    }

    public override void Open()
    {
        base.Open();
        SetState(0);
        makingDlg.Close();
        for(int i = 0 ; i < makeMatList.Length;i++)
        {
            makeMatList[i].Close();
        }
    }

    protected void SetState(int _state)
    {

    }

    public override void Reset()
    {
        base.Reset();
    }

    public override void Close()
    {
        base.Close();
    }

    protected override void UpdateLogic() {
        base.UpdateLogic();
    }
}
