// Stand-in for the Android/iOS native plug-in and Google Play saved games, a cloud service: the
// snapshots are kept for the run, and the service answers a second later.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IOSNativeUtility
{
	/// <summary>A native spinner; there is no device screen to show it on.</summary>
	public static void ShowPreloader() { }
}

public class SA_StatusBar
{
	public static string text = "";
}

public class AndroidMessage
{
	public static void Create(string title, string message)
	{
		Debug.Log(title + ": " + message);
	}
}

public class GP_SnapshotMeta
{
	public string Title;
	public string Description;
}

public class GP_Snapshot
{
	public GP_SnapshotMeta meta;
	public byte[] bytes;
}

public class GP_SpanshotLoadResult
{
	public bool IsSucceeded;
	public string Message;
	public GP_Snapshot Snapshot;
}

public class GooglePlaySavedGamesManager
{
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult = delegate { };
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded = delegate { };
	public static GooglePlaySavedGamesManager Instance = new GooglePlaySavedGamesManager();
	public List<GP_Snapshot> snapshots = new List<GP_Snapshot>();

	public void CreateNewSnapshot(string name, string description, Texture2D coverImage, byte[] bytes, long playedTime)
	{
		GP_Snapshot snapshot = new GP_Snapshot { meta = new GP_SnapshotMeta { Title = name, Description = description }, bytes = bytes };
		snapshots.Add(snapshot);
		Go.Wait(this, 1, (tween) => ActionGameSaveResult(new GP_SpanshotLoadResult { IsSucceeded = true, Message = "Snapshot saved", Snapshot = snapshot }));
	}

	/// <summary>No picker here: answers with the newest snapshot, or a failure when there is none.</summary>
	public void ShowSavedGamesUI(string title, int maxNumberOfSavedGamesToShow, bool allowAddButton, bool allowDelete)
	{
		GP_Snapshot newest = snapshots.LastOrDefault();
		string message = newest != null ? "Snapshot loaded: " + newest.meta.Title : "No saved games";
		Go.Wait(this, 1, (tween) => ActionGameSaveLoaded(new GP_SpanshotLoadResult { IsSucceeded = newest != null, Message = message, Snapshot = newest }));
	}
}
