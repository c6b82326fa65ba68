// Stand-in for the Unity engine (UnityEngine): the renderer of a 3D mesh.
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
