/// <summary>
/// State whose action tells the cloud back end to write saved data.
/// </summary>
public class Cloud_SaveData : CloudState
{
	public Cloud_SaveData()
	{
	}
	
	public override void ActionLogic()
	{
        CloudMgr.Instance.getCloudBase.WriteData();
	}
}
