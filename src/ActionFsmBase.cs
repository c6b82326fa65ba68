/*
 * Holds an action kind and writes it as an Int32. Subclasses override Write to append their own
 * fields after it, and may override ActionStart.
 */
using UnityEngine;

public class ActionFsmBase
{
	public eACTION_FSM actionFsm;


	public ActionFsmBase( eACTION_FSM _actionFsm )
	{
		actionFsm = _actionFsm;
	}


	public ActionFsmBase( eACTION_FSM _actionFsm, System.IO.BinaryReader br )
	{
		actionFsm = _actionFsm;
	}

	public virtual void Write( System.IO.BinaryWriter bw )
	{
		bw.Write( (int)actionFsm );
	}


	public virtual void ActionStart()
	{
	
	}
}
