/*
 * A singleton that owns the two persistent stores, game progress and user characters. LoadData
 * reads both from disk once, and SaveData writes both back. It also tracks a restart counter and
 * returns fixed identifier strings for ads, leaderboard, review and ad units.
 */
using UnityEngine;




public class GameInfoMgr : XcSingleton<GameInfoMgr>
{

    private bool m_isLoaded = false;

    private int m_reStartCount = 0;

    public int getReStartCount
    {
        get { return m_reStartCount; }
        set { m_reStartCount = value; }
    }

    public bool isReStart
    {
        // True for any positive restart count. GameLogicMgr.SetGameInit resets the count to 0.
        get { return 0 < m_reStartCount; }
    }

    public long serverScore = 0;

    public GameDataManagement gameData = new GameDataManagement();

    public UserManagement userData = new UserManagement();


    public GameInfoMgr()
    {

    }

    public void LoadData()
    {
        // After the first load, later calls do nothing, so in-memory changes are not replaced by
        // the file contents.
        if (m_isLoaded)
            return;

        gameData.LoadFile();
        userData.LoadFile();

        m_isLoaded = true;
    }

    public void SaveData()
    {
        gameData.SaveFile();
        userData.SaveFile();
    }

    public void Update()
    {
    }

    public string GetAdsKey()
    {
        return "YOUR_UNITY_ADS_GAME_ID";
    }

    public string GetLeaderboard()
    {
        return "YOUR_LEADERBOARD_ID";
    }

    public string GetReviewURL()
    {
        return "https://play.google.com/store/apps/details?id=com.CalviTo.PeachBlood";
    }

    public string GetBannerIdx()
    {
        return "YOUR_ADMOB_BANNER_UNIT_ID";
    }

    public string GetInterstitialIdx()
    {
        return "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    }

}
