// Stand-in for the Unity engine (UnityEngine.UI): a UI picture; it holds its sprite and fill amount (0 to 1).
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite;

		float m_fillAmount = 1f;

		public float fillAmount
		{
			get { return m_fillAmount; }
			set { m_fillAmount = Mathf.Clamp01(value); }
		}
	}
}
