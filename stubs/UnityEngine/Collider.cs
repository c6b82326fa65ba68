// Stand-in for the Unity engine (UnityEngine): the base of colliders; its bounds follow the object's world position and scale.
namespace UnityEngine
{
	public class Collider : Component
	{
		// the collider's box size in local units, before the object's scale; the box is centred on the object
		internal virtual Vector3 localSize { get { return Vector3.one; } }

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 z = localSize;
				Vector3 center = transform.position;
				Vector3 size = new Vector3(Mathf.Abs(z.x * s.x), Mathf.Abs(z.y * s.y), Mathf.Abs(z.z * s.z));
				return new Bounds(center, size);
			}
		}
	}
}
