// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): a shown video plays and reports on
// a later frame that it finished.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool s_initialized = false;

		public static bool isSupported { get { return true; } }

		public static bool isShowing { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			s_initialized = true;
			EngineHost.Output("[ad] unity ads ready");
		}

		public static bool IsReady() { return s_initialized; }

		public static void Show(string placementId, ShowOptions options)
		{
			isShowing = true;
			EngineHost.Output("[ad] unity ads video played");
			PluginCallbacks.Later(() =>
			{
				isShowing = false;
				if (null != options && null != options.resultCallback)
					options.resultCallback(ShowResult.Finished);
			});
		}
	}
}
