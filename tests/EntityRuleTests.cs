using UnityEngine;
using Xunit;

/// <summary>
/// The entity rules the play jobs rest on: who eats whom, what each kind of creature gives, level up,
/// the bite's hit timing, the level timer and a boss summon's end.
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
}
