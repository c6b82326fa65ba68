// Stand-in for the Unity engine (UnityEngine): the platform the game runs on.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		IPhonePlayer = 8,
		Android = 11,
	}
}
