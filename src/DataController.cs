using System.Collections.Generic;

/// <summary>
/// One save slot's data, kept in "saveFile_&lt;id&gt;.rw": hero, statistics, states and skills.
/// </summary>
public class DataController
{
	public static DataController CurrentData;
	public static Dictionary<int,DataController> saveDatasDictionary = new Dictionary<int,DataController>();
	public int id;
	public HeroData current_hero;
	public GameStatics gameStatistics;
	public Dictionary<string,bool> gameStates;
	public List<SkillData> skills;
	ES2Data es2Data;

	public DataController(int slot)
	{
		id = slot;
	}

	public string FileName {
		get { return "saveFile_" + id + ".rw"; }
	}

	public string FilePath(string tag)
	{
		return FileName + "?tag=" + tag;
	}

	/// <summary>
	/// A new hero with empty statistics and states.
	/// </summary>
	public DataController CreateData()
	{
		current_hero = new HeroData { hVals = { { "HP", new Vital(35) }, { "Wisdom", new Vital(3) }, { "SH", new Vital(0) }, { "PHYSBLOCK", new Vital(0) } } };
		gameStatistics = new GameStatics();
		gameStates = new Dictionary<string,bool>();
		skills = new List<SkillData>();
		return this;
	}

	public void SaveGame()
	{
		ES2.Save(current_hero,FilePath("hero"));
		ES2.Save(gameStatistics.data,FilePath("statistics"));
		ES2.Save(gameStates,FilePath("states"));
		ES2.Save(skills,FilePath("skills"));
		saveDatasDictionary[id] = this;
	}

	public void LoadGame()
	{
		es2Data = ES2.LoadAll(FileName);
		current_hero = es2Data.Load<HeroData>("hero");
		gameStatistics = new GameStatics { data = es2Data.Load<GameStatisticsSaveData>("statistics") };
		gameStates = es2Data.Load<Dictionary<string,bool>>("states");
		skills = es2Data.Load<List<SkillData>>("skills");
	}

	/// <summary>
	/// The file's data as the last LoadGame read it; null before one.
	/// </summary>
	public ES2Data GetES2DATA()
	{
		return es2Data;
	}

	public bool GetGameState(string key)
	{
		bool value;
		gameStates.TryGetValue(key,out value);
		return value;
	}

	public void SetGameState(string key,bool value)
	{
		gameStates[key] = value;
		ES2.Save(gameStates,FilePath("states"));
	}
}
