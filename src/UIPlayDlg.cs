using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In-game HUD singleton. It wires the pause and screenshot buttons, fades a smoke overlay in and
/// out, refreshes the score text only when the score changes, and routes Escape and application
/// pause to the result, screenshot and pause dialogs. UIJoystick uses its uiCamera to map the
/// pointer, and UpdateJoystick opens the joystick where a press starts outside the UI.
/// </summary>
public class UIPlayDlg : MonoSingletonBase<UIPlayDlg> {
    public Button       btnPause;
    public Image        imgSmog;
    public Camera       uiCamera;
    public Button       btnPicture;
    public Text         textScore;
    public uTools.uTweenScale   scoreTween;
    public UIJoystick           joystickDlg;
    public UIPauseDlg           pauseDlg;
    public UIResultDlg          resultDlg;
    public UIScreenShotDlg      screenShotDlg;

    /// <summary>
    /// Starting at -100 makes the first Update see a difference and write the score text.
    /// </summary>
    private long m_gold = -100L;
    private long m_score = -100L;

    #region 烟雾
    protected float         m_smogTime;
    protected TargetValue   m_TargetSmog = new TargetValue();
    protected bool          m_smogBegin = true;
    #endregion

    public void SetScore()
    {
        if(null != scoreTween)
        {
            scoreTween.ResetPosition();
        }
    }

    /// <summary>
    /// Showing starts a fade of alpha from 0 to 1 with time 2; Update then holds, fades back out
    /// and hides the image.
    /// </summary>
    public void SetImgSmog(bool _active)
    {
        if(null == imgSmog)
        {
            return;
        }
        imgSmog.gameObject.SetActive(_active);
        if(_active)
        {
            m_TargetSmog.SetValue(0f);
            m_TargetSmog.SetTarget(1f);
            m_TargetSmog.SetTime(2f);
            m_smogTime = 0f;
            m_smogBegin = true;
        }
    }

    protected void OnClickPause()
    {
        if(null != pauseDlg)
        {
            pauseDlg.Open();
        }
    }

    public void UpdateJoystick()
    {
        if(null == uiCamera)
        {
            return;
        }

        if(null == joystickDlg)
        {
            return;
        }

        Vector3 mousePos = Vector3.zero;

        if(Input.GetMouseButtonDown(0))
        {
            mousePos= Input.mousePosition;
            Ray _ray = uiCamera.ScreenPointToRay(mousePos);

            // Presses that land on a UI rect are left to the UI and open no joystick.
            if(InputMgr.IsCheckUIRect(_ray))
            {
                return;
            }

            if(null != joystickDlg && !joystickDlg.isOpenDlg)
            {
                // The ray origin is passed as a Vector2, so its z is dropped; the joystick then
                // follows the press itself while the button stays down.
                joystickDlg.Open(_ray.origin);
            }
        }
    }

    /// <summary>
    /// Resets the screen for a new round: smoke hidden, pause, joystick and result dialogs closed,
    /// then the music at sound/theme2 starts.
    /// </summary>
    public void Open()
    {
        this.gameObject.SetActive(true);
        SetImgSmog(false);
        pauseDlg.Close();
        // Closing the joystick also fires its stop callback.
        joystickDlg.Close();
        resultDlg.Close();
        XcSingleton<SoundMgr>.Instance.PlayBGM("sound/theme2");
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    public override void Awake()
    {
        base.Awake();
        XcSingleton<TableMgr>.Instance.Load();
        if(null != btnPause)
        {
            btnPause.onClick.AddListener(OnClickPause);
        }

        if(null != btnPicture)
        {
            btnPicture.onClick.AddListener(OnClick_picture);
        }
    }

    void OnClick_picture()
    {
        screenShotDlg.Open();
    }

	/// <summary>
	/// Activating the screenshot dialog's object runs its Awake, which hides its preview and wires
	/// its buttons, and allows it to start its capture coroutine later.
	/// </summary>
	void Start () {
        if(null != screenShotDlg)
        {
            screenShotDlg.gameObject.SetActive(true);
        }
	}
	
	void Update () {

        if(null != imgSmog && imgSmog.gameObject.activeSelf)
        {
            m_TargetSmog.Update();
            Color _color = imgSmog.color;
            _color.a = m_TargetSmog.getValue;
            imgSmog.color = _color;
            if(m_smogBegin)
            {
                // The half-second hold is counted only after the fade-in has finished.
                if(!m_TargetSmog.isMoveing)
                {
                    m_smogTime += Time.deltaTime;
                    if(m_smogTime > 0.5f)
                    {
                        m_smogBegin = false;
                        // The fade-out runs from 1 to 0 with the same time, and once it stops the
                        // overlay is hidden.
                        m_TargetSmog.SetValue(1f);
                        m_TargetSmog.SetTarget(0f);
                        m_TargetSmog.SetTime(2f);
                    }
                }
            }
            else
            {
                if(!m_TargetSmog.isMoveing)
                {
                    SetImgSmog(false);
                }                
            }
        }

        if(m_score != XcSingleton<GameInfoMgr>.Instance.gameData.getScore)
        {
            m_score = XcSingleton<GameInfoMgr>.Instance.gameData.getScore;
            if(null != textScore)
            {
                textScore.text = MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getScore);
            }
        }
        ExitUpdate();
	}

    private void OnApplicationPause(bool pause)
    {
        if(null != resultDlg && resultDlg.isOpenDlg)
        {
            return;
        }

        // An open result dialog or screenshot preview is not covered by the pause dialog.
        if(screenShotDlg.isOpen)
        {
            return;
        }

        // Only a pause event opens the dialog; resuming leaves it open for the player to close.
        if (pause && !pauseDlg.isOpenDlg)
        {
            pauseDlg.Open();
        }

    }


    /// <summary>
    /// Escape priority: with the result dialog open nothing happens, an open screenshot preview
    /// closes, otherwise the pause dialog toggles.
    /// </summary>
    public void ExitUpdate()
    {
        if(!Input.GetKeyDown(KeyCode.Escape))
        {
            return;
        }

        if(resultDlg.isOpenDlg)
        {
            return;
        }

        if(screenShotDlg.isOpen)
        {
            screenShotDlg.Close();
            return;
        }

        if(pauseDlg.isOpenDlg)
        {
            pauseDlg.Close();
        }
        else
        {
            pauseDlg.Open();
        }
    }

}
