// Stand-in for the Unity engine (UnityEngine): the base of colliders; its bounds follow the object's world position and scale.
namespace UnityEngine
{
	public class Collider : Component
	{
		// the collider's box in local units, before the object's scale
		internal virtual Vector3 localCenter { get { return Vector3.zero; } }
		internal virtual Vector3 localSize { get { return Vector3.one; } }

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 c = localCenter;
				Vector3 z = localSize;
				Vector3 center = transform.position + new Vector3(c.x * s.x, c.y * s.y, c.z * s.z);
				Vector3 size = new Vector3(Mathf.Abs(z.x * s.x), Mathf.Abs(z.y * s.y), Mathf.Abs(z.z * s.z));
				return new Bounds(center, size);
			}
		}
	}
}
