// Stand-in for the Unity engine (UnityEngine): plays placeholder clips by name; each lasts 1 s at speed 1, a Loop clip repeats, a Once clip stops at its end (worked out from game time).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

		// every name has a placeholder clip
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!m_states.TryGetValue(name, out state))
				{
					state = new AnimationState();
					m_states.Add(name, state);
				}
				return state;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState state;
			return m_states.TryGetValue(name, out state) && state.isPlaying;
		}

		// stops the other clips; a clip already playing goes on without rewinding
		public bool Play(string name)
		{
			AnimationState state = this[name];
			foreach (AnimationState other in m_states.Values)
			{
				if (other != state)
					other.Stop();
			}
			state.Start();
			return true;
		}
	}
}
