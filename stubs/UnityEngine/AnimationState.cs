// Stand-in for the Unity engine (UnityEngine): one placeholder clip of an Animation (1 s long); its time runs with game time while it plays.
namespace UnityEngine
{
	public class AnimationState
	{
		readonly string m_name;
		float m_speed = 1f;
		float m_time;
		float m_stamp;
		internal bool m_playing;

		public WrapMode wrapMode = WrapMode.Once;

		internal AnimationState(string name) { m_name = name; }

		public string name { get { return m_name; } }

		public float length { get { return 1f; } }

		// folds the time played since the last stamp into m_time
		void Fold()
		{
			if (m_playing)
				m_time += (Time.time - m_stamp) * m_speed;
			m_stamp = Time.time;
		}

		public float speed
		{
			get { return m_speed; }
			set { Fold(); m_speed = value; }
		}

		public float time
		{
			get { Fold(); return m_time; }
			set { m_time = value; m_stamp = Time.time; }
		}

		// a Once (or Default) clip stops when its time passes either end; other modes keep playing
		internal bool isPlaying
		{
			get
			{
				if (!m_playing)
					return false;
				if (WrapMode.Once != wrapMode && WrapMode.Default != wrapMode)
					return true;
				float t = time;
				if (t >= length || t < 0f)
				{
					m_playing = false;
					m_time = 0f;
				}
				return m_playing;
			}
		}

		internal void Start()
		{
			if (isPlaying)
				Fold();
			else
				time = 0f;
			m_playing = true;
		}

		internal void Stop()
		{
			m_playing = false;
			m_time = 0f;
		}
	}
}
