// Stand-in for the Google Play part of the Android native plug-in: connecting succeeds as a local player,
// scores and achievements are kept in memory, every request is answered on a later frame.
using System.Collections.Generic;

/// <summary>One board holding the local player's best score.</summary>
public class GPLeaderBoard
{
	internal GPScore PlayerScore;

	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan span, GPCollectionType collection) { return PlayerScore; }

	public List<GPScore> GetScoresList(GPBoardTimeSpan span, GPCollectionType collection)
	{
		var list = new List<GPScore>();
		if (null != PlayerScore)
			list.Add(PlayerScore);
		return list;
	}
}
