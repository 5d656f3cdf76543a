/*
 * Gives each xUnit test a newly built menu scene and its own save folder, then drives the game
 * through EngineHost frames, taps and text reads. Tests run one at a time because each one resets
 * shared static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the menu scene as the start builds it, with its saves in a folder of its own.
/// </summary>
public class GameTest
{
	public GameTest()
	{
		// Each test gets a new GUID folder, so no save from an earlier test can be found.
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"game-tests",Guid.NewGuid().ToString()));
		GameSaveSlot.isClicked = false;
		DataController.saveDatasDictionary.Clear();
		DataController.CurrentData = null;
		DungeonEventData.DataList.Clear();
		GameController.BattleTurnEvent = null;
		GooglePlaySavedGamesManager.Instance.snapshots.Clear();
		GameScenes.BuildMenu();
		Wait(0.5f);
	}

	protected static void Wait(float seconds)
	{
		// Steps in whole 0.1-second frames: Wait(0.5f) runs five of them, at times 0.01, 0.11,
		// 0.21, 0.31 and 0.41.
		for (float time = 0.01f; time < seconds; time += 0.1f) {
			EngineHost.Frame(0.1f);
		}
	}

	protected static void Tap(string name)
	{
		Vector3 position = EngineHost.Find(name).transform.position;
		EngineHost.Press(position.x,position.y);
		EngineHost.Frame(0.1f);
	}

	protected static string Text(string name)
	{
		return EngineHost.Find(name).GetComponent<tk2dTextMesh>().text;
	}

	protected static string SavePath(int slot)
	{
		return Path.Combine(Application.persistentDataPath,"saveFile_" + slot + ".rw");
	}
}
