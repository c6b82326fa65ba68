/*
 * Login screen: on wake it loads the data tables, and the login button loads the scene named
 * MainScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILoginDlg : MonoSingletonBase<UILoginDlg> {
    public Button   btnLogin;

    public void OnClickLogin()
    {
        Application.LoadLevel("MainScene");
    }

    public override void Awake()
    {
        base.Awake();
        XcSingleton<TableMgr>.Instance.Load();
        if(null != btnLogin)
        {
            btnLogin.onClick.AddListener(OnClickLogin);
        }
    }

	void Start () {
    }
}
