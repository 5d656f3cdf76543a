/// <summary>
/// Counters saved per slot under the statistics tag.
/// </summary>
public class GameStatisticsSaveData
{
	public int collected_stars;
	public int collected_greedyDoors;
	public int greenCrystals;
	public int dungeonsFinished;
}
