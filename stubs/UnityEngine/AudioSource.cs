// Stand-in for the Unity engine (UnityEngine): plays a clip silently; a looping play lasts until Stop, any other lasts the placeholder clip's 1 s of game time.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		const float ClipLength = 1f;

		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float minDistance = 1f;
		public float spatialBlend;

		bool m_playing;
		float m_startTime;

		public bool isPlaying
		{
			get { return m_playing && null != clip && (loop || Time.time - m_startTime < ClipLength); }
		}

		public void Play()
		{
			m_playing = true;
			m_startTime = Time.time;
		}

		public void Stop() { m_playing = false; }

		public void Pause() { m_playing = false; }
	}
}
