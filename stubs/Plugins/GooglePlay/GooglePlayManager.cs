// Stand-in for the Google Play part of the Android native plug-in: connecting succeeds as a local player,
// scores and achievements are kept in memory, every request is answered on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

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

	/// <summary>
	/// Only keeps the higher score in memory and reports success on a later frame, without sending
	/// anything to Google Play as the plug-in does.
	/// </summary>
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

	/// <summary>
	/// Prints one line where the plug-in opens Google Play's leaderboard screen.
	/// </summary>
	public void ShowLeaderBoardById(string id)
	{
		GPLeaderBoard board = GetLeaderBoard(id);
		EngineHost.Output("[cloud] leaderboard shown: " + id + " best " + (null == board || null == board.PlayerScore ? "none" : board.PlayerScore.LongScore.ToString()));
	}

	/// <summary>
	/// Likewise prints the unlocked IDs instead of opening Google Play's achievements screen.
	/// </summary>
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
