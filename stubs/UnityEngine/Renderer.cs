// Stand-in for the Unity engine (UnityEngine): the base of renderers; it holds its materials (one placeholder) and draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_materials = new Material[] { new Material() };

		public Material[] materials
		{
			get { return m_materials; }
		}
	}
}
