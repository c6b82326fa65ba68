/*
 * Wave state that runs a nested state machine, starting in the terrain-change sub-state. On entry
 * it clears the player's buffs, moves the player to the map's spawn point and sets them idle.
 * ObjectSize rescales every live map object against a divisor derived from the wave index. It
 * deletes objects that would shrink too far.
 */
using UnityEngine;
using System.Collections.Generic;
public class GameLogicWave : BaseFsm
{
	public enum eSTATE
	{
		change_terrain,
		boss
	}
	private FsmMgr<eSTATE> m_logicMgr = new FsmMgr<eSTATE>();

	public GameLogicWave()
	{
		m_logicMgr.AddFsm (eSTATE.change_terrain, new GameLogicWave_ChangeTerrain (this));
	}
	public FsmMgr<eSTATE> getLogicMgr
	{
		get{
			return m_logicMgr;
		}
	}
	public void ObjectSize()
	{
		// Example: wave 2 with start size 1 gives 3, so each object becomes record scale /
		// (maxSize × 3). A sum of 0 or less uses a divisor of 1, leaving record scale unchanged.
		float objSize = GameLogicMgr.Instance.getWaveIdx + GameLogicMgr.Instance.getMapRecord.objectStartSize;
		if (0 >= objSize) {
			objSize = 1.0f;
		} else {
			objSize = XcSingleton< TableMgr>.Instance.levelTable.maxSize * objSize;
		}
		
		// Deletions are collected and done after the loop, so the object list is not changed while
		// it is enumerated.
		List <EntityBase> deleteList = new List<EntityBase> ();
		
		
		foreach (KeyValuePair< int, ObjectEntity> objEnt in EntityMgr.Instance.getObjectList) {
			if (!EntityBase.IsLife (objEnt.Value)) {
				continue;
			}
			float size =  objEnt.Value.getRecord.scale / objSize;
			// Objects whose new scale would fall below 0.2 are removed rather than resized.
			if (size < 0.2f) {				
				deleteList.Add (objEnt.Value);
				continue;
			}
			objEnt.Value.getModel.SetOrgSize (objEnt.Value.getRecord.scale / objSize); 
		}
		for(int n = 0; n <deleteList.Count;n++)
		{
			EntityMgr.Instance.DeleteEntity(deleteList[n]);
		}
		
	}
	
	
	public override void Enter (MsgBase _msg)
	{		
		base.Enter (_msg);
		if( null != GameLogicMgr.Instance.getPlayer)
		{
			GameLogicMgr.Instance.getPlayer.getBuffMgr.ClearBuffList();
			GameLogicMgr.Instance.getPlayer.getMover.SetPos( TerrainMgr.GetPlayerPos(GameLogicMgr.Instance.getMapRecord.spawnIdx));
			GameLogicMgr.Instance.getPlayer.SetState(eENTITY_FSM.IDLE,null);
			GameLogicMgr.Instance.getPlayer.getModel.SetShowDust(false);
		}
		
		m_logicMgr.SetState( eSTATE.change_terrain);
	}
	public override void Update ()
	{
		base.Update ();
		m_logicMgr.Update ();
	}
	public override void End ()
	{
		base.End ();
	}
}
