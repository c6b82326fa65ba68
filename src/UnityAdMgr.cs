/*
 * Shows Unity Ads and gives gold when an ad is watched to the end.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdMgr : XcSingleton<UnityAdMgr>
{
	public UnityAdMgr()
	{	
	}

    bool m_isInit = false;

    public void Init()
    {
        if (Advertisement.isSupported)
        {
            // Marked initialised only on supported platforms, so elsewhere Show keeps retrying
            // Init and always returns false.
            m_isInit = true; 
            Advertisement.Initialize(XcSingleton<GameInfoMgr>.Instance.GetAdsKey(), false);
        }
        else
        {
        }
    }

    public bool Show()
    {
        // Check if UnityAds ready before calling Show method:
        if (!m_isInit)
        {
            // The first call only starts initialisation; the ad is shown on a later call once it
            // is ready.
            Init();

            return false;
        }

        if (!Advertisement.IsReady())
        {
            return false;
        }

        // If the ad is not shown already:
        if (Advertisement.isShowing)
        {
            return false;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = (ShowResult result) =>
        {
            // Only a finished view adds GameDefine.givegold_unityad gold and saves; skipped or
            // failed views give nothing. Show's true means the ad was started, not that a reward
            // was given.
            if (result == ShowResult.Finished)
            {
                XcSingleton<GameInfoMgr>.Instance.gameData.AddGold(GameDefine.givegold_unityad);
                XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();
            }
            else
            {
            }
        };

        Advertisement.Show(null , options);

        return true;
    }
}
