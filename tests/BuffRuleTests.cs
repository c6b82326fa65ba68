using UnityEngine;
using Xunit;

/// <summary>
/// The buffs' rules: each acts on what its name says for its time and undoes it at its end; ClearBuffList ends them.
/// (ScreenHide's smog: WaveBossTests.TrapsGiveTheirDebuffs.)
/// </summary>
public class BuffRuleTests
{
	static GameLogicMgr Logic { get { return XcSingleton<GameLogicMgr>.Instance; } }

	/// <summary>How far the player runs in 0.5 s while the joystick is pulled up.</summary>
	static Vector3 DragUp()
	{
		Vector3 from = Logic.getPlayer.getMover.getPos;
		GameSession.Do("touch 0 0", "wait 0.1", "drag 0 100", "wait 0.5");
		Vector3 run = Logic.getPlayer.getMover.getPos - from;
		GameSession.Do("release", "wait 0.3");
		return run;
	}

	// MoveSpeed adds to the player's speed, RandomMoveSpeed changes it at random each second, MobMoveSpeed stops
	// every creature (also one that comes meanwhile); each for its time, then the speeds are what they were.
	[Fact]
	public void SpeedBuffsLastTheirTime()
	{
		UserEntity player = GameSession.StartPlay(true);
		Mover mover = player.getMover.getMover;
		BuffMgr buffs = player.getBuffMgr;

		buffs.AddBuff(new Buff_MoveSpeed(player, 5, 10));
		GameSession.Do("wait 9.8");
		Assert.Equal(5f, mover.getAddMoveSpeed);
		Assert.True(buffs.isMoveSpeed);
		GameSession.Do("wait 0.3");
		Assert.Equal(0f, mover.getAddMoveSpeed);
		Assert.False(buffs.isMoveSpeed);

		buffs.AddBuff(new Buff_RandomMoveSpeed(player, 4));
		float first = mover.getAddMoveSpeed;
		Assert.InRange(first, -player.getRecord.moveSpeed, player.getRecord.moveSpeed);
		GameSession.Do("wait 1.1");
		Assert.NotEqual(first, mover.getAddMoveSpeed);
		GameSession.Do("wait 3");
		Assert.Equal(0f, mover.getAddMoveSpeed);

		MonsterEntity fast = GameSession.AddMonster(1001, 1f, new Vector3(6f, 0f, 6f), 1.5f);
		buffs.AddBuff(new Buff_MobMoveSpeed(player, -10, 10));
		GameSession.Do("wait 5");
		MonsterEntity late = GameSession.AddMonster(1001, 1f, new Vector3(6f, 0f, 6f));
		GameSession.Do("wait 0.1");
		Assert.Equal(0f, fast.getMover.getMover.getMoveSpeed);
		Assert.Equal(0f, late.getMover.getMover.getMoveSpeed);
		Assert.True(Logic.isStopMob);
		Assert.True(buffs.isMoveStop);
		GameSession.Do("wait 5");
		Assert.Equal(1.5f, fast.getMover.getMover.getAddMoveSpeed);
		Assert.Equal(0f, late.getMover.getMover.getAddMoveSpeed);
		Assert.False(Logic.isStopMob);
		Assert.False(buffs.isMoveStop);
	}

	// SizeChange makes the player its level's size plus the amount for its time, then its level's size again.
	[Fact]
	public void SizeChangeLastsItsTime()
	{
		UserEntity player = GameSession.StartPlay(true);
		player.getBuffMgr.AddBuff(new Buff_SizeChange(player, 3, 10));
		GameSession.Do("wait 9.8");
		Assert.Equal(4f, player.getModel.getOrgSize, 3);
		Assert.True(player.getBuffMgr.isBuffSizeing);
		GameSession.Do("wait 3");
		Assert.Equal(1f, player.getModel.getOrgSize, 3);
		Assert.False(player.getBuffMgr.isBuffSizeing);
	}

	// IceStun holds the player still under the joystick for its time; KeyReverce turns the joystick round for its time.
	[Fact]
	public void StunAndKeyReverseActOnTheJoystickForTheirTime()
	{
		UserEntity player = GameSession.StartPlay(true);
		player.getBuffMgr.AddBuff(new Buff_IceStun(player, 2));
		GameSession.Do("wait 0.1");
		Assert.Equal(eENTITY_FSM.STUN, player.getFsmMgr.getCurState);
		Assert.Equal(0f, DragUp().magnitude);
		GameSession.Do("wait 1.2");
		Assert.Equal(eENTITY_FSM.IDLE, player.getFsmMgr.getCurState);
		Assert.True(DragUp().z > 0.5f);

		player.getBuffMgr.AddBuff(new Buff_KeyReverce(player, 4));
		Assert.True(DragUp().z < -0.5f);
		GameSession.Do("wait 3");
		Assert.True(DragUp().z > 0.5f);
	}

	// ClearBuffList ends every buff at once, each undoing what it did.
	[Fact]
	public void ClearBuffListEndsEveryBuff()
	{
		UserEntity player = GameSession.StartPlay(true);
		MonsterEntity mob = GameSession.AddMonster(1001, 1f, new Vector3(10f, 0f, 10f), 1.5f);
		BuffMgr buffs = player.getBuffMgr;
		buffs.AddBuff(new Buff_SizeChange(player, 3, 10));
		buffs.AddBuff(new Buff_MobMoveSpeed(player, -10, 10));
		buffs.AddBuff(new Buff_MoveSpeed(player, 5, 10));
		buffs.AddBuff(new Buff_KeyReverce(player, 10));
		buffs.AddBuff(new Buff_IceStun(player, 10));
		GameSession.Do("wait 1");
		Assert.Equal(eENTITY_FSM.STUN, player.getFsmMgr.getCurState);

		buffs.ClearBuffList();
		GameSession.Do("wait 1.5");
		Assert.Equal(eENTITY_FSM.IDLE, player.getFsmMgr.getCurState);
		Assert.Equal(1f, player.getModel.getOrgSize, 3);
		Assert.Equal(0f, player.getMover.getMover.getAddMoveSpeed);
		Assert.Equal(1.5f, mob.getMover.getMover.getAddMoveSpeed);
		Assert.False(Logic.isKeyInverse);
		Assert.False(Logic.isStopMob);
		Assert.False(buffs.isBuffSizeing || buffs.isMoveStop || buffs.isMoveSpeed);

		buffs.AddBuff(new Buff_RandomMoveSpeed(player, 10));
		buffs.ClearBuffList();
		Assert.Equal(0f, player.getMover.getMover.getAddMoveSpeed);
	}
}
