// Stand-in for the Google Play part of the Android native plug-in: connecting succeeds as a local player,
// scores and achievements are kept in memory, every request is answered on a later frame.
public class GP_AchievementResult : GooglePlayResult
{
	public string achievementId;

	internal GP_AchievementResult(bool succeeded, string id) : base(succeeded) { achievementId = id; }
}
