/*
 * An action entry that carries a target state name. The name is read after the base constructor
 * and written after the base's Int32 action kind, so in the stream it follows the action kind.
 */
using UnityEngine;

public class SceneStateChange_ActionFsm : ActionFsmBase
{
	public string changeFsmState;

	public SceneStateChange_ActionFsm( eACTION_FSM _actionFsm ) : base( _actionFsm )
	{

	}

	public SceneStateChange_ActionFsm( eACTION_FSM _actionFsm, System.IO.BinaryReader br ) : base( _actionFsm, br )
	{
		changeFsmState = br.ReadString();
	}



	public override void Write(System.IO.BinaryWriter bw)
	{
		base.Write( bw );
		bw.Write( changeFsmState );
	}


	/// <summary>
	/// Adds no behaviour of its own; only the base hook runs.
	/// </summary>
	public override void ActionStart()
	{
		base.ActionStart();
	}
}
