using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause menu: opening it freezes game logic and the spawner, and closing it resumes both. It also
/// carries the resume, main-menu, sound and remove-ads controls, and hides the remove-ads button
/// once inventory 0 is owned.
/// </summary>
public class UIPauseDlg : UIDlgActiveBase {
    public Button   btnReplay;
    public Button   btnMenu;
    public Toggle   toggleSound;
    public Button   btnNoShowAd;
    public uTools.uTweenScale parentScale;

    /// <summary>
    /// Returns if inventory 0 is already owned; otherwise records the purchase through the in-app
    /// manager.
    /// </summary>
    private void OnClick_NoShowAd()
    {
        if(InappMgr.Instance.IsHaveInven(0))
        {
            return;
        }

        InappMgr.Instance.SuccsesPurchase(0);
    }

    protected override void AwakeLogic()
    {
        base.AwakeLogic();
        if(null != btnReplay)
        {
            btnReplay.onClick.AddListener(OnClickRePlay);
        }
        if(null != btnMenu)
        {
            btnMenu.onClick.AddListener(OnClickMenu);
        }
        if(null != btnNoShowAd)
        {
            btnNoShowAd.onClick.AddListener(OnClick_NoShowAd);
        }
        if (null != toggleSound)
        {
            toggleSound.onValueChanged.AddListener(OnClickSound);
        }
    }

    public override void Open()
    {
        base.Open();
        
        if(null != parentScale)
        {
            parentScale.ResetPosition();
        }

        XcSingleton<GameLogicMgr>.Instance.SetPause(true);
        MonoSingletonBase<SpawnManager>.Instance.SetPause(true);

        if(null != toggleSound)
        {
            // Setting isOn fires onValueChanged when the value changes, so a mismatch runs
            // OnClickSound and resets the volumes to 0.3 and 1, or to 0.
            toggleSound.isOn = XcSingleton<SoundMgr>.Instance.getBgmVolume > 0;
        }
        ResetAdShow();
    }

    /// <summary>
    /// Only hides the button; nothing here shows it again.
    /// </summary>
    public void ResetAdShow()
    {
        if(null != btnNoShowAd&& InappMgr.Instance.IsHaveInven(0))
        {
            btnNoShowAd.gameObject.SetActive(false);
        }
    }

    public override void Close()
    {
        base.Close();
        XcSingleton<GameLogicMgr>.Instance.SetPause(false);
        MonoSingletonBase<SpawnManager>.Instance.SetPause(false);
    }

    protected override void UpdateLogic() 
    {
        base.UpdateLogic();
    }

    public void OnClickMenu()
    {
        XcSingleton<SoundMgr>.Instance.StopBGM();
        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
    }

    public void OnClickRePlay()
    {
        Close();
    }

    public void OnClickSound(bool _value)
    {
        // The toggle maps to fixed levels: on gives music 0.3 and effects 1, off mutes both.
        XcSingleton<SoundMgr>.Instance.SetBgmVolume(_value ? 0.3f :0f,true);
        XcSingleton<SoundMgr>.Instance.SetEffectSoundVolume(_value ? 1f : 0f,true);
    }
}
