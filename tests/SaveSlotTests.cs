/*
 * Tests drive the menu's save slots through the engine host. The SaveSlot helper writes a slot's
 * save file and rebuilds the menu; each test then taps slot buttons and checks which state object
 * is active and what the labels read. The save files on disk and DataController.CurrentData carry
 * state from one step to the next. Waits give menu transitions and cloud notices time to finish
 * before the assertions run.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveSlotTests : GameTest
{
	/// <summary>
	/// Picks the first of the three state objects for this slot that is active. First throws when
	/// none is active, so the test fails instead of reading a default.
	/// </summary>
	static string State(int slot)
	{
		return new[] { "empty", "filled", "erasing" }.First(state => EngineHost.Find("slot" + slot + "_" + state).activeSelf);
	}

	/// <summary>
	/// Writes fresh data with the given dungeon count, then rebuilds the menu so the slots re-read
	/// their files.
	/// </summary>
	static void SaveSlot(int slot,int dungeonsFinished)
	{
		DataController data = new DataController(slot).CreateData();
		data.gameStatistics.data.dungeonsFinished = dungeonsFinished;
		data.SaveGame();
		GameScenes.BuildMenu();
		Wait(0.5f);
	}

	[Fact]
	public void StartShowsEachSlotEmptyOrFilledFromItsFile()
	{
		SaveSlot(2,4);
		Assert.Equal("empty",State(1));
		Assert.Equal("Slot 1",Text("slot1"));
		Assert.Equal("filled",State(2));
		Assert.Equal("4 / 18",Text("slot2_dungeons"));
	}

	[Fact]
	public void FilledSlotWithoutStatisticsShowsZero()
	{
		// Saving only the hero tag gives a slot file with no statistics, which should still count
		// zero.
		ES2.Save(new HeroData(),"saveFile_3.rw?tag=hero");
		GameScenes.BuildMenu();
		Wait(0.5f);
		Assert.Equal("filled",State(3));
		Assert.Equal("0 / 18",Text("slot3_dungeons"));
	}

	[Fact]
	public void NewGameWritesTheFileOpensTheHeroMenuAndRendersTheSlotFilled()
	{
		Tap("slot1");
		Assert.True(File.Exists(SavePath(1)));
		Assert.True(EngineHost.Find("heroMenu").activeSelf);
		Assert.Equal("HP 35 Wisdom 3",Text("tower_hero"));
		Wait(0.5f);
		Assert.Equal("filled",State(1));
		Assert.Equal("0 / 18",Text("slot1_dungeons"));
	}

	[Fact]
	public void ASecondClickWithinASecondDoesNothing()
	{
		GameSaveSlot slot = EngineHost.Find("slot1").GetComponent<GameSaveSlot>();
		// No data is loaded straight after two quick clicks; only a click after the one-second
		// wait loads it.
		slot.ClickSlot();
		slot.ClickSlot();
		Assert.Null(DataController.CurrentData.GetES2DATA());
		Wait(1);
		slot.ClickSlot();
		Assert.NotNull(DataController.CurrentData.GetES2DATA());
	}

	[Fact]
	public void ContinueLoadsTheSlotAndOpensTheHeroMenu()
	{
		SaveSlot(1,2);
		Tap("slot1");
		Assert.Equal(35,DataController.CurrentData.current_hero.hVals["HP"]._valueBase);
		Assert.Equal(2,DataController.CurrentData.gameStatistics.data.dungeonsFinished);
		Assert.True(EngineHost.Find("heroMenu").activeSelf);
	}

	[Fact]
	public void EraseThenCancelKeepsTheSlotAndConfirmDeletesIt()
	{
		SaveSlot(1,0);
		// A temp save for slot 1 is written so the confirm step can be checked to delete it too.
		ES2.Save(1,"saveFileTemp_1.rw?tag=temp");
		Tap("slot1_erase");
		Assert.Equal("erasing",State(1));
		Tap("slot1_cancel");
		Assert.Equal("filled",State(1));
		Wait(0.5f);
		Tap("slot1_erase");
		Tap("slot1_confirm");
		Assert.False(File.Exists(SavePath(1)));
		Assert.False(ES2.Exists("saveFileTemp_1.rw"));
		Assert.Equal("empty",State(1));
		Wait(0.5f);
		// Once erased, tapping the empty slot starts a new game and writes the file again.
		Tap("slot1");
		Assert.True(File.Exists(SavePath(1)));
	}

	[Fact]
	public void CloudBackupShowsSavingThenSavedThenGoes()
	{
		SaveSlot(1,0);
		Tap("slot1_cloud");
		Assert.Equal("Saving...",Text("CloudNotify"));
		Wait(1);
		Assert.Equal("Saved",Text("CloudNotify"));
		Assert.StartsWith("Games Saved: snapshotTemp-",SA_StatusBar.text);
		Wait(1);
		Assert.False(EngineHost.Find("CloudNotify").activeSelf);
	}

	[Fact]
	public void CloudRestoreFillsAnEmptySlotWithTheNewestSnapshot()
	{
		SaveSlot(1,5);
		Tap("slot1_cloud");
		// This wait lets the backup notice run out before slot 2's restore begins.
		Wait(2.2f);
		Tap("slot2_cloud");
		Wait(1);
		Assert.Equal(File.ReadAllBytes(SavePath(1)),File.ReadAllBytes(SavePath(2)));
		Assert.Equal("filled",State(2));
		Assert.Equal("5 / 18",Text("slot2_dungeons"));
	}

	[Fact]
	public void CloudRestoreWithoutSnapshotSaysFailed()
	{
		// No backup has been taken, so tapping the cloud button on an empty slot finds no snapshot
		// to restore.
		Tap("slot1_cloud");
		Wait(1);
		Assert.Equal("Failed",Text("CloudNotify"));
		Assert.Equal("empty",State(1));
	}

	[Fact]
	public void LanguageChangeRewritesTheSlotTitle()
	{
		// Blanking the title first proves the language event writes it back.
		EngineHost.Find("slot1").GetComponent<tk2dTextMesh>().text = "";
		AdvanceSingleton<GlobalController>.Instance.GlobalLangEvent();
		Assert.Equal("Slot 1",Text("slot1"));
	}
}
