// Stand-in for uTools, the uGUI tweens (namespace uTools): a tween runs from ResetPosition() over
// delay + duration seconds of game time, sets its value each frame and fires onFinished at the end.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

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

	public abstract class uTweenValue : uTweener
	{
		public float from = 0f;
		public float to = 1f;
		public float value;

		protected override void Sample(float factor)
		{
			value = from + (to - from) * factor;
		}
	}

	/// <summary>Sets the alpha of the Graphic on its object, if there is one.</summary>
	public class uTweenAlpha : uTweenValue
	{
		protected override void Sample(float factor)
		{
			base.Sample(factor);
			Graphic graphic = GetComponent<Graphic>();
			if (null != graphic)
			{
				Color c = graphic.color;
				c.a = value;
				graphic.color = c;
			}
		}
	}

	public class uTweenScale : uTweener
	{
		public Vector3 from = Vector3.zero;
		public Vector3 to = new Vector3(1f, 1f, 1f);

		protected override void Sample(float factor)
		{
			transform.localScale = from + (to - from) * factor;
		}
	}

	public class uTweenPosition : uTweener
	{
		public Vector3 from = Vector3.zero;
		public Vector3 to = Vector3.zero;

		protected override void Sample(float factor)
		{
			transform.localPosition = from + (to - from) * factor;
		}
	}
}
