// Stand-in for the Unity engine (UnityEngine): the Transform of a UI element; UI is not laid out, so setting its size changes nothing.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public enum Axis
		{
			Horizontal,
			Vertical,
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size) { }
	}
}
