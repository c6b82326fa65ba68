using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
				if (null != t.TypeInitializer)
					t.TypeInitializer.Invoke(null, null);
				for (Type b = t.BaseType; null != b; b = b.BaseType)
				{
					if (b.IsGenericType && null != b.TypeInitializer)
						b.TypeInitializer.Invoke(null, null);
				}
			}
		}
		Lines.Clear();
		EngineHost.Output = Lines.Add;
		Program.SetPaths(SaveDir);
		Scenes.Register();
		EngineHost.LoadScene(_scene ?? Scenes.Intro);
	}

	/// <summary>Typed commands, one a string, as on the host's standard input.</summary>
	public static void Do(params string[] _commands)
	{
		foreach (string c in _commands)
			Commands.Run(c);
	}

	/// <summary>Started at the intro, waited into the main menu of Stage_1 (tutorial closed on a first run).</summary>
	public static void ToMainMenu()
	{
		Start();
		EngineHost.Run(4.5f);
	}
}
