// Stand-in for the Unity engine (UnityEngine): a level load in progress; a coroutine yielding it waits until the level is loaded.
namespace UnityEngine
{
	public class AsyncOperation
	{
		internal bool m_done;
	}
}
