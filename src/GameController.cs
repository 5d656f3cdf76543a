using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dungeon's events; the walk and the battles that raise them are not in these scripts.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController Instance;
	public static Action BattleTurnEvent;
	public Action EachFloorEvents;
	public Action<ItemData> GameEventItemUsed = delegate { };
	public Action<string> GatherItemEvent = delegate { };
	public Action<int> GetCoinsEvent = delegate { };
	public List<ItemData> spoilItemsID = new List<ItemData>();
	public string gameMode = "dungeon";
	public DungeonLevel dungeonLevel = new DungeonLevel();

	void Awake()
	{
		Instance = this;
	}
}
