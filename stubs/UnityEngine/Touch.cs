// Stand-in for the Unity engine (UnityEngine): one finger on the screen in the current frame.
namespace UnityEngine
{
	public struct Touch
	{
		internal TouchPhase m_phase;
		internal Vector2 m_position;

		public TouchPhase phase { get { return m_phase; } }

		public Vector2 position { get { return m_position; } }
	}
}
