using UnityEngine;

/// <summary>
/// 다이얼로그의 베이스 클레스  
/// </summary>
public abstract class UIDlgBase : MonoBase
{
    protected UIDlgBase() { }
    //다이얼로그가 열렸는지 체크
    public bool isOpenDlg
    {
        get
        {
            // Open means the object itself is active; a parent being inactive does not count.
            return gameObject.activeSelf;
        }
    }

    //------------------------
    /// <summary>
    /// 열기
    /// </summary>
    public virtual void Open()
    {
        // Every Open runs Reset first, so subclasses put per-opening setup in Reset.
        Reset();
    }

    /// <summary>
    /// 닫기
    /// </summary>
    public virtual void Close()
    {
    }

    /// <summary>
    /// 리셋 
    /// </summary>
    public virtual void Reset()
    { 
    }
}
