public class GameStatics
{
	public GameStatisticsSaveData data = new GameStatisticsSaveData();

	/// <summary>
	/// Writes the current slot's statistics to its file.
	/// </summary>
	public static void Save()
	{
		ES2.Save(DataController.CurrentData.gameStatistics.data,DataController.CurrentData.FilePath("statistics"));
	}

	/// <summary>
	/// That slot's statistics as its file holds them; null when there are none.
	/// </summary>
	public static GameStatisticsSaveData LoadRawStats(DataController data)
	{
		ES2Data file = ES2.LoadAll(data.FileName);
		return file.TagExists("statistics") ? file.Load<GameStatisticsSaveData>("statistics") : null;
	}
}
