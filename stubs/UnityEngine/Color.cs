// Stand-in for the Unity engine (UnityEngine): an RGBA colour.
namespace UnityEngine
{
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		/// <summary>
		/// Private here; Unity's Color constructor is public.
		/// </summary>
		Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		internal static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
		public static Color magenta { get { return new Color(1f, 0f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f, 1f); } }
	}
}
