// Stand-in for the Unity engine (UnityEngine): a running coroutine of a MonoBehaviour; another coroutine can wait for it to end.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour m_owner;
		private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		private object m_wait;
		private int m_frame;
		private float m_until;
		internal bool m_done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_stack.Push(routine);
		}

		internal bool atEndOfFrame { get { return m_wait is WaitForEndOfFrame; } }

		// whether the coroutine goes on in this frame's coroutine pass (never in the frame it yielded)
		internal bool ready
		{
			get
			{
				if (m_frame >= EngineHost.s_frame)
				{
					return false;
				}
				if (m_wait is WaitForSeconds)
				{
					return Time.time >= m_until - 0.0001f; // float sums of the frame step drift a little
				}
				if (m_wait is AsyncOperation)
				{
					return ((AsyncOperation)m_wait).m_done;
				}
				if (m_wait is Coroutine)
				{
					return ((Coroutine)m_wait).m_done;
				}
				return true;
			}
		}

		// runs the coroutine to its next yield; a yielded IEnumerator runs nested until it ends
		internal void Step()
		{
			while (m_stack.Count > 0)
			{
				IEnumerator top = m_stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					string method = top.GetType().Name;
					int close = method.IndexOf('>');
					if (method.StartsWith("<") && close > 0)
					{
						method = method.Substring(1, close - 1);
					}
					EngineHost.Report(m_owner.GetType().Name + "." + method, e);
					m_done = true;
					return;
				}
				if (!more)
				{
					m_stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					m_stack.Push((IEnumerator)y);
					continue;
				}
				m_wait = y;
				m_frame = EngineHost.s_frame;
				if (y is WaitForSeconds)
				{
					m_until = Time.time + ((WaitForSeconds)y).m_seconds;
				}
				return;
			}
			m_done = true;
		}
	}
}
