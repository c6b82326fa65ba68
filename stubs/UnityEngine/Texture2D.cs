// Stand-in for the Unity engine (UnityEngine): a 2D image; it holds its size and no pixels (ReadPixels and Apply do nothing).
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		int m_width;
		int m_height;

		internal Texture2D() { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_width = width;
			m_height = height;
		}

		public int width { get { return m_width; } }
		public int height { get { return m_height; } }

		public void ReadPixels(Rect source, int destX, int destY) { }

		public void Apply() { }
	}
}
