/// <summary>
/// Spawn values; ObjectEntity.Create uses the level, size and move speed.
/// </summary>
public class ObjectData
{
    public int tableIndex = 1;
    public int level = 1;
    public float size = 1f;
    public float moveSpeed = 1f;
}
