/// <summary>
/// The Bow item: sets its id and picture, then loads saved state.
/// </summary>
public class Bow : ItemData 
{
	public Bow()
	{
		this.id = "Bow";
		this.picID = "item_Bow";
		Load();
	}
}
