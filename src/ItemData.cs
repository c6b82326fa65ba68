/*
 * ItemData wraps one table index. ItemManagement keeps a duplicate-free list of items plus an
 * equipped index, persisted through Management's JSON dictionary: "equipidx" as a string and
 * "itemlist" as an array of integers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


//서버 저장 필요한 데이터
public class ItemData{
    public int tableIdx;

    public ItemData(int _tableIdx)
    {
        tableIdx = _tableIdx;
    }
}

//서버 저장 필요한 데이터
public class ItemManagement : Management
{
    protected int m_equipIdx;
    protected List<ItemData> m_itemList = new  List<ItemData>();


    public ItemManagement()
        : base()
    {
        m_version = 1;
    }

    public void SetEquipIdx(int _idx)
    {
        m_equipIdx = _idx;
    }
    public int getEquipIdx
    {
        get { return m_equipIdx; }
    }

    public List<ItemData> getItemList
    {
        get { return m_itemList; }
    }

    public virtual bool IsHaveItem(int _tableIdx)
    {
        for (int i = 0; i < m_itemList.Count; ++i)
        {
            if (m_itemList[i].tableIdx == _tableIdx)
                return true;
        }
        return false;
    }

    public virtual void SetItem(int _tableIdx)
    {
        if (IsHaveItem(_tableIdx))
            return;

        // SetItem ignores indices already owned, so reading a list with repeats keeps one entry
        // each.
        m_itemList.Add(new ItemData(_tableIdx));
    }

    public override void ReadData()
    {
        base.ReadData();

        int _idx = 0;
        Converter.Convert(ref _idx, m_dataList, "equipidx");
        SetEquipIdx(_idx);

        // Without an "itemlist" key, the current list stays as it is.
        if (m_dataList.ContainsKey("itemlist"))
        {
            var _listValue = m_dataList["itemlist"];
            System.Collections.ArrayList _itemList = System.Collections.ArrayList.Adapter((IList)_listValue);

            for (int i = 0; i < _itemList.Count; ++i)
            {
                // MiniJSON parses whole numbers as long, so the boxed value is unboxed as long and
                // then narrowed to int.
                SetItem((int)(long)_itemList[i]);
            }
        }
    }
    public override void WriteData()
    {
        base.WriteData();

        m_dataList.Add("equipidx", m_equipIdx.ToString());

        var _itemlist = new System.Collections.ArrayList();
        for (int i = 0; i < m_itemList.Count; ++i)
        {
            _itemlist.Add(m_itemList[i].tableIdx);
        }
        m_dataList.Add("itemlist", _itemlist);
    }

    public override void Init()
    {
        base.Init();

        // Init resets only the equipped index and leaves the item list unchanged.
        m_equipIdx = 0;
    }
}
