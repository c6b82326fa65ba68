/*
 * Base for item lists. It keeps the created items, sizes the attach parent to fit them and moves a
 * selection marker onto the chosen item, while subclasses create the items and use width as the
 * spacing per item.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIList : MonoBehaviour {
    public GameObject           attachParent;
    public GameObject           selectImg;
    public GameObject           listAttackParent;
    public float                width;

    public List<UIListItem>      m_itemList = new List<UIListItem>();

    public virtual void Open()
    {
        SetSelectSlot(null);
    }

    /// <summary>
    /// A null selection hides the marker; otherwise the marker takes the item's world position, so
    /// the item needs a RectTransform.
    /// </summary>
    public virtual void SetSelectSlot(UIListItem _select)
    {
        if(null == _select)
        {
            if(null != selectImg)
            {
                selectImg.SetActive(false);
            }
            return;
        }

        if(null != selectImg)
        {
            selectImg.SetActive(true);
            selectImg.GetComponent<RectTransform>().position = _select.gameObject.GetComponent<RectTransform>().position;
        }
    }

    /// <summary>
    /// Destroys every item object, then restores the attach parent to its default local position
    /// (0, 15) and a width of 586.
    /// </summary>
    public virtual void Clear()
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
        _rect.localPosition = new Vector3(0,15);
        _rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,586);
    }

    public virtual void Reset()
    {
        RectTransform _rect = attachParent.GetComponent<RectTransform>();
        if(null == _rect)
        {
            return;
        }
        // One slot is added beyond the items: width 100 with three items gives 400, and the parent
        // is shifted right by 200.
        float _width = width * m_itemList.Count + width;
        _rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,_width);
        Vector2 pos = new Vector3(0,15);
        pos.x = _width * 0.5f;
        _rect.localPosition = pos;
    }
}
