/// <summary>
/// A dungeon level holding its one floor object, created with the level.
/// </summary>
public class DungeonLevel
{
	public DungeonFloor floor = new DungeonFloor();
}
