// Stand-in for uTools, the uGUI tweens (namespace uTools): a tween runs from ResetPosition() over
// delay + duration seconds of game time, sets its value each frame and fires onFinished at the end.
using UnityEngine;

namespace uTools
{
	public class uTweenScale : uTweener
	{
		Vector3 from = Vector3.zero;
		Vector3 to = new Vector3(1f, 1f, 1f);

		protected override void Sample(float factor)
		{
			transform.localScale = from + (to - from) * factor;
		}
	}
}
