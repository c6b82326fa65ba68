// Stand-in for the Unity engine (UnityEngine): what a ray cast hit (physics here hits nothing, so it stays empty).
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; }
		public Collider collider { get; }
	}
}
