/*
 * Saves which character is selected and which characters are owned, under "userdata_100". For
 * characters whose table record has purchase category peach, ownership comes from InappMgr's
 * inventory; other characters are checked against the local list. Init starts with character 1
 * selected and owned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;


//서버 저장 필요한 데이터
public class UserManagement : InfoManagement
{
    private int m_selectUserIdx = 0;

    private List<int> m_haveUserIdxList = new List<int>();

    public UserManagement()
        : base("userdata_100")
    { }

    public int GetUserIdx(int _shopIdx)
    {
        // Returns the first table record whose shop_idx matches, in the record list's enumeration
        // order, or 1 if none matches. GetUserShopIdx below falls back to 0 instead.
        foreach (var _pair in XcSingleton<TableMgr>.Instance.userTable.getRecordList)
        {
            if (_pair.Value.shop_idx == _shopIdx)
                return _pair.Value.index;
        }

        return 1;
    }
    public int GetUserShopIdx(int _userIdx)
    {
        foreach (var _pair in XcSingleton<TableMgr>.Instance.userTable.getRecordList)
        {
            if (_pair.Value.index == _userIdx)
                return _pair.Value.shop_idx;
        }

        return 0;
    }

    public bool IsHaveUser(int _index)
    {
        UserRecord _record = XcSingleton<TableMgr>.Instance.userTable.GetRecord(_index);
        // For peach characters the local list is not consulted, so SetUser still adds such an
        // index to it when the inventory reports it as not owned.
        if(_record != null && _record.charew_cat == eBUY_CAT.peach)
        {
            return InappMgr.Instance.IsHaveInven(_index);
        }


        for (int i = 0; i < m_haveUserIdxList.Count; ++i)
        {
            if (m_haveUserIdxList[i] == _index)
                return true;
        }

        return false;
    }

    public int GetHaveCount()
    {
        return m_haveUserIdxList.Count;
    }

    public void SetUser(int _index)
    {
        if (IsHaveUser(_index))
            return;

        m_haveUserIdxList.Add(_index);
    }

    public List<int> getHaveUserIdxList
    {
        get { return m_haveUserIdxList; }
    }


    public void SetSelectUserIdx(int _idx)
    {
        m_selectUserIdx = _idx;
    }

    public int getSelectUserIdx
    {
        get { return m_selectUserIdx; }
    }



    protected override void ReadData()
    {
        base.ReadData();

        // A missing or unparsable "select" key selects character 1.
        m_selectUserIdx = Get<int>("select", 1);

        m_haveUserIdxList.Clear();

        // The list is read directly because Get<T> casts values to string, which would fail on an
        // array. MiniJSON numbers come back as long.
        if (m_jsondataList.ContainsKey("userlist"))
        {
            var _listValue = m_jsondataList["userlist"];
            System.Collections.ArrayList _userList = System.Collections.ArrayList.Adapter((IList)_listValue);

            for (int i = 0; i < _userList.Count; ++i)
            {
                m_haveUserIdxList.Add((int)(long)_userList[i]);
            }
        }
    }
    protected override void WriteData()
    {
        base.WriteData();

        Set<int>("select", m_selectUserIdx.ToString());

        System.Collections.ArrayList _userList = new System.Collections.ArrayList();
        for (int i = 0; i < m_haveUserIdxList.Count; ++i)
        {
            _userList.Add(m_haveUserIdxList[i]);
        }

        // Add is safe here because base.WriteData has already cleared the dictionary, so the key
        // is not present.
        m_jsondataList.Add("userlist", _userList);
    }

    public override void Init()
    {
        base.Init();

        m_selectUserIdx = 1;

        m_haveUserIdxList.Clear();
        m_haveUserIdxList.Add(m_selectUserIdx);
    }
}
