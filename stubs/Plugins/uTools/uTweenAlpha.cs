// Stand-in for uTools, the uGUI tweens (namespace uTools): a tween runs from ResetPosition() over
// delay + duration seconds of game time, sets its value each frame and fires onFinished at the end.
using UnityEngine;
using UnityEngine.UI;

namespace uTools
{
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
}
