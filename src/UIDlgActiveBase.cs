/*
 * A dialog that shows and hides its own game object along with an optional list of extra objects.
 * It runs the base Open or Close first, so Reset happens before activation.
 */
using UnityEngine;

/// <summary>
/// 자기 자신의 오브젝트를 켜고 끄는 다이얼로그 
/// </summary>
public class UIDlgActiveBase : UIDlgBase
{
    //표시되는 하위 오브젝트들
    public GameObject[] childrenList;

    #region UIDlgBase
    public override void Open()
    {
        base.Open();
        gameObject.SetActive(true);
        
        SetChildrenListActive(true);
    }

    public override void Close()
    {
        base.Close();
        gameObject.SetActive(false);
        SetChildrenListActive(false);
    }
    #endregion //------------------------------------

    //모든 하위 오브젝트 활성,비활성
    public virtual void SetChildrenListActive(bool _active)
    {
        if (null == childrenList)
        {
            return;
        }

        // A null array and null entries are both skipped, so empty inspector slots cause no error.
        for (int i = 0; i < childrenList.Length; i++)
        {
            if (null == childrenList[i])
            {
                continue;
            }

            childrenList[i].SetActive(_active);
        }
    }
}
