// Stand-in for the Unity engine (UnityEngine): editor debug drawing; nothing is drawn.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { set { } }

		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
