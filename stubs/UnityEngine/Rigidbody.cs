// Stand-in for the Unity engine (UnityEngine): a physics body (physics does not run; it holds its flag).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
	}
}
