// Stand-in for the Unity engine (UnityEngine): rendering quality settings; nothing is drawn, so a setting is ignored.
namespace UnityEngine
{
	public static class QualitySettings
	{
		public static int vSyncCount { set { } }
	}
}
