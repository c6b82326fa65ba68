using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a batch of crafts one after another, restarting the time bar for each unit and showing
/// progress as made/total.
/// </summary>
public class UIMakingDlg : UIDlgActiveBase {
    public UITimeBar timebar;
    public Text textTotalCount;

    protected int m_totalMakeCount;
    protected int m_madeCount;
    protected UIMakeItem m_makeItem;

    /// <summary>
    /// Expects an item with a record; the first bar starts at once and the text reads 0/total.
    /// </summary>
    public virtual void Open(UIMakeItem _makeItem,int _makeCount)
    {
        base.Open();
        m_makeItem = _makeItem;
        m_totalMakeCount = _makeCount;
        m_madeCount = 0;
        timebar.Open(m_makeItem.getRecord.makeTime);

        if(null != textTotalCount)
        {
            textTotalCount.text = string.Format("{0}/{1}",m_madeCount,m_totalMakeCount);
        }
    }

    protected override void UpdateLogic() 
    {
        base.UpdateLogic();
        // With a total of 1: the first bar ends, the count becomes 1 and the text 1/1, and the
        // next update closes the dialog.
        if(m_totalMakeCount <= m_madeCount)
        {
            Close();
            return;
        }

        if(timebar.isDoing)
        {
            return;
        }
        m_madeCount++;
        timebar.Open(m_makeItem.getRecord.makeTime);

        if(null != textTotalCount)
        {
            textTotalCount.text = string.Format("{0}/{1}",m_madeCount,m_totalMakeCount);
        }
    }
}
