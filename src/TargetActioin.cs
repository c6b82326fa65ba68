/*
 * Moves the object back and forth between its placed local position and targetPos through a
 * TargetMover. At each end it waits delayTime when loop is set; without loop it halts after the
 * first leg. Awake gives every child collider a kinematic Rigidbody, and IsRect tests a point
 * against the rect collider's x/z footprint.
 */
using UnityEngine;


public class TargetActioin : MonoBehaviour {
	public Vector3 targetPos;
	public Vector3 startPos;

	public float speed = 10f;
	public float delayTime = 1f;

	public bool loop;
	public BoxCollider rect;

	TargetMover m_targetMover = new TargetMover();

	/// <summary>
	/// The start state moves from startPos toward targetPos, and the target state moves back.
	/// </summary>
	eSTATE m_state;

	float m_delayTime;
	bool m_isDelay;


	public enum eSTATE {
		target,
		start,
	}

	public bool IsRect( Vector3 _pos)  {
		if (null == rect) {
			return false;
		}

		Vector3 min = rect.bounds.center - rect.bounds.extents;
		Vector3 max = rect.bounds.center + rect.bounds.extents;

		if (min.x <= _pos.x && max.x >= _pos.x && min.z <= _pos.z && max.z >= _pos.z) {
			return true;
		}

		return false;
	}


	void SetState( eSTATE _state) {
		m_state = _state;
		switch (_state) {
		case eSTATE.start:
			m_targetMover.SetPos (startPos);
			m_targetMover.SetTarget (targetPos);
			m_targetMover.SetOrgMoveSpeed (speed);
			m_targetMover.Start ();
			break;
		case eSTATE.target:
			m_targetMover.SetPos (targetPos);
			m_targetMover.SetTarget (startPos);
			m_targetMover.SetOrgMoveSpeed (speed);
			m_targetMover.Start ();
			break;
		}
	}

	private void Awake() {
		// Captured in Awake, before Start calls SetState, so the first leg begins where the object
		// was placed.
		startPos = transform.localPosition;
		m_targetMover.isUseY = true;
		Collider[] _colliders = gameObject.GetComponentsInChildren<Collider>();
		if (null != _colliders) {
			foreach (Collider col in _colliders) {
				if (null == col) {
					continue;
				}
				if (null == col.gameObject) {
					continue;
				}

				// Kinematic bodies are not driven by physics, so only the transform updates below
				// move them.
				Rigidbody _rigide = col.gameObject.AddComponent<Rigidbody> ();
				if(null != _rigide ) {
					_rigide.isKinematic = true;
				}
			}
		}
	}

	private void Start() {
		SetState (eSTATE.start);
	}

	private void Update() {
		if (XcSingleton<GameLogicMgr>.Instance.isPause) {
			return;
		}
			
		if (m_isDelay) {
			// 루프라면
			if (true == loop) {
				m_delayTime += Time.deltaTime;
				if (m_delayTime >= delayTime) {
					switch (m_state) {
					case eSTATE.start:
						SetState (eSTATE.target);
						break;
					case eSTATE.target:
						SetState (eSTATE.start);
						break;
					}

					m_isDelay = false;
					m_delayTime = 0f;
				}
			}
			return;
		}

		// The mover is resynced from the transform every frame before stepping, and its result is
		// written back.
		m_targetMover.SetPos (transform.localPosition);
		m_targetMover.Update();
		transform.localPosition = m_targetMover.getPos;

		if (m_targetMover.isStop) {
			m_delayTime = 0f;
			m_isDelay = true;
		}
	}
}
