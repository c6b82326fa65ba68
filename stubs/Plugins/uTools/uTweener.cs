// Stand-in for uTools, the uGUI tweens (namespace uTools): a tween runs from ResetPosition() over
// delay + duration seconds of game time, sets its value each frame and fires onFinished at the end.
using UnityEngine;
using UnityEngine.Events;

namespace uTools
{
	public abstract class uTweener : MonoBehaviour
	{
		public float delay = 0f;
		public float duration = 1f;
		public UnityEvent onFinished = new UnityEvent();

		bool m_running = false;
		float m_time = 0f;

		public void ResetPosition()
		{
			m_running = true;
			m_time = 0f;
			Sample(0f);
		}

		protected void Update()
		{
			if (!m_running)
				return;

			m_time += Time.deltaTime;
			if (m_time < delay)
				return;

			float factor = duration > 0f ? (m_time - delay) / duration : 1f;
			if (factor < 1f)
			{
				Sample(factor);
				return;
			}

			m_running = false;
			Sample(1f);
			onFinished.Invoke();
		}

		protected abstract void Sample(float factor);
	}
}
