// Stand-in for the Unity engine (UnityEngine): the Transform of a UI element, with a size.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public enum Axis
		{
			Horizontal,
			Vertical,
		}

		Vector2 m_size = new Vector2(100f, 100f);

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (Axis.Horizontal == axis)
				m_size.x = size;
			else
				m_size.y = size;
		}
	}
}
