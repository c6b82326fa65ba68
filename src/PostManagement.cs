/*
 * PostData holds one message entry. PostManagement exposes its list directly, so callers add and
 * remove entries themselves, and nothing here saves them.
 */
using UnityEngine;
using System.Collections.Generic;

public class  PostData
{
    // 메세지 인덱스
    public int index;
    // 타입
    public int type;
    // 제목
    public string m_strDest = string.Empty;
}

public class PostManagement
{
    private List<PostData> m_dataList = new List<PostData>();

    public List<PostData> getPostList
    {
        get { return m_dataList; }
    }
}
