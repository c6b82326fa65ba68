// Stand-in for the Unity engine (UnityEngine): the base of every engine object; instance ids, names, destruction at the end of the frame, cloning.
using System;

namespace UnityEngine
{
	public class Object
	{
		private static int s_nextId = 0;

		private readonly int m_id;
		private string m_name = "";
		internal bool m_destroyed;

		internal Object()
		{
			m_id = ++s_nextId;
		}

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public int GetInstanceID() { return m_id; }

		public static void Destroy(Object obj)
		{
			EngineHost.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject;
			if (obj is Component)
			{
				go = ((Component)obj).gameObject;
			}
			if (null != go)
			{
				// Here a child marks its root as kept; Unity accepts only a root or a component on
				// one and warns otherwise.
				go.transform.root.gameObject.m_keep = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			return EngineHost.Instantiate(original, null, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return EngineHost.Instantiate(original, position, rotation);
		}

		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a);
			bool bn = IsNull(b);
			if (an || bn)
			{
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other)
		{
			if (ReferenceEquals(other, null))
			{
				return m_destroyed;
			}
			Object o = other as Object;
			return !ReferenceEquals(o, null) && this == o;
		}

		public override int GetHashCode() { return m_id; }
	}
}
