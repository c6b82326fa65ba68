// Stand-in for the Unity engine (UnityEngine): how an animation or sound behaves at its end.
namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
	}
}
