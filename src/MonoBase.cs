/*
 * Base behaviour that forwards Unity's Awake, Start, Update and LateUpdate messages to protected
 * virtual methods that subclasses override.
 */
using UnityEngine;

public class MonoBase : MonoBehaviour
{
	public MonoBase()
	{
		
	}
	
	protected virtual void AwakeLogic()
	{
		
	}
	protected virtual void StartLogic ()
	{
		
	}
	protected virtual void UpdateLogic ()
	{
		
	}
	protected virtual void LateUpdateLogic ()
	{
		
	}
	protected virtual void DrawGizmosLogic()
	{

	}


	void Awake ()
	{
		AwakeLogic ();
	}
	void Start ()
	{
		StartLogic ();		
	}
	void Update ()
	{
		UpdateLogic ();	
	}
	void LateUpdate ()
	{
		LateUpdateLogic ();
	}
	void OnDrawGizmos()
	{

	}
}
