// Stand-in for the Unity engine (UnityEngine.UI): keeps at most one of its toggles on.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class ToggleGroup : MonoBehaviour
	{
		internal readonly List<Toggle> m_toggles = new List<Toggle>();

		internal void NotifyToggleOn(Toggle toggle)
		{
			foreach (Toggle other in m_toggles.ToArray())
			{
				if (other != toggle)
					other.isOn = false;
			}
		}

		internal bool AnyOtherOn(Toggle toggle)
		{
			foreach (Toggle other in m_toggles)
			{
				if (other != toggle && other.isOn)
					return true;
			}
			return false;
		}
	}
}
