// Stand-in for the Unity engine (UnityEngine): a material; it holds its render queue and draws nothing.
namespace UnityEngine
{
	public class Material : Object
	{
		public int renderQueue = 2000;
	}
}
