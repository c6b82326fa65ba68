// Stand-in for the Unity engine (UnityEngine): a coroutine waits until the end of the current frame.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame
	{
	}
}
