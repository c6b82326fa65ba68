/*
 * Shows live frame-rate and memory figures in two text fields while the dialog is open. Open and
 * Close run the base dialog logic first and then show or hide both fields. Each frame, Update asks
 * SystemInfoMgr to refresh its samples, reads them into formatted strings and writes those strings
 * to the fields.
 */
using UnityEngine;
using UnityEngine.UI;
using XcTool;

public class SystemInfoDlg : UIDlgActiveBase
{
    public Text m_FpsInfo;
    public Text m_MemoryInfo;

    public override void Open()
    {
        base.Open();
        m_FpsInfo.gameObject.SetActive(true);
        m_MemoryInfo.gameObject.SetActive(true);
    }

    public override void Close()
    {
        base.Close();
        m_FpsInfo.gameObject.SetActive(false);
        m_MemoryInfo.gameObject.SetActive(false);
    }

    // Use this for initialization
	void Start () {
	}
    
    // Update is called once per frame
    void Update()
    {
        // The refresh has to come before the reads below, or the labels would show the previous
        // frame's samples.
        SystemInfoMgr.Instance.Update();
        //fps
        string strFps = string.Format("FPS:{0:0}\nAVG:{1:0}\nMIN:{2:0} MAX:{3:0}\n",
                                        SystemInfoMgr.Instance.Curfps,
                                        SystemInfoMgr.Instance.Avefps,
                                        SystemInfoMgr.Instance.Minfps,
                                        SystemInfoMgr.Instance.Maxfps);
        m_FpsInfo.text = strFps;
        
        // Each count is divided by 1024 to show kilobytes, and the percentage is used over size;
        // for example, 512 KB used of 2048 KB prints as 25.0%.
        string strMemory = string.Format("mono:{0}/{1} kb({2:f1}%)\ntotal:{3}/{4} kb({5:f1}%)\n",
            SystemInfoMgr.Instance.MonoUsed / 1024.0f,
            SystemInfoMgr.Instance.MonoSize / 1024.0f,
            100.0 * SystemInfoMgr.Instance.MonoUsed / SystemInfoMgr.Instance.MonoSize,
            SystemInfoMgr.Instance.TotalUsed / 1024.0f,
            SystemInfoMgr.Instance.TotalSize / 1024.0f,
            100.0 * SystemInfoMgr.Instance.TotalUsed / SystemInfoMgr.Instance.TotalSize);
        m_MemoryInfo.text = strMemory;
    }

    
}
