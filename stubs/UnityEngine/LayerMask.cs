// Stand-in for the Unity engine (UnityEngine): the project's named layers.
namespace UnityEngine
{
	public struct LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			switch (layerName)
			{
				case "UI": return 5;
				case "USER": return 8;
				case "MONSTER": return 9;
				case "OBJECT": return 10;
				case "TERRAIN": return 11;
			}
			return -1;
		}
	}
}
