// Stand-in for the Unity engine (UnityEngine): an anchor point on a rectangle (used for ad banner placement).
namespace UnityEngine
{
	public enum TextAnchor
	{
		LowerCenter = 7,
	}
}
