/*
 * Builds a horizontal row of book entries, instantiating one prefab per call under the inherited
 * attach parent and spacing them by the inherited width.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBookItemList : UIList
{
    public void CreateItem(string _strTitle,string _strDest)
    {
        GameObject itemObj = ResUtil.CreateUI("UI/BookItem",attachParent.transform);
        if(null == itemObj)
        {
            return;
        }
        UIBookItem _item = itemObj.GetComponent<UIBookItem>();
        _item.Open(_strTitle,_strDest);
        // Count is read before the Add, so it equals the new item's index; with width 100 the
        // items land at x = -50, 50, 150.
        _item.transform.localPosition = new Vector2(width * m_itemList.Count - width * 0.5f,0);
        m_itemList.Add(_item);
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
