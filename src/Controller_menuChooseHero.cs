using System.Collections.Generic;
using UnityEngine;

public class Controller_menuChooseHero : MonoBehaviour
{
	public static Controller_menuChooseHero Instance;
	List<GameObject> towers = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Builds the tower of the current save's hero, showing its HP and Wisdom.
	/// </summary>
	public void INITIALIZE()
	{
		Dictionary<string,Vital> hVals = DataController.CurrentData.current_hero.hVals;
		GameObject tower = new GameObject("tower_hero");
		tower.transform.parent = transform;
		tower.AddComponent<tk2dTextMesh>().text = "HP " + hVals["HP"]._valueBase + " Wisdom " + hVals["Wisdom"]._valueBase;
		towers.Add(tower);
	}

	public void DeleteAllTowers()
	{
		foreach (GameObject tower in towers) {
			Destroy(tower);
		}
		towers.Clear();
	}
}
