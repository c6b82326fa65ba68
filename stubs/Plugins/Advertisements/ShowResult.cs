// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): a shown video plays and reports on
// a later frame that it finished.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Finished
	}
}
