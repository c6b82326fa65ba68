// Stand-in for the Unity engine (UnityEngine): a coroutine waits this many seconds of scaled game time.
namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}
}
