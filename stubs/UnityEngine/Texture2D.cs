// Stand-in for the Unity engine (UnityEngine): a 2D image; it holds no pixels (ReadPixels and Apply do nothing, as nothing is drawn).
namespace UnityEngine
{
	public class Texture2D : Object
	{
		internal Texture2D() { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

		public void ReadPixels(Rect source, int destX, int destY) { }

		public void Apply() { }
	}
}
