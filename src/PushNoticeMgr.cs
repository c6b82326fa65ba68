/*
 * Lazily created persistent singleton that passes notice scheduling and clearing to a
 * PushNoticeAndroid back end attached in Awake.
 */
using UnityEngine;

public class PushNoticeMgr : MonoBehaviour
{
	public PushNoticeMgr()
	{
	}

	static PushNoticeMgr m_instance = null;

	PushNoticeBase m_base = null;

	static public PushNoticeMgr Instance
	{
		get
		{
			if(null == m_instance)
			{
				GameObject instanceParent = new GameObject("PushNoticeMgr");
				DontDestroyOnLoad(instanceParent);

				m_instance = instanceParent.AddComponent<PushNoticeMgr>();
			}

			return m_instance;
		}
	}

	public void SetPushNotice(string _title , string _msg , int _seconds )
	{
		m_base.SetPushNotice(_title, _msg, _seconds);
	}

	public void Clear()
	{
		m_base.CancelAll();
	}

	void Awake()
	{
		// Runs inside AddComponent during Instance, so m_base is set before any caller can reach
		// SetPushNotice or Clear.
		m_base = gameObject.AddComponent<PushNoticeAndroid>();
	}

	// Use this for initialization
	void Start ()
	{	

	}

	// Update is called once per frame
	void Update ()
	{
			
	}
}
