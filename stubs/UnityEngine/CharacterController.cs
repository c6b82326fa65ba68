// Stand-in for the Unity engine (UnityEngine): a capsule mover (radius 0.5, height 2) on flat ground at y = 0; Move shifts the transform and keeps it above the ground, or at its depth when it was set below it.
namespace UnityEngine
{
	public class CharacterController : Collider
	{
		internal override Vector3 localSize { get { return new Vector3(1f, 2f, 1f); } }

		public void Move(Vector3 motion)
		{
			Vector3 pos = transform.position + motion;
			if (pos.y < 0f)
				pos.y = Mathf.Min(0f, transform.position.y);
			transform.position = pos;
		}
	}
}
