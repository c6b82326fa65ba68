/*
 * Quit confirmation popup: opening activates it and replays its scale tween, and its close button
 * plays the button sound and then quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIQuitDlg : MonoBehaviour
{
    public Button           btnClose;
    public uTools.uTweenScale   scaleTween;

    public void Open()
    {
        this.gameObject.SetActive(true);
        scaleTween.ResetPosition();
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    public bool isOpenDlg
    {
        get 
        {
            return this.gameObject.activeSelf;
        }
    }

    void OnClickClose()
    {
        Application.Quit();
    }

    void Awake()
    {
        if(null != btnClose)
        {
            // Listeners run in the order added, so the sound plays before the quit call.
            btnClose.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
            btnClose.onClick.AddListener(OnClickClose);
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
