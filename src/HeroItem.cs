/// <summary>
/// The record a unique item's save is read back as.
/// </summary>
public class HeroItem
{
	public bool isFound;
}
