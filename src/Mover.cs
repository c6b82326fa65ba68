/*
 * Base for objects moved toward a target by code that calls Update each frame. Mover is not a
 * MonoBehaviour, so its Start, Stop and Update are ordinary methods that nothing runs
 * automatically. Subclasses set m_delta each frame to the step taken, and the static helpers build
 * yaw-only rotations for facing a direction.
 */
using UnityEngine;


public abstract class Mover
{
	protected float m_fOrgMoveSpeed = 1.0f;
	/// <summary>
	/// Added to the base speed; a negative value slows the mover.
	/// </summary>
	protected float m_fAddMoveSpeed;
	protected float m_fRotSpeed = 10.0f;

	protected Vector3	m_curPos;
	protected Vector3 	m_target;
	protected bool m_isStop = true;
	protected Vector3	m_delta	= Vector3.zero;

	//--------------------------------------
	public float getRotSpeed { get{ return m_fRotSpeed; } }

	//--------------------------------------
	public float getOrgMoveSpeed { get { return m_fOrgMoveSpeed; } }
	public void SetOrgMoveSpeed(float _fspeed){ m_fOrgMoveSpeed = _fspeed; }

	//--------------------------------------
	public float getAddMoveSpeed { get { return m_fAddMoveSpeed; } }
	public void SetAddMoveSpeed(float _fspeed) { m_fAddMoveSpeed = _fspeed;	}

	//--------------------------------------
	public float getMoveSpeed { get { 
			// The combined speed is clamped at zero: a base of 1 and an addition of -1.5 give 0,
			// not -0.5.
			return ( m_fOrgMoveSpeed+m_fAddMoveSpeed < 0.0f ) ? 
			0.0f : m_fOrgMoveSpeed+m_fAddMoveSpeed; } 
	}

	//--------------------------------------
	public void SetPos(Vector3 _curPos){	m_curPos =_curPos;	}
	public Vector3 getPos {	get { return m_curPos; } }

	//--------------------------------------
	public Vector3 getDelta{ get { return m_delta; } }
	/// <summary>
	/// Resets to a downward unit vector, not to zero.
	/// </summary>
	public void ResetDelta(){ m_delta = new Vector3(0,-1,0); }

	public void Stop(){ m_isStop = true; }
	public void Start(){ m_isStop = false; }
	public bool isStop { get { return m_isStop; } }

	//--------------------------------------
	public Vector3 getTarget{ get { return m_target; } }

	//--------------------------------------
	public virtual void SetTarget( Vector3 pos ){ m_target = pos; }
	public virtual void Update(){}

	//----------------------------------------------------------------------
	static public Quaternion GetRotateY( Quaternion curRot, Vector3 dir, float rotSpeed )
	{
		if ( Vector3.zero == dir )
			return curRot;

		// rotSpeed is used directly as the Slerp fraction, which Unity clamps to 0..1, so the
		// default m_fRotSpeed of 10 turns fully in one call. Pitch and roll are then zeroed,
		// keeping only the yaw.
		Quaternion nextRot = Quaternion.Slerp( curRot,
			Quaternion.LookRotation(dir),
			rotSpeed );
		Vector3 rot = nextRot.eulerAngles;
		rot.x = 0;
		rot.z = 0;
		return Quaternion.Euler( rot );
	}

	//--------------------------------------
	static public Quaternion GetLookRotateY( Vector3 curPos, Vector3 targetPos )
	{
		Vector3 direction = (targetPos - curPos).normalized;
		Quaternion rot = Quaternion.LookRotation( direction ); 
		Vector3 vRot = rot.eulerAngles;
		vRot.x = 0.0f;
		vRot.z = 0.0f;
		return Quaternion.Euler( vRot );
	}
}
