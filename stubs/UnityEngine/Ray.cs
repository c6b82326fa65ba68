// Stand-in for the Unity engine (UnityEngine): a ray with an origin and a unit direction.
namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_origin;
		Vector3 m_direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_origin = origin;
			m_direction = direction.normalized;
		}

		public Vector3 origin { get { return m_origin; } }
		internal Vector3 direction { get { return m_direction; } }
	}
}
