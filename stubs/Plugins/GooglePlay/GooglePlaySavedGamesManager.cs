// Stand-in for the Google Play part of the Android native plug-in: connecting succeeds as a local player,
// scores and achievements are kept in memory, every request is answered on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Holds no saved games: the game never writes one.</summary>
public class GooglePlaySavedGamesManager
{
	static GooglePlaySavedGamesManager s_instance;
	public static GooglePlaySavedGamesManager Instance { get { return s_instance ?? (s_instance = new GooglePlaySavedGamesManager()); } }

	public static Action<GooglePlayResult> ActionAvailableGameSavesLoaded;
	public static Action ActionNewGameSaveRequest;
	public static Action<GP_SpanshotLoadResult> ActionGameSaveLoaded;
	public static Action<GP_SpanshotLoadResult> ActionGameSaveResult;
	public static Action<GP_SnapshotConflict> ActionConflict;

	public List<GP_SnapshotMeta> AvailableGameSaves = new List<GP_SnapshotMeta>();

	public void LoadAvailableSavedGames()
	{
		EngineHost.Output("[cloud] saved games listed: " + AvailableGameSaves.Count);
		PluginCallbacks.Later(() =>
		{
			if (null != ActionAvailableGameSavesLoaded)
				ActionAvailableGameSavesLoaded(new GooglePlayResult(true));
		});
	}

	public void LoadSpanshotByName(string name)
	{
		EngineHost.Output("[cloud] saved game not found: " + name);
		PluginCallbacks.Later(() =>
		{
			if (null != ActionGameSaveLoaded)
				ActionGameSaveLoaded(new GP_SpanshotLoadResult(false));
		});
	}
}
