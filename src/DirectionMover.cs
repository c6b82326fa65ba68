/*
 * Moves a position in a straight line each frame, unless stopped, along a direction that is either
 * aimed at a point or set directly.
 */
using UnityEngine;

public class DirectionMover : Mover
{
	protected Vector3 m_direction;
	public DirectionMover()
	{
	}
	public override void SetTarget(Vector3 pos)
	{
		m_direction = (pos - this.getPos).normalized;
	}
	public void SetDirection( Vector3 dir)
	{
		// Unlike SetTarget, the direction is stored without normalizing, so its length scales the
		// step.
		m_direction = dir;
	}
	public override void Update ()
	{
		if (this.isStop) {
			return;
		}
		m_delta = m_direction * this.getMoveSpeed * Time.deltaTime;  
		this.SetPos (this.getPos + m_delta);
	}
}
