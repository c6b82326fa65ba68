// Stand-in for the Unity engine (UnityEngine): pixel formats of a texture.
namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
	}
}
