/*
 * Walks the waypoints in m_path toward each one at getMoveSpeed, stopping after the last. The
 * target passed to SetTarget is replaced by the first waypoint.
 */
using UnityEngine;
using System.Collections.Generic;


//--------------------------------------------------------------------------------
public class TargetNavPathMover : Mover
{
	protected List<Vector3> m_path = null;
	private int m_iPathIndex = 0;

	//--------------------------------------
	public override void SetTarget( Vector3 _target )
	{
		base.SetTarget(_target);
		m_iPathIndex = 0;
		// m_path must hold at least one point before SetTarget is called.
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
			SetPos(getPos + direction);

			++m_iPathIndex;
			if (m_path.Count > m_iPathIndex) {
				m_target = m_path [m_iPathIndex];
			}
			else {
				Stop();
			}
		}
	}

	/// <summary>
	/// The class is not a MonoBehaviour, so Unity does not call this by itself; the owner must call
	/// it. It draws a yellow sphere of radius 1 at each waypoint.
	/// </summary>
	public void OnDrawGizmos()
	{
		if (null != m_path) {
			foreach (Vector3 n in m_path) {
				Gizmos.color = Color.yellow;
				Gizmos.DrawSphere (n, 1.0f);
			}
		}
	}

}
