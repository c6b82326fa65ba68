// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): a shown video plays and reports on
// a later frame that it finished.
using System;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}
}
