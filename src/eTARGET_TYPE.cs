/// <summary>
/// enemy is zero and the default; enemy_one is 1.
/// </summary>
public enum eTARGET_TYPE
{
    enemy = 0,
    enemy_one,
}
