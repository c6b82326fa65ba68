// Stand-in for the Unity engine (UnityEngine): keyboard keys (Escape is the Android back button).
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
	}
}
