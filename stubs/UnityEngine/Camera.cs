// Stand-in for the Unity engine (UnityEngine): a camera; it maps screen to world 1:1 on the x/y plane (viewport = screen / Screen size) and draws nothing.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;

		// the live enabled camera tagged "MainCamera", else the first live enabled camera
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in EngineHost.s_objects)
				{
					if (go.m_destroyed || !go.activeInHierarchy)
						continue;
					Camera cam = go.GetComponent<Camera>();
					if (null == cam || !cam.enabled)
						continue;
					if (go.tag == "MainCamera")
						return cam;
					if (null == first)
						first = cam;
				}
				return first;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, Vector3.forward); }

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
		}
	}
}
