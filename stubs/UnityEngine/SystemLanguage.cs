// Stand-in for the Unity engine (UnityEngine): the device's language.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		Japanese = 22,
		Korean = 23,
	}
}
