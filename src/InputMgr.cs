/*
 * Singleton that collects one frame of input into a shared InputData and passes it to every
 * registered listener. Update resets the count and the UI flag, then fills them from touch on
 * iPhone and Android or from the mouse elsewhere. Listeners are called only when at least one
 * input was recorded. Two static helpers raycast a ray, and one of them also checks for the UI
 * layer.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Input mgr.
/// </summary>
public class InputMgr : XcSingleton<InputMgr>
{
	public enum eINPUT_EVENT{
		DOWN,
		MOVE,
		UP,
		CLICK_UP,
		DCLICK_UP
	}
	public delegate void MsgInputUpdate( InputData _data);
	/// <summary>
	/// Listeners are only ever added; null entries are skipped when dispatching.
	/// </summary>
	private List< MsgInputUpdate> m_inputUpdateList = new List<MsgInputUpdate>();
	/// <summary>
	/// One instance is reused every frame, so a listener must copy anything it keeps.
	/// </summary>
	private InputData m_inputData = new InputData();

	public InputMgr()
	{
	}
	public void AddMsgInputUpdate( MsgInputUpdate _InputUpdate )
	{
		m_inputUpdateList.Add (_InputUpdate);
	}
	public bool Init()
	{
		if (Application.platform == RuntimePlatform.OSXEditor ||
			Application.platform == RuntimePlatform.IPhonePlayer ) {
			Input.multiTouchEnabled = true;
		}
		return true;		
	}
	
	public void Update()
	{		
		m_inputData.input_count = 0;
		m_inputData.input_ui = false;
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.Android) {
			TouchInput();
		} else {

			MouseInput();
		}
				
		if (m_inputData.input_count == 0) {
			return;
		}		
		foreach (MsgInputUpdate pDelegate in m_inputUpdateList) {
			if (pDelegate == null) {
				continue;
			}
			pDelegate(m_inputData);
		}
	}
	void TouchInput()
	{

	}
	void MouseInput ()
	{
	}
	public static bool IsCheckUIRect( Ray ray)
	{
		RaycastHit ret_hit;
		if (Physics.Raycast(ray,out ret_hit)) {			
			// Only the first collider hit counts, so a UI object behind another collider gives
			// false.
			if( ret_hit.collider.gameObject.layer == LayerMask.NameToLayer( "UI"))
			{
				return true;
			}
		}
		return false;
	}
	public static bool IsCheckColliderRect( Ray ray)
	{
		RaycastHit ret_hit;
		if (Physics.Raycast(ray,out ret_hit)) {			
			return true;
		}
		return false;
		
	}
}

public class InputData
{
	public InputMgr.eINPUT_EVENT input_event;
	public bool input_ui = false;		
	public int input_count = 0;
	public Ray input_ray_1;
	public Ray input_ray_2;
}
