// Stand-in for the Google Play part of the Android native plug-in (GooglePlayConnection, GooglePlayManager,
// GooglePlaySavedGamesManager and their result types): connecting succeeds as a local player; submitted
// scores and unlocked achievements are kept in memory; every request is answered through the plug-in's
// callbacks on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public enum GPBoardTimeSpan
{
	ALL_TIME
}

public enum GPCollectionType
{
	GLOBAL
}

public enum GPAchievementState
{
	STATE_UNLOCKED,
	STATE_REVEALED
}

public class GooglePlayResult
{
	public bool IsSucceeded;

	public GooglePlayResult(bool succeeded) { IsSucceeded = succeeded; }
}

public class GooglePlayConnectionResult
{
	public bool IsSuccess;
}

public class GP_LeaderboardResult : GooglePlayResult
{
	public GP_LeaderboardResult(bool succeeded) : base(succeeded) { }
}

public class GP_AchievementResult : GooglePlayResult
{
	public string achievementId;

	public GP_AchievementResult(bool succeeded, string id) : base(succeeded) { achievementId = id; }
}

public class GP_SpanshotLoadResult : GooglePlayResult
{
	public GP_SpanshotLoadResult(bool succeeded) : base(succeeded) { }
}

public class GPAchievement
{
	public string Id;
	public GPAchievementState State;
}

public class GPScore
{
	public long LongScore;
}

/// <summary>One board holding the local player's best score.</summary>
public class GPLeaderBoard
{
	public GPScore PlayerScore;

	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan span, GPCollectionType collection) { return PlayerScore; }

	public List<GPScore> GetScoresList(GPBoardTimeSpan span, GPCollectionType collection)
	{
		var list = new List<GPScore>();
		if (null != PlayerScore)
			list.Add(PlayerScore);
		return list;
	}
}

public class GP_SnapshotMeta
{
	public long LastModifiedTimestamp;
	public string Title;
}

public class GP_Snapshot
{
	public GP_SnapshotMeta meta;
}

public class GP_SnapshotConflict
{
	public GP_Snapshot Snapshot;
	public GP_Snapshot ConflictingSnapshot;

	public void Resolve(GP_Snapshot snapshot)
	{
		EngineHost.Output("[cloud] saved game conflict resolved: " + snapshot.meta.Title);
	}
}

public class GooglePlayConnection
{
	static GooglePlayConnection s_instance;
	public static GooglePlayConnection Instance { get { return s_instance ?? (s_instance = new GooglePlayConnection()); } }

	public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;

	public static Action ActionPlayerConnected;
	public static Action ActionPlayerDisconnected;
	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public void Connect()
	{
		PluginCallbacks.Later(() =>
		{
			State = GPConnectionState.STATE_CONNECTED;
			EngineHost.Output("[cloud] connected as local player");
			if (null != ActionPlayerConnected)
				ActionPlayerConnected();
			if (null != ActionConnectionResultReceived)
				ActionConnectionResultReceived(new GooglePlayConnectionResult { IsSuccess = true });
		});
	}
}

public class GooglePlayManager
{
	static GooglePlayManager s_instance;
	public static GooglePlayManager Instance { get { return s_instance ?? (s_instance = new GooglePlayManager()); } }

	public static Action<GP_LeaderboardResult> ActionScoreSubmited;
	public static Action<GooglePlayResult> ActionScoresListLoaded;
	public static Action<GP_AchievementResult> ActionAchievementUpdated;
	public static Action<GooglePlayResult> ActionAchievementsLoaded;

	public List<GPAchievement> Achievements = new List<GPAchievement>();

	readonly Dictionary<string, GPLeaderBoard> m_boards = new Dictionary<string, GPLeaderBoard>();

	GPLeaderBoard Board(string id)
	{
		GPLeaderBoard board;
		if (!m_boards.TryGetValue(id, out board))
			m_boards[id] = board = new GPLeaderBoard();
		return board;
	}

	public GPLeaderBoard GetLeaderBoard(string id)
	{
		GPLeaderBoard board;
		return m_boards.TryGetValue(id, out board) ? board : null;
	}

	public void SubmitScoreById(string id, long score)
	{
		GPLeaderBoard board = Board(id);
		if (null == board.PlayerScore || board.PlayerScore.LongScore < score)
			board.PlayerScore = new GPScore { LongScore = score };
		EngineHost.Output("[cloud] score submitted: " + id + " " + score);
		PluginCallbacks.Later(() =>
		{
			if (null != ActionScoreSubmited)
				ActionScoreSubmited(new GP_LeaderboardResult(true));
		});
	}

	void LoadScores(string id)
	{
		Board(id);
		PluginCallbacks.Later(() =>
		{
			if (null != ActionScoresListLoaded)
				ActionScoresListLoaded(new GooglePlayResult(true));
		});
	}

	public void LoadPlayerCenteredScores(string id, GPBoardTimeSpan span, GPCollectionType collection, int maxResults) { LoadScores(id); }

	public void LoadTopScores(string id, GPBoardTimeSpan span, GPCollectionType collection, int maxResults) { LoadScores(id); }

	public void ShowLeaderBoardById(string id)
	{
		GPLeaderBoard board = GetLeaderBoard(id);
		EngineHost.Output("[cloud] leaderboard shown: " + id + " best " + (null == board || null == board.PlayerScore ? "none" : board.PlayerScore.LongScore.ToString()));
	}

	public void ShowAchievementsUI()
	{
		var ids = new List<string>();
		foreach (GPAchievement a in Achievements)
			ids.Add(a.Id);
		EngineHost.Output("[cloud] achievements shown: " + (ids.Count == 0 ? "none unlocked" : string.Join(", ", ids)));
	}

	public void UnlockAchievementById(string id)
	{
		if (null == Achievements.Find(a => a.Id == id))
			Achievements.Add(new GPAchievement { Id = id, State = GPAchievementState.STATE_UNLOCKED });
		EngineHost.Output("[cloud] achievement unlocked: " + id);
		PluginCallbacks.Later(() =>
		{
			if (null != ActionAchievementUpdated)
				ActionAchievementUpdated(new GP_AchievementResult(true, id));
		});
	}

	public void LoadAchievements()
	{
		PluginCallbacks.Later(() =>
		{
			if (null != ActionAchievementsLoaded)
				ActionAchievementsLoaded(new GooglePlayResult(true));
		});
	}
}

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
