// Stand-in for the Unity engine (UnityEngine): the log; a warning is printed as one line.
namespace UnityEngine
{
	public static class Debug
	{
		public static void LogWarning(object message)
		{
			EngineHost.Output("[warning] " + message);
		}
	}
}
