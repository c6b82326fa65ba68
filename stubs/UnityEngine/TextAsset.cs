// Stand-in for the Unity engine (UnityEngine): the contents of a file under Resources.
using System.Text;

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

		public string text { get { return Encoding.UTF8.GetString(m_bytes); } }
	}
}
