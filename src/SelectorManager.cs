using UnityEngine;

/// <summary>
/// Character selector of the shop. A sideways swipe on the screen scrolls through the characters
/// in shop order, and the one nearest the center is the selection; a swipe to the left brings up
/// the next one. The scroll stops at the first and the last character.
/// </summary>
public class SelectorManager : MonoBehaviour
{
    // Swipe length in screen pixels from one character to the next.
    const float m_itemWidth = 200.0f;

    public UIScreenTouch screenTouch;

    float m_scroll = 0.0f;

    int m_selectIndex = 0;

    public int getSelectIndex
    {
        get { return m_selectIndex; }
    }

    void Awake()
    {
        screenTouch.touchEventList.Add(OnScreenTouch);
    }

    void OnScreenTouch(Vector3 _dir)
    {
        int lastIndex = XcSingleton<TableMgr>.Instance.userTable.getRecordList.Count - 1;

        m_scroll = Mathf.Clamp(m_scroll - _dir.x, 0.0f, lastIndex * m_itemWidth);
        m_selectIndex = (int)Mathf.Round(m_scroll / m_itemWidth);
    }
}
