/*
 * Keeps the first uGuiMgr to awake as a static instance that survives scene loads, and opens or
 * closes the debug dialog it references. Start hides that dialog.
 */
using UnityEngine;
using XcTool;

// ui 관리 준비중 

public class uGuiMgr : MonoBehaviour
{
    public DebugDlg m_DebugDlg;

    //--------------------------------
    private static uGuiMgr m_kInstance = null;
    public static uGuiMgr Instance
    {
        get
        {
            return m_kInstance;
        }
    }
    
    //-------------------
    // debug
    public void OpenDebugDlg()
    {
        if (null == m_DebugDlg)
        {
            return;
        }
        m_DebugDlg.Open();
    }
    
    public void CloseDebugDlg()
    {
        if (null == m_DebugDlg)
        {
            return;
        }
        m_DebugDlg.Close();
    }

    //-------------------
    // 1.baseroot start

    void Awake()
    {
        // A later copy leaves the instance unchanged and is not marked to survive scene loads, but
        // it still stays in its own scene.
        if (null != m_kInstance)
        {
            return;
        }

        DontDestroyOnLoad(gameObject);
        m_kInstance = this;
    }

    void Start()
    {
        CloseDebugDlg();
    }

    #region Update

    void Update()
    {
    }
   #endregion
}
