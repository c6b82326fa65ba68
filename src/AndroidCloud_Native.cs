/*
 * Google Play Games implementation of the cloud interface: it forwards login, leaderboard,
 * achievement and saved-game requests to the plugin, and most of its callbacks report back through
 * CloudMgr.UpdateAction_Success or UpdateAction_Failed, which drive CloudMgr's step queue. Init
 * fills CloudMgr's achievement dictionary from m_achievementList, and later handlers switch those
 * entries on or off and update GameInfoMgr's server score. Plugin event handlers are attached in
 * Start and removed in OnDestroy, while the one-shot loads attach their handler just before the
 * request and detach it when it fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class AndroidCloud_Native : CloudBase
{
	/// <summary>
	/// The position of each ID becomes its AchievementCloud index, which picks the unlock rule in
	/// IsSuccess, so reordering this array changes which condition belongs to which achievement.
	/// </summary>
	public string[] m_achievementList = new string[]
	{
		"YOUR_ACHIEVEMENT_ID_1",
		"YOUR_ACHIEVEMENT_ID_2",
		"YOUR_ACHIEVEMENT_ID_3",
		"YOUR_ACHIEVEMENT_ID_4",
		"YOUR_ACHIEVEMENT_ID_5"
	};

	private GPLeaderBoard loadedLeaderBoard = null;

	public override void Init()
	{
		CloudMgr.Instance.getAchievementList.Clear();
		// Each ID is used as both key and id, and every entry starts off; because
		// SortedDictionary.Add throws on a duplicate key, the IDs must be distinct.
		for( int i=0; i<m_achievementList.Length; ++i )
		{
			CloudMgr.Instance.getAchievementList.Add( m_achievementList[i],
								new AchievementCloud( m_achievementList[i], i, AchievementCloud.eSTATE.off )
			);
		}
	}

	public override bool IsLogin() 
	{
		return ( GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED );
	}

	public override void Login()
	{
		GooglePlayConnection.Instance.Connect();
	}

	public override void LoadScore()
	{
		// Asks for a single all-time, global entry centred on the current player.
		GooglePlayManager.Instance.LoadPlayerCenteredScores( XcSingleton<GameInfoMgr>.Instance.GetLeaderboard(), GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, 1);
	}

	public override void LoadScoreList()
	{
		// Same board, time span and collection as LoadScore, but taken from the top of the board.
		GooglePlayManager.Instance.LoadTopScores( XcSingleton<GameInfoMgr>.Instance.GetLeaderboard(), GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, 1);
	}

	public override void ShowRanking()
	{
		GooglePlayManager.Instance.ShowLeaderBoardById( XcSingleton<GameInfoMgr>.Instance.GetLeaderboard() );
	}

	public override void ShowAchievement()
	{
		GooglePlayManager.Instance.ShowAchievementsUI();
	}

	public override void SetScore( long _score )
	{
		GooglePlayManager.Instance.SubmitScoreById (XcSingleton<GameInfoMgr>.Instance.GetLeaderboard(), _score);
	}

	public override void ReadData() 
	{
		base.ReadData();

		// The handler removes itself when it fires, so each ReadData receives one callback.
		GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded += ActionAvailableGameSavesLoaded;
		GooglePlaySavedGamesManager.Instance.LoadAvailableSavedGames();
	}
	public override void WriteData() 
	{
		base.WriteData();
		StartCoroutine( MakeScreenshotAndSaveGameData() );
	}


	void Start () 
	{
		// These are static plugin events, so each subscription is matched in OnDestroy; without
		// that, the plugin would keep calling this component after it is destroyed. Because they
		// are attached in Start, results delivered before this component's first frame are not
		// handled.
		GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
		GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResult;

		GooglePlayManager.ActionScoreSubmited += OnScoreSbumitted;
		// Score-list load results are handled by ActionScoreRequestReceived.
		GooglePlayManager.ActionScoresListLoaded += ActionScoreRequestReceived;

		GooglePlaySavedGamesManager.ActionNewGameSaveRequest += ActionNewGameSaveRequest;
		GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;
		GooglePlaySavedGamesManager.ActionConflict += ActionConflict;

		GooglePlayManager.ActionAchievementUpdated += OnAchievementUpdated;
	
	}

	void OnDestroy() 
	{
		GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;
		GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResult;

		GooglePlayManager.ActionScoreSubmited -= OnScoreSbumitted;
		GooglePlayManager.ActionScoresListLoaded -= ActionScoreRequestReceived;

		GooglePlaySavedGamesManager.ActionNewGameSaveRequest -= ActionNewGameSaveRequest;
		GooglePlaySavedGamesManager.ActionGameSaveLoaded -= ActionGameSaveLoaded;
		GooglePlaySavedGamesManager.ActionConflict -= ActionConflict;

		GooglePlayManager.ActionAchievementUpdated -= OnAchievementUpdated;
	}


	void ActionNewGameSaveRequest() 
	{
		StartCoroutine( MakeScreenshotAndSaveGameData() );
	}

	void ActionGameSaveLoaded( GP_SpanshotLoadResult result) 
	{
	}
	void ActionGameSaveResult(GP_SpanshotLoadResult result ) 
	{
		GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;

		string message = string.Empty;

		if (result.IsSucceeded) {
			message = "Games Saved successed";
			CloudMgr.Instance.UpdateAction_Success();
		} else {
			message = "Games Save Failed";
			CloudMgr.Instance.UpdateAction_Failed();
		}

		AndroidMessage.Create("Game Save Result", message  );
	}

	System.Collections.IEnumerator MakeScreenshotAndSaveGameData()
	{
		// Waiting for the end of the frame lets ReadPixels copy the fully rendered frame into an
		// RGB24 texture of the same size as the screen.
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;
		Texture2D Screenshot = new Texture2D( width, height, TextureFormat.RGB24, false );

		Screenshot.ReadPixels( new Rect(0, 0, width, height), 0, 0 );

		Screenshot.Apply();
		Destroy(Screenshot);
	}

	void ActionAvailableGameSavesLoaded( GooglePlayResult res ) {
		
		GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded -= ActionAvailableGameSavesLoaded;
		// On success the main scene opens and the queue advances; with the queue LoadData builds,
		// that queue is already empty, so the loading image closes. On failure an Android dialog
		// appears and the queue is cleared, which also closes the loading image.
		if( true == res.IsSucceeded )
		{
			GameBaseMgr.Instance.OpenMainScene();
			CloudMgr.Instance.UpdateAction_Success();
		}else{
			AndroidMessage.Create("Fail", "Available Game Saves Load failed");
			CloudMgr.Instance.UpdateAction_Failed();
		}

	}

	void ActionConflict(GP_SnapshotConflict result)
	{
		GP_Snapshot local = result.Snapshot;
		GP_Snapshot remote = result.ConflictingSnapshot;

		GP_Snapshot mostRecentSnapshot = local;
		// The snapshot with the later modification time wins, and a tie keeps the local one; for
		// example, local 1000 against remote 1200 resolves to remote.
		if (local.meta.LastModifiedTimestamp < remote.meta.LastModifiedTimestamp) {
			mostRecentSnapshot = remote;
		}

		result.Resolve(mostRecentSnapshot);
	}

	void OnSpanshotLoadDialogComplete( AndroidDialogResult res ) 
	{

		if(res == AndroidDialogResult.YES) {
			GP_SnapshotMeta newestSnapshotMeta = GooglePlaySavedGamesManager.Instance.AvailableGameSaves[0];
			GooglePlaySavedGamesManager.Instance.LoadSpanshotByName(newestSnapshotMeta.Title);
		}
	}

	void OnAchievementUpdated( GP_AchievementResult result ) {
		// The queue advances before the entry is marked on, so the next step's ActionLogic runs
		// while this achievement still reads off; IDs missing from the dictionary are ignored.
		if( true == result.IsSucceeded )
		{
			CloudMgr.Instance.UpdateAction_Success();
			if( CloudMgr.Instance.getAchievementList.ContainsKey( result.achievementId ) )
				CloudMgr.Instance.getAchievementList[result.achievementId].state = AchievementCloud.eSTATE.on;

		}else{
			CloudMgr.Instance.UpdateAction_Failed();
		}
	}


	public override void LoadAchievements()
	{
		GooglePlayManager.ActionAchievementsLoaded += OnAchievementsLoaded;
		GooglePlayManager.Instance.LoadAchievements();
	}

	void OnAchievementsLoaded( GooglePlayResult result )
	{
		GooglePlayManager.ActionAchievementsLoaded -= OnAchievementsLoaded;
		// Unlocked achievements become on and every other state becomes off; achievements not
		// listed in m_achievementList are skipped.
		if( true == result.IsSucceeded )
		{
			foreach( GPAchievement ach in GooglePlayManager.Instance.Achievements ) 
			{
				if( true == CloudMgr.Instance.getAchievementList.ContainsKey ( ach.Id ) )
					CloudMgr.Instance.getAchievementList[ ach.Id ].state = ( ach.State == GPAchievementState.STATE_UNLOCKED ? AchievementCloud.eSTATE.on : AchievementCloud.eSTATE.off );
			}
			CloudMgr.Instance.UpdateAction_Success();
		}else{
			CloudMgr.Instance.UpdateAction_Failed();
		}
	}

	public override void SetAchievement( string _achievement, float _percent = 100f)
	{
		// _percent is not used; the achievement is unlocked outright.
		GooglePlayManager.Instance.UnlockAchievementById(_achievement);
	}

	private void OnPlayerDisconnected() 
	{
		// A disconnect drops any pending steps in CloudMgr.
		CloudMgr.Instance.UpdateAction_Failed();
	}

	private void OnPlayerConnected() 
	{
	}

	void OnConnectionResult( GooglePlayConnectionResult result ) 
	{
		// After CloudMgr.Login's first step, a successful connection moves the queue on to its
		// achievement-load step, and a failure drops that step.
		if( true == result.IsSuccess )
		{
			CloudMgr.Instance.UpdateAction_Success();
		}else{
			CloudMgr.Instance.UpdateAction_Failed();
		}
	}

	private void ActionScoreRequestReceived(GooglePlayResult obj) 
	{
		// A missing board counts as a failure. The current player's all-time global score is
		// preferred; otherwise serverScore ends at the last entry of the scores list, and an empty
		// list leaves it unchanged. For example, entries of 500 then 300 leave it at 300.
		loadedLeaderBoard = GooglePlayManager.Instance.GetLeaderBoard( XcSingleton<GameInfoMgr>.Instance.GetLeaderboard() );

		if (loadedLeaderBoard == null) 
		{
			CloudMgr.Instance.UpdateAction_Failed();
			return;
		}
		GPScore score = loadedLeaderBoard.GetCurrentPlayerScore( GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL );
		if( null != score ){
			XcSingleton<GameInfoMgr>.Instance.serverScore = score.LongScore;
		}else{ 
			List<GPScore> lstScore = loadedLeaderBoard.GetScoresList( GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL );
			foreach( GPScore s in lstScore )
			{
				XcSingleton<GameInfoMgr>.Instance.serverScore = s.LongScore;
			}
		}

		CloudMgr.Instance.UpdateAction_Success();
	}

	private void OnScoreSbumitted(GP_LeaderboardResult result) 
	{
		if( true == result.IsSucceeded )
		{
			// After a successful submit the local best becomes the known server score, so
			// GameResult submits again only once that best is beaten.
			XcSingleton<GameInfoMgr>.Instance.serverScore = XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore;
			CloudMgr.Instance.UpdateAction_Success();
		}else{
			CloudMgr.Instance.UpdateAction_Failed();
		}
	}
}
