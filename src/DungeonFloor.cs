/// <summary>
/// A floor's type, normal or boss, set by Program's floor command.
/// </summary>
public class DungeonFloor
{
	public DUNGEONFLOORTYPE floorType;
}
