using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 13 to 16 and 20: waves, the boss, portals, traps and the boss gallery, run as the host runs them.
/// </summary>
public class WaveBossTests
{
	static GameLogicMgr Logic { get { return XcSingleton<GameLogicMgr>.Instance; } }

	/// <summary>The engine logs a script's exception and goes on; none may have come.</summary>
	static void NoErrors()
	{
		Assert.DoesNotContain(GameSession.Lines, delegate(string l) { return l.StartsWith("[error]"); });
	}

	/// <summary>Runs frames until the condition holds, at most _max seconds.</summary>
	static void WaitFor(System.Func<bool> _done, float _max)
	{
		for (float t = 0f; t < _max && !_done(); t += 0.1f)
			GameSession.Do("wait 0.1");
	}

	// Job 13: a level-up on the same map wave stays in play; the level whose map wave differs sends the game to the
	// wave state (terrain, camera, creatures cleared, objects resized), and after 3 s play goes on.
	[Fact]
	public void NewMapWaveChangesTerrainThenPlayGoesOn()
	{
		UserEntity player = GameSession.StartPlay(true);
		GameBaseMgr.Instance.CreateNpc(7001);
		GameSession.FeedToNextLevel();
		GameSession.Do("wait 2.5");
		Assert.Equal(2, player.getUserData.expData.getlevel);
		Assert.Equal(eLOGIC_STATE.play, Logic.getLogicMgr.getCurState);
		Assert.Equal(0f, Logic.getWaveIdx);

		GameSession.FeedToNextLevel();
		WaitFor(delegate { return eLOGIC_STATE.wave == Logic.getLogicMgr.getCurState; }, 3f);
		GameSession.Do("wait 0.5");
		Assert.Equal(3, player.getUserData.expData.getlevel);
		Assert.Equal(eLOGIC_STATE.wave, Logic.getLogicMgr.getCurState);
		Assert.Equal(1f, Logic.getWaveIdx);
		Assert.Contains("map_1_2", MonoSingletonBase<TerrainMgr>.Instance.mapch_res.name);
		Assert.Contains("map_1_2_fx", MonoSingletonBase<TerrainMgr>.Instance.m_effectData.name);
		Assert.True(Logic.isPause);
		Assert.Empty(XcSingleton<EntityMgr>.Instance.getMonsterList);
		// camera size 20 of level 3, the camera that far behind the player
		Assert.Equal(20f, Vector3.Distance(Camera.main.transform.position, player.getMover.getPos), 2);
		// the chain's object: scale 1.5 over (wave 1 + start size 0) x largest level size 3
		Assert.Single(player.getObjList);
		Assert.Equal(0.5f, player.getObjList[0].getModel.getOrgSize, 3);

		GameSession.Do("wait 3");
		Assert.Equal(eLOGIC_STATE.play, Logic.getLogicMgr.getCurState);
		Assert.False(Logic.isPause);
		Assert.False(MonoSingletonBase<SpawnManager>.Instance.isPause);
		NoErrors();
	}

	// Job 13 on the boss map: the wave hands on to the boss intro (its own state), which lets the boss spawn.
	[Fact]
	public void WaveOnBossMapHandsOnToBossState()
	{
		GameSession.StartPlay();
		XcSingleton<GameSystemMgr>.Instance.SetBossPortal();
		WaitFor(delegate { return "Stage_100" == EngineHost.CurrentScene && null != Logic.getPlayer; }, 2f);
		UserEntity player = Logic.getPlayer;
		player.getUserData.expData.SetExp(5);
		player.getUserData.expData.SetExp(5);
		Logic.getLogicMgr.SetState(eLOGIC_STATE.wave);
		GameSession.Do("wait 3.5");
		Assert.NotEqual(eLOGIC_STATE.wave, Logic.getLogicMgr.getCurState);
		GameSession.Do("wait 2");
		Assert.NotNull(Logic.getBossEntity);
		Assert.Equal(eLOGIC_STATE.boss, Logic.getLogicMgr.getCurState);
		NoErrors();
	}

	// The wave banner (UIWaveDlg, no scene holds it): each open fades it in, then hands on to the fade-out, also when
	// it is opened again.
	[Fact]
	public void WaveBannerFadesInThenOutOnEachOpen()
	{
		GameSession.Start();
		GameObject go = new GameObject("waveDlg");
		go.SetActive(false);
		UIWaveDlg wave = go.AddComponent<UIWaveDlg>();
		wave.inEffect = new GameObject("inEffect").AddComponent<uTools.uTweenAlpha>();
		wave.outEffect = new GameObject("outEffect").AddComponent<uTools.uTweenAlpha>();
		wave.inEffect.transform.SetParent(go.transform, false);
		wave.outEffect.transform.SetParent(go.transform, false);
		for (int i = 0; i < 2; ++i)
		{
			wave.Open();
			GameSession.Do("wait 1.5");
			Assert.False(wave.inEffect.gameObject.activeSelf);
			Assert.True(wave.outEffect.gameObject.activeSelf);
			wave.Close();
		}
	}

	// Job 14: on the boss map the boss spawns, the camera pans to it and back, it summons minions and in play the grow
	// item; grown by it the player eats the boss, which adds its score, is recorded and saved at once, and the other
	// creatures die.
	[Fact]
	public void BossSpawnsSummonsAndIsEatenAndSaved()
	{
		GameSession.StartPlay();
		XcSingleton<GameSystemMgr>.Instance.SetBossPortal();
		WaitFor(delegate { return null != Logic.getBossEntity; }, 4f);
		GameSession.Do("wait 0.1");
		MonsterEntity boss = (MonsterEntity)Logic.getBossEntity;
		UserEntity player = Logic.getPlayer;
		Assert.Equal("Stage_100", EngineHost.CurrentScene);
		Assert.Equal(eLOGIC_STATE.boss, Logic.getLogicMgr.getCurState);
		Assert.Equal(eMOB_CAT.boss, boss.getMonsterRecord.mob_cat);

		// the camera looks at the boss while it summons, then back at the player
		WaitFor(delegate { return boss.IsCurState(eENTITY_FSM.BOSS_SPAWN); }, 3f);
		float toBoss = Camera.main.transform.position.z - boss.getMover.getPos.z;
		Assert.Equal(-10f, toBoss, 1);
		GameSession.Do("wait 1.5");
		Assert.True(XcSingleton<EntityMgr>.Instance.getMonsterList.Count > 1);
		WaitFor(delegate { return eLOGIC_STATE.play == Logic.getLogicMgr.getCurState; }, 6f);
		Assert.Equal(eLOGIC_STATE.play, Logic.getLogicMgr.getCurState);
		Assert.Equal(-10f, Camera.main.transform.position.z - player.getMover.getPos.z, 1);

		// the boss's summons in play bring the grow item (the player kept in a far corner meanwhile); eaten, it makes
		// the player bigger than the boss
		MonsterEntity grow = null;
		WaitFor(delegate
		{
			player.getMover.SetPos(new Vector3(-18f, 0f, -18f));
			foreach (MonsterEntity m in XcSingleton<EntityMgr>.Instance.getMonsterList.Values)
			{
				if (m.isBossSpawn && 4002 == m.getRecord.index && m.IsCurState(eENTITY_FSM.RUN))
					grow = m;
			}
			return null != grow;
		}, 60f);
		Assert.NotNull(grow);
		WaitFor(delegate
		{
			if (EntityBase.IsLife(grow) && grow != player.getEntityAttack.getTargetEntity)
				player.getMover.SetPos(grow.getMover.getPos);
			return player.getBuffMgr.isBuffSizeing && player.getModel.getSize > boss.getModel.getSize;
		}, 4f);
		List<MonsterEntity> others = new List<MonsterEntity>();
		foreach (MonsterEntity m in XcSingleton<EntityMgr>.Instance.getMonsterList.Values)
		{
			if (m != boss && EntityBase.IsLife(m))
				others.Add(m);
		}
		long score = XcSingleton<GameInfoMgr>.Instance.gameData.getScore;
		WaitFor(delegate
		{
			// while the boss is not its bite, the player is put on it, so the boss is the nearest bite
			if (boss != player.getEntityAttack.getTargetEntity)
				player.getMover.SetPos(boss.getMover.getPos);
			return 0 < XcSingleton<GameInfoMgr>.Instance.gameData.bossList.Count;
		}, 9f);
		GameSession.Do("wait 1");
		// the boss's 1000, and 10 for each minion eaten on the way
		Assert.InRange(XcSingleton<GameInfoMgr>.Instance.gameData.getScore - score, 1000L, 1200L);
		Assert.False(EntityBase.IsLife(boss));
		Assert.All(others, delegate(MonsterEntity m) { Assert.True(!EntityBase.IsLife(m) || m.IsCurState(eENTITY_FSM.DEATH)); });
		NoErrors();

		GameSession.ToMainMenu(true);
		Assert.Equal(new int[] { 2001 }, XcSingleton<GameInfoMgr>.Instance.gameData.bossList.ConvertAll(delegate(ObscuredInt b) { return (int)b; }));
	}

	// Job 15: a portal moves the run (level and chain) to another non-boss map; a boss portal to the boss map 100.
	[Fact]
	public void PortalsMoveTheRun()
	{
		UserEntity player = GameSession.StartPlay(true);
		GameBaseMgr.Instance.CreateNpc(7001);
		player.getUserData.expData.SetExp(5);
		GameSession.Do("wait 1");
		GameSession.AddMonster(6001, 3.5f);
		bool bgmStopped = false;
		WaitFor(delegate
		{
			bgmStopped |= !XcSingleton<SoundMgr>.Instance.isPlayBgm;
			return "Stage_1" != EngineHost.CurrentScene;
		}, 5f);
		Assert.False(bgmStopped);
		GameSession.Do("wait 0.7");
		Assert.Contains(EngineHost.CurrentScene, new string[] { "Stage_2", "Stage_3" });
		Assert.Equal(EngineHost.CurrentScene, "Stage_" + Logic.getMapRecord.index);
		player = Logic.getPlayer;
		Assert.Equal(2, player.getUserData.expData.getlevel);
		Assert.Single(player.getObjList);

		GameSession.HoldSpawning();
		GameSession.AddMonster(6002, 3.5f);
		WaitFor(delegate { return "Stage_100" == EngineHost.CurrentScene; }, 5f);
		GameSession.Do("wait 0.7");
		Assert.True(Logic.getMapRecord.boss);
		Assert.Equal(2, Logic.getPlayer.getUserData.expData.getlevel);
		Assert.Single(Logic.getPlayer.getObjList);
		NoErrors();
	}

	// Job 16: each trap kind that reaches the player gives its debuff for its time and is gone; the smog fades in
	// full over 2 s and goes by itself.
	[Fact]
	public void TrapsGiveTheirDebuffs()
	{
		UserEntity player = GameSession.StartPlay(true);
		Image smog = MonoSingletonBase<UIPlayDlg>.Instance.imgSmog;

		GameSession.AddMonster(5001, 1f);
		WaitFor(delegate { return 0f != player.getMover.getMover.getAddMoveSpeed; }, 2f);
		Assert.InRange(player.getMover.getMover.getAddMoveSpeed, -player.getRecord.moveSpeed, player.getRecord.moveSpeed);
		Assert.Empty(XcSingleton<EntityMgr>.Instance.getMonsterList);
		GameSession.Do("wait 4");
		Assert.Equal(0f, player.getMover.getMover.getAddMoveSpeed);

		GameSession.AddMonster(5002, 1f);
		WaitFor(delegate { return smog.gameObject.activeSelf; }, 2f);
		Assert.True(smog.gameObject.activeSelf);
		GameSession.Do("wait 1");
		Assert.InRange(smog.color.a, 0.4f, 0.6f);
		GameSession.Do("wait 1.1");
		Assert.Equal(1f, smog.color.a, 2);
		GameSession.Do("wait 2.7");
		Assert.False(smog.gameObject.activeSelf);

		GameSession.AddMonster(5003, 1f);
		WaitFor(delegate { return player.IsCurState(eENTITY_FSM.STUN); }, 2f);
		Assert.True(player.IsCurState(eENTITY_FSM.STUN));
		GameSession.Do("wait 2.1");
		Assert.True(player.IsCurState(eENTITY_FSM.IDLE));

		GameSession.AddMonster(5004, 1f);
		WaitFor(delegate { return Logic.isKeyInverse; }, 2f);
		Assert.True(Logic.isKeyInverse);
		GameSession.Do("wait 4.1");
		Assert.False(Logic.isKeyInverse);
		Assert.Empty(XcSingleton<EntityMgr>.Instance.getMonsterList);
		NoErrors();
	}

	// Job 20: with no boss collected the boss button opens the help; with one, the gallery shows it wandering with
	// pauses, a tap plays its action, back returns to the stage and the menu stops pulsing the button.
	[Fact]
	public void BossGalleryShowsCollectedBoss()
	{
		GameSession.ToMainMenu();
		UIMainDlg main = MonoSingletonBase<GameBaseSystem>.Instance.mainDlg;
		GameSession.Do("click btnBoss", "wait 0.5");
		Assert.True(main.bossTutorialDlg.gameObject.activeSelf);
		Assert.Equal("Stage_1", EngineHost.CurrentScene);
		Assert.True(main.bossTweenScale.enabled);

		XcSingleton<GameInfoMgr>.Instance.gameData.AddBoss(2001);
		XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();
		GameSession.ToMainMenu(true);
		GameSession.Do("click btnBoss", "wait 0.5");
		Assert.Equal("BossScene", EngineHost.CurrentScene);
		MonsterEntity boss = Assert.Single(XcSingleton<EntityMgr>.Instance.getMonsterList.Values);
		Assert.Equal(2001, boss.getRecord.index);
		Vector3 spawn = boss.getMover.getPos;
		Assert.Equal(-20f, spawn.x);
		Assert.Equal(10f, spawn.z);
		WaitFor(delegate { return boss.IsCurState(eENTITY_FSM.RUN); }, 3f);
		GameSession.Do("wait 0.2");
		Assert.NotEqual(spawn, boss.getMover.getPos);
		// back at idle it waits 10 to 30 s before it wanders again
		WaitFor(delegate { return boss.IsCurState(eENTITY_FSM.IDLE); }, 5f);
		Vector3 rest = boss.getMover.getPos;
		GameSession.Do("wait 5");
		Assert.Equal(rest, boss.getMover.getPos);

		Vector3 at = boss.getMover.getPos;
		GameSession.Do("touch " + at.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " 0.5", "wait 0.1", "release", "wait 0.1");
		Assert.Equal(eENTITY_FSM.ACTION, boss.getFsmMgr.getCurState);

		GameSession.Do("click btnBack", "wait 1");
		Assert.Equal("Stage_1", EngineHost.CurrentScene);
		Assert.False(MonoSingletonBase<GameBaseSystem>.Instance.mainDlg.bossTweenScale.enabled);
		NoErrors();
		GameSession.ToMainMenu(true);
		Assert.False(MonoSingletonBase<GameBaseSystem>.Instance.mainDlg.bossTweenScale.enabled);
	}
}
