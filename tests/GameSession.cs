using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

/// <summary>
/// Test helper: runs the game as the host does (its scenes, its typed commands), each start as a new
/// process would: the engine reset, every static of the game and its plug-ins back to its first value.
/// </summary>
public static class GameSession
{
	public static readonly List<string> Lines = new List<string>();
	public static string SaveDir;

	/// <summary>A first start on a fresh save folder, at the intro or the named scene.</summary>
	public static void Start(string _scene = null)
	{
		SaveDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Restart(_scene);
	}

	/// <summary>The next start on the same save folder.</summary>
	public static void Restart(string _scene = null)
	{
		EngineHost.Reset();
		Time.timeScale = 1f;
		foreach (Assembly asm in new Assembly[] { typeof(GameDefine).Assembly, typeof(AndroidDialog).Assembly })
		{
			foreach (Type t in asm.GetTypes())
			{
				if (t.ContainsGenericParameters || t == typeof(PluginCallbacks))
					continue;
				Reinit(t);
				for (Type b = t.BaseType; null != b; b = b.BaseType)
				{
					if (b.IsGenericType)
						Reinit(b);
				}
			}
		}
		Lines.Clear();
		EngineHost.Output = Lines.Add;
		Program.SetPaths(SaveDir);
		Scenes.Register();
		EngineHost.LoadScene(_scene ?? Scenes.Intro);
	}

	/// <summary>
	/// A type's statics as a new process has them: each field is cleared (one left at its default, e.g.
	/// XcSingleton's instance, has no initializer), then the initializer runs again. Reflection's Invoke
	/// of a type initializer that already ran does nothing, so it is called from emitted code.
	/// </summary>
	static void Reinit(Type _t)
	{
		foreach (FieldInfo f in _t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			if (!f.IsLiteral && !f.IsInitOnly)
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		}
		if (null == _t.TypeInitializer)
			return;
		DynamicMethod run = new DynamicMethod("Reinit", null, Type.EmptyTypes, _t.Module, true);
		ILGenerator il = run.GetILGenerator();
		il.Emit(OpCodes.Call, _t.TypeInitializer);
		il.Emit(OpCodes.Ret);
		run.Invoke(null, null);
	}

	/// <summary>Typed commands, one a string, as on the host's standard input.</summary>
	public static void Do(params string[] _commands)
	{
		foreach (string c in _commands)
			Commands.Run(c);
	}

	/// <summary>Started at the intro (with _again the next start on the same save folder), waited into the main menu of
	/// Stage_1; on a first run the tutorial is open over it.</summary>
	public static void ToMainMenu(bool _again = false)
	{
		if (_again)
			Restart();
		else
			Start();
		EngineHost.Run(4.5f);
	}

	/// <summary>A first start, the main menu's start button and its 0.8 s into play; with _hold the spawning held.</summary>
	public static UserEntity StartPlay(bool _hold = false)
	{
		ToMainMenu();
		Do("click btnStart", "wait 1");
		if (_hold)
			HoldSpawning();
		return XcSingleton<GameLogicMgr>.Instance.getPlayer;
	}

	/// <summary>The stage's spawn points held, so only what a test places comes near the player.</summary>
	public static void HoldSpawning()
	{
		MonoSingletonBase<SpawnManager>.Instance.SetPause(true);
	}

	/// <summary>A creature of the monster table placed as a spawn point places one: at _pos, or next to the player.</summary>
	public static MonsterEntity AddMonster(int _tableIndex, float _size, Vector3? _pos = null, float _addSpeed = 0f)
	{
		MonsterData data = new MonsterData();
		data.tableIndex = _tableIndex;
		data.size = _size;
		data.addSpeed = _addSpeed;
		Vector3 pos = _pos ?? XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos + Vector3.right;
		return XcSingleton<EntityMgr>.Instance.AddMonsterEntity(data, pos, Quaternion.identity);
	}

	/// <summary>The player one exp short of its next level, a small creature next to it to eat.</summary>
	public static void FeedToNextLevel()
	{
		ExpData exp = XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData;
		exp.SetExp(exp.getMaxExp - 1);
		AddMonster(1001, 0.5f);
	}
}
