// Stand-in for the Unity engine (UnityEngine.UI): an on/off switch; a change of isOn fires onValueChanged, and in a group turning one on turns the others off.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleEvent onValueChanged = new ToggleEvent();

		bool m_isOn;
		ToggleGroup m_group;

		public bool isOn
		{
			get { return m_isOn; }
			set
			{
				if (m_isOn == value)
					return;
				if (!value && InGroup() && !m_group.AnyOtherOn(this))
					return;		// the group keeps one toggle on
				m_isOn = value;
				if (m_isOn && InGroup())
					m_group.NotifyToggleOn(this);
				onValueChanged.Invoke(m_isOn);
			}
		}

		public ToggleGroup group
		{
			set
			{
				if (null != m_group)
					m_group.m_toggles.Remove(this);
				m_group = value;
				if (null == m_group)
					return;
				m_group.m_toggles.Add(this);
				if (m_isOn && InGroup())
					m_group.NotifyToggleOn(this);
			}
		}

		bool InGroup()
		{
			return null != m_group && gameObject.activeInHierarchy;
		}
	}
}
