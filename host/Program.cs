// The start: does the host's part (paths, scenes, prefabs, frames, typed commands) and no more.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string save = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".gamehost");
		string scene = Scenes.Intro;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
			case "--save": save = args[i + 1]; break;
			case "--scene": scene = args[i + 1]; break;
			case "--import": SetPaths(save); TableImport.Run(args[i + 1]); return 0;
			}
		}
		SetPaths(save);
		Scenes.Register();
		EngineHost.LoadScene(scene);
		string line;
		while (!EngineHost.QuitRequested && null != (line = Console.ReadLine()))
		{
			try
			{
				if (!Commands.Run(line.Trim()))
				{
					break;
				}
			}
			catch (Exception e)
			{
				// as the engine logs an exception and goes on
				EngineHost.Output(string.Format("[error] {0}: {1}: {2}", line, e.GetType().Name, e.Message));
			}
		}
		return 0;
	}

	/// <summary>
	/// dataPath is the repository's Assets folder, found upward from the program; the save folder is made if missing.
	/// </summary>
	public static void SetPaths(string _save)
	{
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "Assets")))
		{
			dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
		}
		Application.dataPath = Path.Combine(dir, "Assets");
		Directory.CreateDirectory(_save);
		Application.persistentDataPath = _save;
	}
}
