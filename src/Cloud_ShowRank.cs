/// <summary>
/// State whose action asks the cloud manager to show the ranking view.
/// </summary>
public class Cloud_ShowRank : CloudState
{
    public Cloud_ShowRank()
    {
    }

    public override void ActionLogic()
    {
        CloudMgr.Instance.ShowRanking();
    }
}
