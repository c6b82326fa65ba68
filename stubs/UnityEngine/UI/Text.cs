// Stand-in for the Unity engine (UnityEngine.UI): a UI label (the host's `show` prints it).
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		string m_text = "";

		public string text
		{
			get { return m_text; }
			set { m_text = null == value ? "" : value; }
		}
	}
}
