/*
 * Slot with left and right buttons that forward clicks to the m_OnClickLeft and m_OnClickRight
 * callbacks assigned by its owning dialog, doing nothing while a callback is null; pos holds the
 * offset the owner sets.
 */
using UnityEngine;

using UnityEngine.UI;

public class UITutorialSlot : MonoBehaviour {
	
	public Button btnLeft;
	public Button btnRight;

	public float pos;

	public delegate void EventAction();

	public EventAction m_OnClickLeft;
	public EventAction m_OnClickRight;

	private void OnClickLeft()
	{
		if( m_OnClickLeft != null )
		{
			m_OnClickLeft();
		}
	}


	private void OnClickRight()
	{
		if( m_OnClickRight != null )
		{
			m_OnClickRight();
		}
	}


	private void Awake()
	{
		if( null != btnLeft )
		{
			btnLeft.onClick.AddListener( OnClickLeft );
		}


		if( null != btnRight )
		{
			btnRight.onClick.AddListener( OnClickRight );
		}
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
