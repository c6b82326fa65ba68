// Stand-in for uTools, the uGUI tweens (namespace uTools): a tween runs from ResetPosition() over
// delay + duration seconds of game time, sets its value each frame and fires onFinished at the end.
using UnityEngine;

namespace uTools
{
	public class uTweenPosition : uTweener
	{
		Vector3 from = Vector3.zero;
		Vector3 to = Vector3.zero;

		protected override void Sample(float factor)
		{
			transform.localPosition = from + (to - from) * factor;
		}
	}
}
