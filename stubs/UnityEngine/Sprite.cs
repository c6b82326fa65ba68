// Stand-in for the Unity engine (UnityEngine): a part of a texture shown by UI images (a placeholder; nothing is drawn).
namespace UnityEngine
{
	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite();
		}
	}
}
