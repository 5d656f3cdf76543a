/// <summary>
/// The Axe item: sets its id and picture, then loads saved state.
/// </summary>
public class Axe : ItemData 
{
	public Axe()
	{
		this.id = "Axe";
		this.picID = "item_Axe";
		Load();
	}
}
