// Stand-in for the Unity engine (UnityEngine.SceneManagement): the game imports this namespace but calls nothing in it; a namespace
// only exists in a compiled assembly with a public type in it, so the scene manager is declared, empty (scenes load through Application).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
