/// <summary>
/// State that opens the achievement view, then ends the current cloud action straight away.
/// </summary>
public class Cloud_ShowAchievement : CloudState
{
    public Cloud_ShowAchievement()
    {
    }

    public override void ActionLogic()
    {
        CloudMgr.Instance.ShowAchievement();
        CloudMgr.Instance.EndAction();
    }
}
