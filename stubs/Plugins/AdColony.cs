// Stand-in for the AdColony plug-in: a video of a configured zone plays and reports on a later frame
// that it was shown.
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public delegate void VideoStartedDelegate();
	public delegate void VideoFinishedDelegate(bool ad_shown);

	public static VideoStartedDelegate OnVideoStarted;
	public static VideoFinishedDelegate OnVideoFinished;

	static readonly List<string> s_zones = new List<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		s_zones.Clear();
		s_zones.AddRange(zoneIds);
		EngineHost.Output("[ad] adcolony ready");
	}

	public static bool IsVideoAvailable(string zoneId) { return s_zones.Contains(zoneId); }

	public static bool ShowVideoAd(string zoneId)
	{
		if (!IsVideoAvailable(zoneId))
			return false;

		EngineHost.Output("[ad] adcolony video played: " + zoneId);
		if (null != OnVideoStarted)
			OnVideoStarted();
		PluginCallbacks.Later(() =>
		{
			if (null != OnVideoFinished)
				OnVideoFinished(true);
		});
		return true;
	}
}
