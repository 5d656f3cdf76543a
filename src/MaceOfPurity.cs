/// <summary>
/// The Mace of Purity item: sets its id and picture, then loads saved state.
/// </summary>
public class MaceOfPurity : ItemData 
{
	public MaceOfPurity()
	{
		this.id = "MaceOfPurity";
		this.picID = "item_MaceOfPurity";
		Load();
	}
}
