/*
 * Steps for CloudMgr's action queue: each subclass's ActionLogic starts one cloud request, and the
 * service callback later advances the queue. The base step does nothing.
 */
using UnityEngine;
using System.Collections.Generic;      //Generic List



public class CloudState
{
	public virtual void ActionLogic(){}
}

public class Cloud_LoadAchievement : CloudState
{
	public override void ActionLogic()
	{
		CloudMgr.Instance.LoadAchievements();
	}
}

public class Cloud_LoadData : CloudState
{
	public override void ActionLogic()
	{
		CloudMgr.Instance.getCloudBase.ReadData();
	}
}

public class Cloud_LoadScore : CloudState
{
	public override void ActionLogic()
	{
		// Uses the top-scores load, not LoadScore.
		CloudMgr.Instance.getCloudBase.LoadScoreList();
	}
}
