// Stand-in for the Unity engine (UnityEngine): game time, advanced by the host's fixed frame step.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		internal static float time { get; set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}
}
