// Stand-in for the Unity engine (UnityEngine): an object in a scene, holding a Transform and other components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_keep;
		internal bool m_live;
		internal string m_prefab;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool live)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			m_live = live;
			if (live)
			{
				EngineHost.s_objects.Add(this);
			}
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return m_transform; } }

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get { return m_activeSelf && (null == (object)m_transform.m_parent || m_transform.m_parent.m_gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
			{
				return;
			}
			m_activeSelf = value;
			EngineHost.Refresh(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			if (c is Transform)
			{
				// a Transform kind (RectTransform) takes the place of the plain one
				((Transform)c).Replace(m_transform);
				m_components[0] = c;
				m_transform = (Transform)c;
				return c;
			}
			m_components.Add(c);
			EngineHost.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
			{
				return default(T);
			}
			T found = GetComponent<T>();
			if (null != (object)found)
			{
				return found;
			}
			foreach (Transform child in m_transform.m_children)
			{
				found = child.m_gameObject.GetComponentInChildren<T>();
				if (null != (object)found)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		private void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in m_components)
			{
				if (c is T)
				{
					list.Add((T)(object)c);
				}
			}
			foreach (Transform child in m_transform.m_children)
			{
				child.m_gameObject.Collect(list, includeInactive);
			}
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws; any string is accepted as
		/// a tag.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.s_objects)
			{
				if (go.tag == tag && !go.m_destroyed && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}
	}
}
