using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 7 to 12: play, move, spawning, eating, the level timer and dying, run as the host runs them.
/// </summary>
public class PlayTests
{
	// Job 7: start from the menu enters play after 0.8 s on the selected character's stage, player at the spawn point.
	[Fact]
	public void StartEntersPlayOnSelectedStage()
	{
		GameSession.ToMainMenu();
		GameSession.Do("click btnStart", "wait 0.7");
		Assert.Equal(GameSystemMgr.eSTATE.main, XcSingleton<GameSystemMgr>.Instance.getState);
		GameSession.Do("wait 0.3");

		int selected = XcSingleton<GameInfoMgr>.Instance.userData.getSelectUserIdx;
		UserEntity player = XcSingleton<GameLogicMgr>.Instance.getPlayer;
		Assert.Equal(GameSystemMgr.eSTATE.play, XcSingleton<GameSystemMgr>.Instance.getState);
		Assert.Equal("Stage_" + selected, EngineHost.CurrentScene);
		Assert.Equal(eLOGIC_STATE.play, XcSingleton<GameLogicMgr>.Instance.getLogicMgr.getCurState);
		Assert.True(MonoSingletonBase<GameBaseSystem>.Instance.playDlg.gameObject.activeSelf);
		Assert.True(XcSingleton<SoundMgr>.Instance.isPlayBgm);
		Assert.True(EntityBase.IsLife(player));
		Assert.Equal(selected, player.getRecord.index);
		Assert.Equal(1, player.getUserData.expData.getlevel);
		Assert.Equal(TerrainMgr.GetPlayerPos(XcSingleton<GameLogicMgr>.Instance.getMapRecord.spawnIdx), player.getMover.getPos);
	}

	// Job 8: touch and drag run the player toward the drag at a speed set by its length, release stops it after
	// 0.15 s; a tiny drag does not move it. (The key-reverse buff's turn: BuffRuleTests.)
	[Fact]
	public void DragRunsPlayerReleaseStops()
	{
		UserEntity player = GameSession.StartPlay(true);
		UIJoystick joystick = MonoSingletonBase<UIPlayDlg>.Instance.joystickDlg;

		GameSession.Do("touch 100 100", "wait 0.1", "drag 100.5 100", "wait 0.5");
		Assert.True(joystick.isOpenDlg);
		Assert.Equal(new Vector3(100, 100, 0), joystick.transform.position);
		Assert.Equal(0f, player.getMover.getPos.x, 3);

		GameSession.Do("drag 102 100", "wait 1");
		Assert.Equal(eENTITY_FSM.RUN, player.getFsmMgr.getCurState);
		float slow = player.getMover.getPos.x;
		Assert.InRange(slow, 1f, 4f);
		GameSession.Do("drag 110 100", "wait 1");
		Assert.InRange(player.getMover.getPos.x - slow, 4.5f, 5.5f);
		Assert.Equal(0f, player.getMover.getPos.z, 1);

		GameSession.Do("release", "wait 0.1");
		Assert.True(joystick.isOpenDlg);
		GameSession.Do("wait 0.1");
		Assert.False(joystick.isOpenDlg);
		float x = player.getMover.getPos.x;
		GameSession.Do("wait 0.5");
		Assert.Equal(eENTITY_FSM.IDLE, player.getFsmMgr.getCurState);
		Assert.Equal(x, player.getMover.getPos.x, 1);
	}

	// Job 8: a part drag runs the player at that part of its full speed (a drag of 2 is 0.6 of the joystick: 3 of 5 a second).
	[Fact]
	public void PartDragRunsAtItsPartOfSpeed()
	{
		UserEntity player = GameSession.StartPlay(true);
		GameSession.Do("touch 100 100", "wait 0.1", "drag 102 100", "wait 1");
		float x = player.getMover.getPos.x;
		GameSession.Do("wait 1");
		Assert.Equal(3f, player.getMover.getPos.x - x, 1);
	}

	// Job 9: the spawn points near the player fill after their appear time, far ones stay empty; a creature too far away is removed.
	[Fact]
	public void NearSpawnPointsFillFarCreatureRemoved()
	{
		UserEntity player = GameSession.StartPlay();
		List<SpawnData> points = MonoSingletonBase<SpawnManager>.Instance.stageSpawn.getSpawnRecord.spawnList;
		GameSession.Do("wait 0.5");
		Assert.All(points, p => Assert.True(null == p.spawnEntity));

		GameSession.Do("wait 0.7");
		foreach (SpawnData p in points)
		{
			bool near = Vector3.Distance(player.getMover.getPos, p.pos) <= player.getModel.getSize * 8f;
			Assert.Equal(near, null != p.spawnEntity);
			if (near)
			{
				Assert.Equal(p.pos.x, p.spawnEntity.getSpawnPosition.x);
				Assert.Equal(p.pos.z, p.spawnEntity.getSpawnPosition.z);
			}
		}

		MonsterEntity stray = GameSession.AddMonster(1001, 0.7f, new Vector3(0, 0, 30));
		GameSession.Do("wait 0.1");
		Assert.False(EntityBase.IsLife(stray));
		Assert.DoesNotContain(stray, XcSingleton<EntityMgr>.Instance.getMonsterList.Values);
	}

	// Job 10: the player eats a smaller creature in reach: it is gone, score and exp rise and the score shows.
	[Fact]
	public void PlayerEatsSmallerCreature()
	{
		UserEntity player = GameSession.StartPlay(true);
		MonsterEntity mob = GameSession.AddMonster(1001, 0.5f);
		GameSession.Do("wait 2");

		Assert.False(EntityBase.IsLife(mob));
		Assert.Equal(mob.getMonsterRecord.score, XcSingleton<GameInfoMgr>.Instance.gameData.getScore);
		Assert.Equal(1, player.getUserData.expData.getExp);
		Assert.Equal(mob.getMonsterRecord.score.ToString(), MonoSingletonBase<UIPlayDlg>.Instance.textScore.text);
		Assert.Equal(eENTITY_FSM.IDLE, player.getFsmMgr.getCurState);
	}

	// Job 11: at level 2 the level timer runs down, shows the alarm near its end and drops the level by one at its end.
	[Fact]
	public void LevelTimerDropsLevelAtEnd()
	{
		UserEntity player = GameSession.StartPlay(true);
		GameSession.FeedToNextLevel();
		GameSession.Do("wait 3");
		Assert.Equal(2, player.getUserData.expData.getlevel);

		float max = player.getMaxRemainTime;
		GameSession.Do("wait " + (max - GameDefine.buff_alarm - 3f - 1f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.False(XcSingleton<GameLogicMgr>.Instance.isLevel_alarm);
		Assert.InRange(MonoSingletonBase<UIPlayDlg>.Instance.GetComponentInChildren<UIBuffShow>().time_cool.fillAmount, 0.7f, 0.9f);
		GameSession.Do("wait 2");
		Assert.True(XcSingleton<GameLogicMgr>.Instance.isLevel_alarm);
		Assert.Equal(2, player.getUserData.expData.getlevel);
		GameSession.Do("wait 5");
		Assert.Equal(1, player.getUserData.expData.getlevel);
		Assert.False(XcSingleton<GameLogicMgr>.Instance.isLevel_alarm);
	}

	// Job 12: a bigger creature that reaches the player eats it: the death sound plays and the result dialog opens.
	[Fact]
	public void BiggerCreatureEatsPlayer()
	{
		UserEntity player = GameSession.StartPlay(true);
		GameSession.AddMonster(1001, 2f, new Vector3(1.5f, 0, 0));
		GameSession.Do("wait 3");

		Assert.False(EntityBase.IsLife(player));
		Assert.False(XcSingleton<SoundMgr>.Instance.isPlayBgm);
		Assert.Contains(EngineHost.Roots(), r => System.Array.Exists(r.GetComponentsInChildren<Sound>(true), snd => "Sound/death_1" == snd.sound_name));
		Assert.Equal(eLOGIC_STATE.result, XcSingleton<GameLogicMgr>.Instance.getLogicMgr.getCurState);
		Assert.True(MonoSingletonBase<UIPlayDlg>.Instance.resultDlg.isOpenDlg);
	}
}
