using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One recipe entry in the crafting list: it shows the result item's icon and name from the item
/// table and forwards its toggle changes, together with itself, to the assigned click callback.
/// </summary>
public class UIMakeItem : UIListItem {
    public Toggle btnClick;
    public Image imgIcon;
    public Text textName;
    public Item item;

    public delegate void ClickEvent(UIMakeItem _item,bool _isOn);
    public ClickEvent   m_clickEvent;

    MakeRecord          m_record;

    public MakeRecord getRecord
    {
        get 
        {
            return m_record;
        }
    }

    public void Open(MakeRecord _record)
    {
        // Stored before any check, so getRecord returns the recipe even when the result item is
        // missing from the item table and the icon and name stay unchanged.
        m_record = _record;
        if(m_record == null)
        {
            return;
        }
        ItemRecord _item = XcSingleton<TableMgr>.Instance.itemTable.GetRecord(_record.resultItem);
        if(_item == null)
        {
            return;
        }
        if(null != imgIcon)
        {
            imgIcon.sprite = ResUtil.LoadSprite(_item.iconImg);
        }

        if(null != textName)
        {
            textName.text = _item.GetName();
        }
    }

    protected void OnClickEvent(bool _isAcive)
    {
        if(m_clickEvent != null)
        {
            m_clickEvent(this,_isAcive);
        }
    }

    void Awake()
    {
        // The toggle reports both switching on and switching off, and the callback receives either
        // value.
        if(null != btnClick)
        {
            btnClick.onValueChanged.AddListener(OnClickEvent);
        }
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
