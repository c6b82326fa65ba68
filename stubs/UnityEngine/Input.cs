// Stand-in for the Unity engine (UnityEngine): mouse, touch and key state for the current frame, as the host set it.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static Vector3 s_nextPosition;
		internal static bool s_nextHeld;
		internal static readonly HashSet<KeyCode> s_nextKeys = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
		private static Vector3 s_position;
		private static Vector3 s_lastPosition;
		private static bool s_held;
		private static bool s_down;
		private static bool s_up;

		/// <summary>
		/// Ignored here; in Unity this setter turns multi-touch on or off.
		/// </summary>
		public static bool multiTouchEnabled { set { } }

		public static Vector3 mousePosition { get { return s_position; } }

		// one touch while the button is held, and in the frame it is let go (Ended)
		public static int touchCount { get { return s_held || s_up ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			Touch touch = new Touch();
			touch.m_position = s_position;
			if (s_down)
			{
				touch.m_phase = TouchPhase.Began;
			}
			else if (s_up)
			{
				touch.m_phase = TouchPhase.Ended;
			}
			else
			{
				touch.m_phase = s_position == s_lastPosition ? TouchPhase.Stationary : TouchPhase.Moved;
			}
			return touch;
		}

		public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }

		/// <summary>
		/// Only button 0 ever reads true in these three; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return 0 == button && s_held; }

		public static bool GetMouseButtonDown(int button) { return 0 == button && s_down; }

		public static bool GetMouseButtonUp(int button) { return 0 == button && s_up; }

		internal static void BeginFrame()
		{
			bool was = s_held;
			s_lastPosition = s_position;
			s_position = s_nextPosition;
			s_held = s_nextHeld;
			s_down = s_held && !was;
			s_up = !s_held && was;
			s_keys.Clear();
			s_keys.UnionWith(s_nextKeys);
			s_nextKeys.Clear();
		}

		internal static void Reset()
		{
			s_nextPosition = s_position = s_lastPosition = Vector3.zero;
			s_nextHeld = s_held = s_down = s_up = false;
			s_nextKeys.Clear();
			s_keys.Clear();
		}
	}
}
