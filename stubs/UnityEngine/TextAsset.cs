// Stand-in for the Unity engine (UnityEngine): the contents of a file under Resources.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		private readonly byte[] m_bytes;

		internal TextAsset(byte[] bytes)
		{
			m_bytes = bytes;
		}

		public byte[] bytes { get { return m_bytes; } }
	}
}
