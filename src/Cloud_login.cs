/// <summary>
/// State whose action starts a login through the cloud back end.
/// </summary>
public class Cloud_login : CloudState
{
	public Cloud_login()
	{
	}
	
	public override void ActionLogic()
	{
        CloudMgr.Instance.getCloudBase.Login();
    }
}
