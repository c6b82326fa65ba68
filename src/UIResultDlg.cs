/*
 * Result screen that banks the round's gold when it opens and offers a paid replay, a menu exit or
 * an ad. Each open raises a restart counter that sets the replay price; once the counter exceeds
 * GameDefine.rePlay_count, the buttons hide and UpdateLogic ends the session on its own after two
 * seconds. The menu and auto-end paths go through Result to record statistics, but the replay path
 * does not.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class UIResultDlg : UIDlgActiveBase
{
    public Button btnNext;
    public Button btnMenu;
    public Text txtReplayGold;
    public Button btnUnityAds;
    public Text textUnityAdsGod;
    public Text textGold;

    private float m_time = 0f;
    private bool m_isAutoEnd = false;
    
    
    protected override void AwakeLogic ()
    {
        base.AwakeLogic ();

        if (null != btnNext) {
            btnNext.onClick.AddListener (OnClickNext);
        }
        
        if (null != btnMenu) {
            btnMenu.onClick.AddListener (OnClickMenu);
        }

        if (null != btnUnityAds)
        {
            btnUnityAds.onClick.AddListener(OnClickAds);
        }
    }
    
    void OnClickAds()
    {
        // The ad button hides as soon as it is pressed, so one open allows one ad request.
        btnUnityAds.gameObject.SetActive(false);
        GameDefine.ShowAd();
        
    }

    public override void Open()
    {
        base.Open();

        m_time = 0;

        long resultGold = GameLogicMgr.Instance.getGold;

        // Negative round gold is clamped to 0, so a lost round never reduces the saved total.
        if (resultGold < 0)
        {
            resultGold = 0;
        }
        
        GameInfoMgr.Instance.gameData.AddGold(resultGold);
        GameInfoMgr.Instance.SaveData();
        
        
        if (null != textUnityAdsGod)
        {
            textUnityAdsGod.text = GameDefine.givegold_unityad.ToString();
        }
        
        

        if (null != btnUnityAds)
        {
            btnUnityAds.gameObject.SetActive(true);
        }

        GameInfoMgr.Instance.getReStartCount++;

        // With rePlay_count 3, the fourth open is the first one to start auto-end.
        if (GameDefine.rePlay_count < GameInfoMgr.Instance.getReStartCount)
        {
            m_isAutoEnd = true;

            if (null != btnMenu)
                btnMenu.gameObject.SetActive(false);

            if (null != btnNext)
                btnNext.gameObject.SetActive(false);

            if (null != btnUnityAds)
            {
                btnUnityAds.gameObject.SetActive(false);
            }
        }

        if (null != txtReplayGold)
        {
            // Shows the price OnClickNext charges: rePlay_gold 10 on the second open shows 20.
            int rGold = GameDefine.rePlay_gold * GameInfoMgr.Instance.getReStartCount;
        
            txtReplayGold.text = rGold.ToString();
        }

        // Random.Range(0, 100) with int bounds yields 0 to 99, so the popup opens on 35 of 100
        // outcomes, unless IsHaveInven(0) is true.
        if (UnityEngine.Random.Range(0, 100) < 35 && !InappMgr.Instance.IsHaveInven(0))
        {
            AdMobMgr.Instance.OpenPopup();
        }
    }

    void Result()
    {
        GameInfoMgr.Instance.gameData.play_total_count += 1;
        
        // Only rounds scoring 5 or more add to the play count, and a play count of 5 or more
        // triggers GameDefine.ResetGiveGold.
        if (5 <= GameInfoMgr.Instance.gameData.getScore) 
        {
            GameInfoMgr.Instance.gameData.SetPlayCount(GameInfoMgr.Instance.gameData.getPlayCount + 1);

            
        }

        if (GameInfoMgr.Instance.gameData.getScore >
            GameInfoMgr.Instance.gameData.getBaseScore)
        {
            GameInfoMgr.Instance.gameData.SetBaseScore(GameInfoMgr.Instance.gameData.getScore);
        }

        if (GameInfoMgr.Instance.gameData.getPlayCount >= 5)
        {
            GameDefine.ResetGiveGold();
        }

        CloudMgr.Instance.GameResult();
        
        this.Close();
    }

    protected override void UpdateLogic()
    {
        base.UpdateLogic();

        if (null != textGold)
        {
            textGold.text = GameInfoMgr.Instance.gameData.getGold.ToString();
        }

        if (false == m_isAutoEnd)
            return;

        m_time += Time.deltaTime;

        // Open resets m_time, so the two-second wait restarts each time the dialog is shown.
        if (m_time < 2)
            return;

        Result();
        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
    }

    public void OnClickMenu()
    {
        Result();
        
        if (GameInfoMgr.Instance.gameData.getGold > 10)
        {
            // Range(0, 2) yields 0 or 1, so with more than 10 gold the next state is a coin flip
            // between select and main.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.select);
            }
            else
            {
                XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
            }
            
        }
        else
        {
            XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
        }
    }

    public void OnClickNext()
    {
        int rGold = GameDefine.rePlay_gold * GameInfoMgr.Instance.getReStartCount;

        // With too little gold the click does nothing and the dialog stays open.
        if (GameInfoMgr.Instance.gameData.getGold < rGold)
            return;

        GameInfoMgr.Instance.gameData.AddGold(-rGold);
        GameInfoMgr.Instance.SaveData();
        
        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.play);
        this.Close();
    }


}
