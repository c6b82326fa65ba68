// Stand-in for the Unity engine (UnityEngine.UI): a text entry box (the host's `type` sets its text).
namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		string m_text = "";

		public string text
		{
			get { return m_text; }
			set { m_text = null == value ? "" : value; }
		}
	}
}
