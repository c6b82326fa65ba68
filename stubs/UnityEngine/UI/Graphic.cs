// Stand-in for the Unity engine (UnityEngine.UI): the base of visible UI elements; it holds a colour and draws nothing.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}
}
