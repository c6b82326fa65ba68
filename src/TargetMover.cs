/*
 * Moves straight toward a single target at getMoveSpeed units per second and stops on the frame
 * that can reach it.
 */
using UnityEngine;


//--------------------------------------------------------------------------------
public class TargetMover : Mover
{
	public bool isUseY = false;
	//--------------------------------------
	public override void SetTarget( Vector3 _target )
	{
		base.SetTarget( _target );
	}

	//--------------------------------------
	public override void Update()
	{
		if ( isStop )
			return;

		float moveSpeed = getMoveSpeed * Time.deltaTime;

		Vector3 curPos = getPos;
		// Unless isUseY is set, the stored target's y and the written position's y are both forced
		// to 0, which flattens the move onto the ground plane.
		if ( !isUseY ){
			m_target.y = 0;
			curPos.y = 0;
		}

		Vector3 direction = this.m_target - curPos;
		if (moveSpeed < direction.magnitude) {
			m_delta = direction.normalized * moveSpeed;
			SetPos(curPos + m_delta);
		}
		else {
			m_delta = direction;
			SetPos(curPos+m_delta);
			Stop ();
		}
	}

}
