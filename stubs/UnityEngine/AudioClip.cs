// Stand-in for the Unity engine (UnityEngine): a sound asset (a placeholder holding no samples).
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
