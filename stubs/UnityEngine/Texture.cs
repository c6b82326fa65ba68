// Stand-in for the Unity engine (UnityEngine): the base of image assets.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
