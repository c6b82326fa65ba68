/// <summary>
/// State whose action asks the cloud back end to load the player's score.
/// </summary>
public class Cloud_PlayerLoadScore : CloudState
{
	public Cloud_PlayerLoadScore()
	{
	}
	
	public override void ActionLogic()
	{
        CloudMgr.Instance.getCloudBase.LoadScore();
    }
}
