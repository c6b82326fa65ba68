// Stand-in for the Unity engine (UnityEngine.UI): a UI element that a mask can clip.
namespace UnityEngine.UI
{
	public abstract class MaskableGraphic : Graphic
	{
	}
}
