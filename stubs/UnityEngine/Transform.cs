// Stand-in for the Unity engine (UnityEngine): position, rotation and scale of a GameObject and its place in the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		private Vector3 m_localPosition = Vector3.zero;
		private Quaternion m_localRotation = Quaternion.identity;
		private Vector3 m_localScale = Vector3.one;

		internal Transform() { }

		internal void Replace(Transform old)
		{
			m_localPosition = old.m_localPosition;
			m_localRotation = old.m_localRotation;
			m_localScale = old.m_localScale;
			m_parent = old.m_parent;
			if (null != (object)m_parent)
			{
				m_parent.m_children[m_parent.m_children.IndexOf(old)] = this;
			}
			m_children.AddRange(old.m_children);
			foreach (Transform child in m_children)
			{
				child.m_parent = this;
			}
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		internal Transform root
		{
			get { return null == (object)m_parent ? this : m_parent.root; }
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			if (null != (object)m_parent)
			{
				m_parent.m_children.Remove(this);
			}
			m_parent = p;
			if (null != (object)p)
			{
				p.m_children.Add(this);
			}
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = null == (object)p ? Vector3.one : p.lossyScale;
				m_localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			EngineHost.Refresh(m_gameObject);
		}

		public Vector3 localPosition
		{
			get { return m_localPosition; }
			set { m_localPosition = value; }
		}

		/// <summary>
		/// Reading localRotation is internal in this stub, unlike Unity, where game code can read
		/// it as well as set it.
		/// </summary>
		public Quaternion localRotation
		{
			internal get { return m_localRotation; }
			set { m_localRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_localScale; }
			set { m_localScale = value; }
		}

		public Vector3 position
		{
			get { return null == (object)m_parent ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = null == (object)m_parent ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return null == (object)m_parent ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = null == (object)m_parent ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		internal Vector3 lossyScale
		{
			get
			{
				if (null == (object)m_parent)
				{
					return m_localScale;
				}
				Vector3 ps = m_parent.lossyScale;
				return new Vector3(ps.x * m_localScale.x, ps.y * m_localScale.y, ps.z * m_localScale.z);
			}
		}

		/// <summary>
		/// TransformPoint is private in this stub, unlike Unity, where it is public.
		/// </summary>
		Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = m_localPosition + m_localRotation * new Vector3(p.x * m_localScale.x, p.y * m_localScale.y, p.z * m_localScale.z);
			return null == (object)m_parent ? local : m_parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = null == (object)m_parent ? p : m_parent.InverseTransformPoint(p);
			Vector3 r = Quaternion.Inverse(m_localRotation) * (q - m_localPosition);
			return new Vector3(r.x / m_localScale.x, r.y / m_localScale.y, r.z / m_localScale.z);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.m_children)
				{
					if (child.m_gameObject.name == part)
					{
						next = child;
						break;
					}
				}
				if (null == (object)next)
				{
					return null;
				}
				t = next;
			}
			return t;
		}
	}
}
