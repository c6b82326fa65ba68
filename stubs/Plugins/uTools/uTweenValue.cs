// Stand-in for uTools, the uGUI tweens (namespace uTools): a tween runs from ResetPosition() over
// delay + duration seconds of game time, sets its value each frame and fires onFinished at the end.
namespace uTools
{
	public abstract class uTweenValue : uTweener
	{
		public float from = 0f;
		public float to = 1f;
		internal float value;

		protected override void Sample(float factor)
		{
			value = from + (to - from) * factor;
		}
	}
}
