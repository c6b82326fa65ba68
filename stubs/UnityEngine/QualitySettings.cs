// Stand-in for the Unity engine (UnityEngine): rendering quality settings; held, nothing is drawn.
namespace UnityEngine
{
	public class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}
}
