// Stand-in for the Unity engine (UnityEngine): the running application: paths, platform, level loads, URLs and quitting.
namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath { get; set; }
		public static string persistentDataPath { get; set; }
		/// <summary>
		/// Fixed answers, unlike Unity, which reports the build's real version, platform and system
		/// language.
		/// </summary>
		public static string version { get { return "1.0"; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static int targetFrameRate { set { } }

		public static void LoadLevel(string name)
		{
			EngineHost.RequestLevel(name, null);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			EngineHost.RequestLevel(name, op);
			return op;
		}

		public static void OpenURL(string url)
		{
			EngineHost.Output("[url] " + url);
		}

		public static void Quit()
		{
			EngineHost.Output("[quit]");
			EngineHost.QuitRequested = true;
		}
	}
}
