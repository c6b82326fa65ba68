/*
 * Vertical counterpart of the horizontal list: recipe items are stacked downward, width serves as
 * the row height, and all created toggles share the attach parent's ToggleGroup so only one recipe
 * is selected at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMakeItemList : UIList
{
    public override void Clear()
    {
        for(int i = 0 ; i < m_itemList.Count;i++)
        {
            if(null != m_itemList[i])
            {
                Destroy(m_itemList[i].gameObject);
            }
        }

        m_itemList.Clear();

        RectTransform _rect = attachParent.GetComponent<RectTransform>();
        if(null == _rect)
        {
            return;
        }
        // Default layout for an empty list: local position at the origin and a height of 320.
        _rect.localPosition = new Vector3(0,0);
        _rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,320);
    }

    public void CreateItem(MakeRecord _record,UIMakeItem.ClickEvent _onClickEvent)
    {
        GameObject itemObj = ResUtil.CreateUI("UI/MakeItem",attachParent.transform);
        if(null == itemObj)
        {
            return;
        }
        UIMakeItem _item = itemObj.GetComponent<UIMakeItem>();
        _item.Open(_record);
        _item.m_clickEvent = _onClickEvent;
        // Count is taken before the Add; with width 100 the rows sit at y = 50, -50, -150.
        _item.transform.localPosition = new Vector2(0,-width * m_itemList.Count + width * 0.5f);

        if(null != _item.btnClick)
        {
            _item.btnClick.group = attachParent.GetComponent<ToggleGroup>();
        }
        m_itemList.Add(_item);
    }

    public override void Reset()
    {
        RectTransform _rect = attachParent.GetComponent<RectTransform>();
        if(null == _rect)
        {
            return;
        }
        // One row is added beyond the items: width 100 and three items give a height of 400, and
        // the parent moves down by 200.
        float _height = width * m_itemList.Count + width;
        _rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,_height);
        Vector2 pos = new Vector3(0,0);
        pos.y = -_height * 0.5f;
        _rect.localPosition = pos;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
