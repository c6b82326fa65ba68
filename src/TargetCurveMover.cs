/*
 * Moves along an arc to a target by sampling ten points of a MathUtil.GetBezier3 curve and walking
 * them in order, stopping at the last one.
 */
using UnityEngine;


//--------------------------------------------------------------------------------
public class TargetCurveMover : Mover
{
	private Vector3[] m_path = null;
	private int m_iPathIndex = 0;

	//--------------------------------------
	public override void SetTarget( Vector3 _target )
	{
		m_target = _target;
		m_path = new Vector3[10];

		Vector3 center = Vector3.zero;
		center = (getPos + m_target) * 0.5f;
		Vector3 v = Vector3.Cross( (m_target-getPos).normalized, Vector3.down);
		// For a level move, d points straight up, so the control point sits 2 units above the
		// midpoint; for example, from (0,0,0) to (10,0,0) it is (5,2,0).
		Vector3 d = Vector3.Cross( (m_target-getPos).normalized, v );		
		d *= 2.0f;
		center = center + d;

		for ( int i=0; i<10; ++i ){ 
			m_path[i] = MathUtil.GetBezier3( getPos, center, m_target, (i+1)*0.1f );
		}
		m_iPathIndex = 0;
		// From here on, m_target holds the current waypoint, so getTarget returns that waypoint
		// rather than the final target.
		m_target = m_path[0];
	}

	//--------------------------------------
	public override void Update()
	{
		if ( isStop )
			return;

		float moveSpeed = getMoveSpeed * Time.deltaTime;

		Vector3 direction = this.m_target - getPos;
		if (moveSpeed < direction.magnitude) {
			m_delta = direction.normalized * moveSpeed;
			SetPos(getPos + m_delta);
		}
		else {
			m_delta = direction;
			SetPos(getPos + m_delta);

			++m_iPathIndex;
			if (m_path.Length > m_iPathIndex) {
				m_target = m_path [m_iPathIndex];
			}
			else {
				Stop();
			}
		}
	}

}
