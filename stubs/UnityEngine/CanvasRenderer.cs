// Stand-in for the Unity engine (UnityEngine): the renderer of a UI element; it holds one placeholder material.
namespace UnityEngine
{
	public class CanvasRenderer : Component
	{
		readonly Material m_material = new Material();

		public Material GetMaterial() { return m_material; }
	}
}
