// Stand-in for the Unity engine (UnityEngine): a box collider (its size in local units, centred on the object).
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 localSize { get { return size; } }
	}
}
