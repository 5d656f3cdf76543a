/*
 * A MonoBehaviour that drives one save-slot button in the main menu: it loads or creates the
 * slot's game data, asks the player to confirm an erase, and copies the save file to or from cloud
 * storage. The slot state decides what RenderSlot shows, and each action changes that state and
 * then calls RenderSlot to refresh sprites, text and the sliding cloud and erase buttons. Game
 * data lives in DataController.saveDatasDictionary, keyed by slot number, next to a raw ES2 file
 * named from that key. Cloud results arrive through events that the handlers subscribe to just
 * before each request and remove on their first callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;
using DG.Tweening;
using I2.Loc;

public class GameSaveSlot : MonoBehaviour {

	/// <summary>
	/// Static, so one click on any slot blocks clicks on every slot until AllowToClick runs one
	/// second later.
	/// </summary>
	public static bool isClicked = false;
	[SerializeField]
	Collider slotCollider;
	[SerializeField]
	SLOTSTATUS slotStatus;
	[SerializeField]
	int slot_number;
	[SerializeField]
	tk2dBaseSprite selfSprite;
	[SerializeField]
	Button_listener button_confirmErase;
	[SerializeField]
	Button_listener button_cancelErase;
	[SerializeField]
	List<GameObject> objs_slotStates;
	[SerializeField]
	GameObject objs_currentState;
	[SerializeField]
	Button_listener button_icloud;
	[SerializeField]
	List<tk2dTextMesh> activeGameTextMeshes = new List<tk2dTextMesh>();
	[SerializeField]
	Button_listener button_erase;
	[SerializeField]
	GameObject obj_star;

	/// <summary>
	/// empty means no save file, filled means one exists, and erasing shows the confirm and cancel
	/// view; RenderSlot maps these to objs_slotStates indexes 0, 1 and 2.
	/// </summary>
	enum SLOTSTATUS
	{
		empty,
		filled,
		erasing
	}

	/// <summary>
	/// Loads the existing save, or creates and saves a new one, and opens the hero menu either way.
	/// Specs are set up on GlobalController before the data is loaded or saved.
	/// </summary>
	public void ClickSlot()
	{
		if (isClicked) {
			return;
		}
        IOSNativeUtility.ShowPreloader();
        isClicked = true;
		if (ES2.Exists ("saveFile_" + slot_number + ".rw")) {
			// The dictionary entry for this slot is expected whenever the file exists, since
			// InitializeSlot adds it in that case.
			DataController.CurrentData=DataController.saveDatasDictionary[slot_number];

			AdvanceSingleton<GlobalController>.Instance.InitializeSpecs ();
			DataController.CurrentData.LoadGame ();

			MainMenu.Instance.OpenHeroChooseMenu ();
		}
		else 
		{
			// New game path: towers left in the hero menu are cleared, then a fresh DataController
			// for this slot number is created and written to disk.
			Controller_menuChooseHero.Instance.DeleteAllTowers ();
			slotStatus = SLOTSTATUS.filled;
			DataController.CurrentData = new DataController (slot_number).CreateData ();

			AdvanceSingleton<GlobalController>.Instance.AddSkillSpecs ();
			DataController.CurrentData.SaveGame ();

			Controller_menuChooseHero.Instance.INITIALIZE ();
			MainMenu.Instance.OpenHeroChooseMenu ();
		}
        // The redraw waits half a second and clicks stay blocked for one second, so a fast double
        // click cannot start a second load or create.
        Go.Wait(this, .5f, (AbstractGoTween obj) =>
        {
            RenderSlot();
        });
        Invoke("AllowToClick", 1);
    }

	private void AllowToClick()
	{
		isClicked = false;
	}

    /// <summary>
    /// Only switches to the confirm view; nothing is deleted until ConfirmEraseSlot runs.
    /// </summary>
    public void EraseSlot()
    {
        slotStatus = SLOTSTATUS.erasing;
        RenderSlot();
    }

	/// <summary>
	/// An empty slot triggers a cloud load and a filled slot a cloud save; in the erasing state
	/// nothing happens.
	/// </summary>
	public void SaveToiCloud()
	{
		switch (slotStatus) {
		case SLOTSTATUS.empty:
			LoadiCloudHandler ();
			break;
		case SLOTSTATUS.filled:
			SaveiCloudHandler ();
			break;
		}
	}

	void Awake()
	{
		
	}

	void SaveiCloudHandler()
	{
		StartCoroutine (CoAndroidSaveGame());
	}

	/// <summary>
	/// Waits for the end of the frame so ReadPixels captures the fully rendered screen, which
	/// becomes the snapshot's image next to the raw save bytes.
	/// </summary>
	IEnumerator CoAndroidSaveGame()
	{
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		
		var Screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
		Screenshot.ReadPixels( new Rect(0, 0, width, height), 0, 0);
		Screenshot.Apply ();
		
		DataController data = DataController.saveDatasDictionary[slot_number];
		// With no file for this slot, the screenshot texture is destroyed before leaving so it is
		// not left behind.
		if (!ES2.Exists ("saveFile_" + data.id + ".rw")) {
			Destroy(Screenshot);
			yield break;
		}
		byte[] bytes = ES2.LoadRaw("saveFile_" + data.id+".rw");
		CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Saving"));
		
		
		// The snapshot name gets a random suffix, and the description records the local time of
		// the save.
		string currentSaveName= "snapshotTemp-" + UnityEngine.Random.Range(1,281).ToString();
		string description = "Modified data at: " + System.DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");
		// Subscribed right before the request; ActionGameSaveResult removes itself on its first
		// call.
		GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
		GooglePlaySavedGamesManager.Instance.CreateNewSnapshot( currentSaveName, description, Screenshot, bytes, 0 );    
		Destroy(Screenshot);
	}	

	/// <summary>
	/// Shows the outcome in the notify popup, hides it after one second, and also reports it in a
	/// native Android message.
	/// </summary>
	void ActionGameSaveResult (GP_SpanshotLoadResult result) 
	{
		GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;
		Debug.Log("ActionGameSaveResult: " + result.Message);
		if (result.IsSucceeded) {
			SA_StatusBar.text = "Games Saved: " + result.Snapshot.meta.Title;
			CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Saved"));
			Go.Wait (this, 1f, (AbstractGoTween obj) => {
				CloudNotify.Instance.KillNotify ();
			});
		} else {
			SA_StatusBar.text = "Games Save Failed";
			CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Failed"));
			Go.Wait (this, 1f, (AbstractGoTween obj) => {
				CloudNotify.Instance.KillNotify ();
			});
		}
		AndroidMessage.Create("Game Save Result",  SA_StatusBar.text);
	}

	/// <summary>
	/// Writes the raw save file to the cloud document named saveSlot plus the slot number and polls
	/// once per frame until the operation finishes. It exits silently when the local file or cloud
	/// storage is missing.
	/// </summary>
	IEnumerator IcloudSaveGame()
	{
		DataController data = DataController.saveDatasDictionary[slot_number];
		if (!ES2.Exists ("saveFile_" + data.id + ".rw")) {
			yield break;
		}
		if (!JCloudDocument.PollCloudDocumentAvailability()) {
			yield break;
		}
		byte[] bytes = ES2.LoadRaw("saveFile_" + data.id+".rw");
		JCloudDocumentOperation operation = JCloudDocument.FileWriteAllBytes("saveSlot"+slot_number,bytes);
		CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Saving"));
		while (!operation.finished) 
		{
			Debug.Log("Opening text file ("+operation.progress+"%)");
			yield return null;
		}
		if (operation.error.HasValue) 
		{
			CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Failed"));
			Go.Wait (this, 1f, (AbstractGoTween obj) => {
				CloudNotify.Instance.KillNotify ();
			});
			yield break;
		}
		CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Saved"));
		Go.Wait (this, 1f, (AbstractGoTween obj) => {
			CloudNotify.Instance.KillNotify ();
		});
	}

	/// <summary>
	/// Reads the cloud document, overwrites the local save file, rebuilds and loads this slot's
	/// DataController and marks the slot filled. A null or non-byte result skips the local write
	/// but still reports Loaded.
	/// </summary>
	IEnumerator IcloudLoadGame()
	{
		if (!JCloudDocument.PollCloudDocumentAvailability()) {
			yield break;
		}
		JCloudDocumentOperation operation = JCloudDocument.FileReadAllBytes("saveSlot"+slot_number);
		CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Loading"));
		while (!operation.finished) 
		{
			Debug.Log("Opening text file ("+operation.progress+"%)");
			yield return null;
		}
		if (operation.error.HasValue) {
			CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Failed"));
			Go.Wait (this, 1f, (AbstractGoTween obj) => {
				CloudNotify.Instance.KillNotify ();
			});
			yield break;
		}
        
		byte[] textBytes = operation.result as byte[];
		if (textBytes != null) {
			ES2.SaveRaw(textBytes, "saveFile_" + slot_number + ".rw");
			DataController.saveDatasDictionary [slot_number] = new DataController (slot_number).CreateData ();
			DataController.saveDatasDictionary [slot_number].LoadGame ();
			slotStatus = SLOTSTATUS.filled;
			RenderSlot ();
		}
		CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Loaded"));
		Go.Wait (this, 1f, (AbstractGoTween obj) => {
			CloudNotify.Instance.KillNotify ();
		});
	}

	/// <summary>
	/// Opens the Google Play saved games picker with at most five saves listed; the chosen snapshot
	/// arrives in ActionGameSaveLoadedAndroid.
	/// </summary>
	void LoadiCloudHandler()
	{
		GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoadedAndroid;
		int maxNumberOfSavedGamesToShow = 5;
		GooglePlaySavedGamesManager.Instance.ShowSavedGamesUI("See My Saves",maxNumberOfSavedGamesToShow, true, true);
		CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Loading"));
	}

	/// <summary>
	/// Uses the same restore steps as IcloudLoadGame, but with the picked snapshot's bytes. The
	/// handler unsubscribes first, so opening the picker again does not run it twice.
	/// </summary>
	void ActionGameSaveLoadedAndroid(GP_SpanshotLoadResult result) 
	{
		GooglePlaySavedGamesManager.ActionGameSaveLoaded -= ActionGameSaveLoadedAndroid;
		Debug.Log("ActionGameSaveLoaded: " + result.Message);
		if (result.IsSucceeded) {
			CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Loaded"));
			Go.Wait (this, 1f, (AbstractGoTween obj) => {
				CloudNotify.Instance.KillNotify ();
			});
			
			byte[] textBytes = result.Snapshot.bytes;
			if (textBytes != null) {
				ES2.SaveRaw(textBytes, "saveFile_" + slot_number + ".rw");
				DataController.saveDatasDictionary[slot_number] = new DataController(slot_number).CreateData();
				DataController.saveDatasDictionary[slot_number].LoadGame ();
				slotStatus = SLOTSTATUS.filled;
				RenderSlot ();
			}
		} 
		else {
			CloudNotify.Instance.SendNotify (ScriptLocalization.Get ("CloudLocalize/Failed"));
			Go.Wait (this, 1f, (AbstractGoTween obj) => {
				CloudNotify.Instance.KillNotify ();
			});
		}
		// The status bar gets the result message on both success and failure.
		SA_StatusBar.text = "Games Loaded: " + result.Message;
	}
    

    /// <summary>
    /// Deletes the temp file if present and then the main save file, drops the slot's dictionary
    /// entry and clears CurrentData, so nothing keeps using the erased slot's data.
    /// </summary>
    public void ConfirmEraseSlot()
    {
		if (ES2.Exists ("saveFileTemp_" + slot_number + ".rw")) {
			ES2.Delete("saveFileTemp_" + slot_number + ".rw");
		}
        ES2.Delete("saveFile_" + slot_number +".rw");
        DataController.saveDatasDictionary.Remove(slot_number);
        slotStatus = SLOTSTATUS.empty;
		RenderSlot ();

		DataController.CurrentData = null;
    }

    /// <summary>
    /// Leaves the files untouched and redraws the slot as filled.
    /// </summary>
    public void CancelEraseSlot()
    {
        slotStatus = SLOTSTATUS.filled;
        RenderSlot();
    }

    /// <summary>
    /// Sets the state from whether the save file exists. A filled slot gets a DataController built
    /// from its number but not yet loaded; ClickSlot loads it later.
    /// </summary>
    public void InitializeSlot()
    {
        if (ES2.Exists("saveFile_" + slot_number +".rw"))
        {
			slotStatus = SLOTSTATUS.filled;
			DataController.saveDatasDictionary[slot_number] = new DataController(slot_number);
        }
        else 
        {
            slotStatus = SLOTSTATUS.empty;
        }
        RenderSlot();
    }

    /// <summary>
    /// Draws the filled view with fixed button x positions of -205 and 225, plus star and door
    /// counters out of 18 and 9, and then shows only the filled state object.
    /// </summary>
    void RawRenderSlot()
    {
		selfSprite.SetSprite ("gui3_shadowed");
		objs_currentState = objs_slotStates [1];
		button_icloud.transform.position = new Vector3 (-205, button_icloud.transform.position.y, button_icloud.transform.position.z);
		button_erase.transform.position = new Vector3 (225, button_icloud.transform.position.y, button_icloud.transform.position.z);
		//0.Get Stars count
		activeGameTextMeshes[1].text = DataController.saveDatasDictionary[slot_number].gameStatistics.data.collected_stars+" / 18";
		//1.Get Greedy Doors count
		activeGameTextMeshes[2].text = DataController.saveDatasDictionary[slot_number].gameStatistics.data.collected_greedyDoors+" / 9";
		foreach (GameObject obj_slot in objs_slotStates) 
		{
			obj_slot.SetActive(false);
		}
		objs_currentState.SetActive (true);
		//2.Get Slot Number
		activeGameTextMeshes[0].text = ScriptLocalization.Get ("words/words_Slot") + " " + slot_number;
    }

	/// <summary>
	/// Slides the cloud button to x -205 only when cloud document storage is available, with the
	/// save icon for a filled slot and the load icon for an empty one. Otherwise the button does
	/// not move.
	/// </summary>
	void ShowCloudButton()
	{
		if (JCloudDocument.PollCloudDocumentAvailability() && slotStatus==SLOTSTATUS.filled) {
			ButtonSlide (button_icloud, new Vector3 (-205, 0, 0));
			button_icloud.btn_renderer.ChangeSpriteByName("icloud_save");
		} 
		else if (JCloudDocument.PollCloudDocumentAvailability() && slotStatus==SLOTSTATUS.empty) {
			ButtonSlide (button_icloud, new Vector3 (-205, 0, 0));
			button_icloud.btn_renderer.ChangeSpriteByName("icloud_load");
		}
	}

    /// <summary>
    /// Returns early while the GameObject is inactive, leaving the visuals as they were until the
    /// next call.
    /// </summary>
    void RenderSlot()
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }

		if (AdvanceSingleton<GlobalController>.Instance.isPax && obj_star != null) 
		{
			obj_star.SetActive(false);
		}
		// Re-enabled for every state; only erasing turns it off, so the slot cannot be clicked
		// while the confirm buttons are shown.
		slotCollider.enabled = true;
        switch (slotStatus)
        {
            case SLOTSTATUS.empty:
                objs_currentState = objs_slotStates[0];
                selfSprite.SetSprite("bar_long");
				ShowCloudButton();
				ButtonSlide(button_erase, new Vector3(0,0,0));
                break;
            case SLOTSTATUS.filled:
                selfSprite.SetSprite("bar_long");
				if (button_icloud.btn_renderer!=null)
				{
					button_icloud.btn_renderer.ChangeSpriteByName("icloud_save");
				}
                objs_currentState = objs_slotStates[1];
				ShowCloudButton();
				ButtonSlide(button_erase, new Vector3(225,0,0));
                //0.Get Stars count
				GameStatisticsSaveData data = GameStatics.LoadRawStats (DataController.saveDatasDictionary [slot_number]);
				if (data == null) {
					activeGameTextMeshes [1].text = "0 / 18";
				} else {
					activeGameTextMeshes [1].text = data.dungeonsFinished + " / 18";
				}
                break;
            case SLOTSTATUS.erasing:
				slotCollider.enabled = false;
				// Both side buttons slide to x 0 in erasing mode, out of the way of the confirm
				// view.
				ButtonSlide(button_icloud, new Vector3(0,0,0));
				ButtonSlide(button_erase, new Vector3(0,0,0));

                selfSprite.SetSprite("bar_long");
                objs_currentState = objs_slotStates[2];
                break;
        }
		// When isBetaKeys is set, the state objects and the slot label are not switched here.
		if (!AdvanceSingleton<GlobalController>.Instance.isBetaKeys) 
		{
			foreach (GameObject obj_slot in objs_slotStates) {
				obj_slot.SetActive (false);
			}
			objs_currentState.SetActive (true);
			activeGameTextMeshes [0].text = ScriptLocalization.Get ("words/words_Slot") + " " + slot_number;
		}
    }

	/// <summary>
	/// Tweens only the x position over 0.3 seconds with a sine ease-out, keeping the button's
	/// current y and z. In pax mode buttons never move.
	/// </summary>
	void ButtonSlide(Button_listener button, Vector3 pos)
	{
		if (AdvanceSingleton<GlobalController>.Instance.isPax) 
		{
			return;
		}
		var conf = new GoTweenConfig().setEaseType(GoEaseType.SineOut).position(new Vector3(pos.x,button.transform.position.y,button.transform.position.z)).setIsTo();
		GoTween tween = new GoTween(button.transform, 0.3f, conf);
		tween.autoRemoveOnComplete = true;
		Go.addTween(tween);
	}

	/// <summary>
	/// Paired with OnDisable, so the label is re-localized only while this slot is enabled;
	/// OnDisable checks the singleton for null before unsubscribing.
	/// </summary>
	void OnEnable()
	{
		AdvanceSingleton<GlobalController>.Instance.GlobalLangEvent += UpdateLocs;
	}
	
	void OnDisable()
	{
		if (AdvanceSingleton<GlobalController>.Instance != null) {
			AdvanceSingleton<GlobalController>.Instance.GlobalLangEvent -= UpdateLocs;
		}
	}
	
	/// <summary>
	/// Rebuilds the localized slot label after a language change, except in pax mode.
	/// </summary>
	void UpdateLocs()
	{
		if (AdvanceSingleton<GlobalController>.Instance.isPax) 
		{
			return;
		}
		activeGameTextMeshes [0].text = ScriptLocalization.Get ("words/words_Slot")+" "+slot_number;

	}
}
