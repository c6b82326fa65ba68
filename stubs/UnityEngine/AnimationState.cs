// Stand-in for the Unity engine (UnityEngine): one placeholder clip of an Animation, 1 s long; its time runs with game time times its speed while it plays.
namespace UnityEngine
{
	public class AnimationState
	{
		const float Length = 1f;

		float m_speed = 1f;
		float m_time;
		float m_stamp;
		bool m_playing;

		public WrapMode wrapMode = WrapMode.Once;

		internal AnimationState() { }

		// folds the time played since the last stamp into m_time
		void Fold()
		{
			if (m_playing)
				m_time += (Time.time - m_stamp) * m_speed;
			m_stamp = Time.time;
		}

		public float speed
		{
			set { Fold(); m_speed = value; }
		}

		// a Once clip stops when its time passes either end; a Loop clip keeps playing
		internal bool isPlaying
		{
			get
			{
				if (!m_playing)
					return false;
				if (WrapMode.Once != wrapMode)
					return true;
				Fold();
				if (m_time >= Length || m_time < 0f)
					Stop();
				return m_playing;
			}
		}

		// a clip already playing goes on without rewinding
		internal void Start()
		{
			if (isPlaying)
				Fold();
			else
				m_time = 0f;
			m_stamp = Time.time;
			m_playing = true;
		}

		internal void Stop()
		{
			m_playing = false;
			m_time = 0f;
		}
	}
}
