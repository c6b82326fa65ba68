using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The entity rules the play jobs rest on: who eats whom, what each kind of creature gives, level up,
/// the bite's hit timing, the level timer, a boss summon's end, the entity lists and the movers.
/// </summary>
public class EntityRuleTests
{
	// The player bites only a smaller creature in reach; a creature bites the player only when bigger.
	[Fact]
	public void OnlyTheBiggerEatsInReach()
	{
		UserEntity player = GameSession.StartPlay(true);
		MonsterEntity big = GameSession.AddMonster(1001, 2f);
		MonsterEntity small = GameSession.AddMonster(1001, 0.5f, new Vector3(0, 0, 1.4f));
		GameSession.AddMonster(1001, 0.3f, new Vector3(-3f, 0, 0));
		GameSession.Do("wait 0.03");
		Assert.Same(small, player.getEntityAttack.getTargetEntity);
		Assert.Equal(eENTITY_FSM.READY_HIT, player.getFsmMgr.getNextState);

		AiTargetHit_Monster bigBite = new AiTargetHit_Monster(big);
		bigBite.AddTargetList(eENTITY_TYPE.USER);
		bigBite.Update();
		Assert.Same(player, big.getEntityAttack.getTargetEntity);
		Assert.Equal(eENTITY_FSM.READY_HIT, big.getFsmMgr.getNextState);

		AiTargetHit_Monster smallBite = new AiTargetHit_Monster(small);
		smallBite.AddTargetList(eENTITY_TYPE.USER);
		smallBite.Update();
		Assert.Null(small.getEntityAttack.getTargetEntity);
		Assert.Equal(eENTITY_FSM.APPEAR, small.getFsmMgr.getNextState);
	}

	// Each kind of creature eaten gives its own reward: gold, peach, an item's buff, an object in the chain,
	// and gold_change turns the normal creatures round it into gold creatures.
	[Fact]
	public void EatingRewardsByKind()
	{
		UserEntity player = GameSession.StartPlay(true);
		GameSession.AddMonster(3003, 0.65f);
		GameSession.Do("wait 2.5");
		Assert.Equal(XcSingleton<GameLogicMgr>.Instance.getMapRecord.goldmob_times, XcSingleton<GameLogicMgr>.Instance.getGold);
		Assert.Equal("1", MonoSingletonBase<UIPlayDlg>.Instance.GetComponentInChildren<UIPlayShowMoney>().textGold.text);

		GameSession.AddMonster(3001, 0.65f);
		GameSession.Do("wait 2.5");
		Assert.Equal(XcSingleton<GameLogicMgr>.Instance.getMapRecord.peachmob_times, XcSingleton<GameLogicMgr>.Instance.getCash);

		GameSession.AddMonster(4003, 0.65f);
		GameSession.Do("wait 2.5");
		Assert.True(player.getBuffMgr.isMoveSpeed);

		GameSession.AddMonster(7001, 0.7f);
		GameSession.Do("wait 2.5");
		Assert.Single(player.getObjList);
		Assert.Equal(7001, player.getObjList[0].getRecord.index);

		MonsterEntity normal = GameSession.AddMonster(1001, 0.7f, new Vector3(0, 0, 8f));
		GameSession.Do("wait 1.2");
		GameSession.AddMonster(3002, 0.7f);
		GameSession.Do("wait 0.6");
		Assert.False(EntityBase.IsLife(normal));
		Assert.Contains(XcSingleton<EntityMgr>.Instance.getMonsterList.Values, m => 3003 == m.getRecord.index && 5f < m.getMover.getPos.z);
	}

	// Enough exp levels the player up: LEVEL_UP, the level's bigger size and camera, then back to IDLE.
	[Fact]
	public void EnoughExpLevelsUp()
	{
		UserEntity player = GameSession.StartPlay(true);
		Camera camera = Camera.main;
		Assert.Equal(10f, Vector3.Distance(camera.transform.position, player.getMover.getPos), 2);
		GameSession.FeedToNextLevel();

		bool wasLevelUp = false;
		for (int i = 0; i < 90 && !wasLevelUp; ++i)
		{
			GameSession.Do("wait 0.03");
			wasLevelUp = eENTITY_FSM.LEVEL_UP == player.getFsmMgr.getCurState;
		}
		Assert.True(wasLevelUp);
		Assert.Equal(2, player.getUserData.expData.getlevel);
		GameSession.Do("wait 2");
		LevelRecord level2 = XcSingleton<TableMgr>.Instance.levelTable.GetRecord(2);
		Assert.Equal(eENTITY_FSM.IDLE, player.getFsmMgr.getCurState);
		Assert.Equal(level2.size, player.getModel.getSize);
		Assert.Equal(level2.cameraSize, Vector3.Distance(camera.transform.position, player.getMover.getPos), 2);
	}

	// A bite lands at its hit time, once; a target that left reach by then is a miss.
	[Fact]
	public void BiteLandsAtHitTimeOrMisses()
	{
		UserEntity player = GameSession.StartPlay(true);
		MonsterEntity mob = GameSession.AddMonster(1001, 0.5f, new Vector3(20f, 0, 0));
		player.getEntityAttack.SetTargetEntity(mob);
		int hits = 0;
		AiHit bite = new AiHit(player);
		bite.SetHitAction(delegate { ++hits; });
		bite.SetHitTime(0.3f);

		mob.getMover.SetPos(new Vector3(1f, 0, 0));
		bite.Enter();
		for (int i = 0; i < 8; ++i) { bite.Update(); }
		Assert.Equal(0, hits);
		for (int i = 0; i < 5; ++i) { bite.Update(); }
		Assert.Equal(1, hits);
		Assert.True(bite.isHited);

		bite.Enter();
		mob.getMover.SetPos(new Vector3(3f, 0, 0));
		for (int i = 0; i < 13; ++i) { bite.Update(); }
		Assert.Equal(1, hits);
		Assert.True(bite.isMiss);
	}

	// A bite at a type 6 creature faded below half misses: the bite sounds once, and when it ends the player idles.
	[Fact]
	public void BiteAtFadedCreatureMissesOnce()
	{
		UserEntity player = GameSession.StartPlay(true);
		MonsterEntity mob = GameSession.AddMonster(1001, 0.5f, new Vector3(10f, 0, 0));
		mob.getMonsterRecord.mob_attype = 6;
		GameSession.Do("wait 1");
		mob.getModel.SetAlpha(0.3f);
		player.getEntityAttack.SetTargetEntity(mob);
		player.SetState(eENTITY_FSM.READY_HIT, null);
		GameSession.Do("wait 0.5");
		Assert.Single(EngineHost.Roots().SelectMany(r => r.GetComponentsInChildren<Sound>(true)), snd => "bite_1" == snd.sound_name);
		GameSession.Do("wait 1");
		Assert.Equal(eENTITY_FSM.IDLE, player.getFsmMgr.getCurState);
	}

	// The level timer holds while a buff runs and only runs above level 1.
	[Fact]
	public void LevelTimerHoldsWhileBuffed()
	{
		UserEntity player = GameSession.StartPlay(true);
		GameSession.Do("wait 2");
		Assert.Equal(0f, XcSingleton<GameLogicMgr>.Instance.level_amount);

		GameSession.FeedToNextLevel();
		GameSession.Do("wait 3");
		float amount = XcSingleton<GameLogicMgr>.Instance.level_amount;
		Assert.True(0f < amount);

		player.getBuffMgr.AddBuff(new Buff_MoveSpeed(player, 1f, 3f));
		GameSession.Do("wait 2.5");
		Assert.Equal(amount, XcSingleton<GameLogicMgr>.Instance.level_amount, 2);
		GameSession.Do("wait 2");
		Assert.True(amount + 0.02f < XcSingleton<GameLogicMgr>.Instance.level_amount);
	}

	// A boss's summon dies when its 25 s are up, sinks into the ground and is gone, so the boss, which summons only
	// while 15 creatures or fewer are about, can summon again.
	[Fact]
	public void BossSummonDiesInTimeAndSinksAway()
	{
		GameSession.StartPlay();
		MonsterEntity summon = GameSession.AddMonster(1001, 0.5f, new Vector3(5f, 0, 5f));
		summon.isBossSpawn = true;
		summon.spawnTime = 25f;
		GameSession.Do("wait 1.5");
		Assert.Equal(eENTITY_FSM.DEATH, summon.getFsmMgr.getCurState);
		GameSession.Do("wait 5");
		Assert.False(EntityBase.IsLife(summon));
		Assert.DoesNotContain(summon, XcSingleton<EntityMgr>.Instance.getMonsterList.Values);
	}

	// Clear destroys every entity and empties every list, the player's too.
	[Fact]
	public void ClearEmptiesEveryList()
	{
		GameSession.StartPlay();
		XcSingleton<EntityMgr>.Instance.Clear();
		Assert.Empty(XcSingleton<EntityMgr>.Instance.getEntityList);
		Assert.Empty(XcSingleton<EntityMgr>.Instance.getUserList);
	}

	// A circle move steps the entity along the circle round its target, not only turns it.
	[Fact]
	public void CircleMoveStepsRoundTarget()
	{
		UserEntity player = GameSession.StartPlay(true);
		player.getMover.SetTargetCircleMove(new Vector3(2f, 0, 0), 1f, 3f);
		GameSession.Do("wait 0.5");
		Assert.True(player.getMover.getPos.z < -0.5f);
	}

	// A turn toward an entity faces it under a base rotation: the base rotation applied once, to the turn only.
	[Fact]
	public void TurnTowardEntityUnderBaseRotation()
	{
		UserEntity player = GameSession.StartPlay(true);
		MonsterEntity mob = GameSession.AddMonster(1001, 0.5f, new Vector3(0, 0, 5f));
		player.getMover.SetBaseRotate(Quaternion.AngleAxis(90f, Vector3.up));
		player.getMover.SetTargetRot(mob);
		Assert.Equal(90f, player.getMover.getRot.eulerAngles.y, 1);
	}

	// A curve or path mover given a new target after its last one walks the whole new way again.
	[Fact]
	public void CurveAndPathMoversWalkAgain()
	{
		GameSession.Start();
		GameSession.Do("wait 0.1");
		Vector3 end = new Vector3(2f, 0, 2f);
		foreach (Mover m in new Mover[] { new TargetCurveMover(), new PathMover(new Vector3(2f, 0, 0), end) })
		{
			for (int run = 0; run < 2; ++run)
			{
				m.SetPos(Vector3.zero);
				m.SetTarget(end);
				m.Start();
				for (int i = 0; i < 300 && !m.isStop; ++i)
					m.Update();
				Assert.True(Vector3.Distance(end, m.getPos) < 0.01f);
			}
		}
	}

	class PathMover : TargetNavPathMover
	{
		public PathMover(params Vector3[] _path) { m_path = new System.Collections.Generic.List<Vector3>(_path); }
	}
}
