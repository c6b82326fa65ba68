// Stand-in for the Unity engine (UnityEngine.UI): the base of UI widgets the player can press.
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}
}
