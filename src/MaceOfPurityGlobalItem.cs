/*
 * Tracks the Mace of Purity as a one-time global pickup. Its found flag is stored per save slot
 * under "itemsUnique_MaceOfPurity". The constructor registers the first instance in
 * RawGameItem.allItems and restores stored state. GetItem shrinks the picked transform away and
 * marks the matching ItemData discovered and owned. It then opens the boss portal event and saves
 * this item and the game statics.
 */
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using System;
using DarkTonic.MasterAudio;

public class MaceOfPurityGlobalItem : RawGameItem
{
	
	public bool isFound = false;

	public MaceOfPurityGlobalItem() {
		this.itemName = "MaceOfPurity";
		spriteID = "item_MaceOfPurity";
		// Registration is skipped if the key already exists, so the registry keeps the earliest
		// instance.
		if (allItems.ContainsKey("MaceOfPurityGlobalItem") == false)
		allItems.Add("MaceOfPurityGlobalItem",this);
		LoadItem();
	}
	
	/// <summary>
	/// The completion callback is not invoked; flow continues through AddPortalEvent.
	/// </summary>
	public override void GetItem (Transform _itemTransform,Action _event){
		isFound = true;
		itemFound = true;
		Go.to(_itemTransform, 0.5f,new GoTweenConfig().scale(0, false).setEaseType(GoEaseType.BackIn));
		ItemData data = AdvanceSingleton<GlobalController>.Instance.ReturnNewItem("MaceOfPurity");
		data.isDiscovered = true;
		data.itemstatus = ITEMSTATUS.AlreadyHave;
		
		data.Save();
		BossController.Instance.AddPortalEvent();
		
		/* Save Item Status */
		SaveItem ();
		GameStatics.Save();
	}

	public override string[] ReturnDescription(HEXCOLORBASE hexColor){
		// The localized text must have at least one '#'. The segment after it is coloured, and any
		// further segments are returned unchanged.
		String[] description = ScriptLocalization.Get("items/" + itemName).Split('#');
		description[1] = description[1].ReturnStringColored(hexColor);
		return description;
	}
	
	private void SaveItem() {
		// Only the found flags matter on reload; colors is excluded from the JSON by the base
		// class.
		var storageData = JsonConvert.SerializeObject(this);
		ES2.Save(storageData, "saveFile_" + DataController.CurrentData.id + ".rw?tag=itemsUnique_" + itemName);
	}
	
	/// <summary>
	/// Reads the tag from the open save data first, then the file on disk. Without either, or with
	/// no current save, the item stays unfound. The JSON is parsed as HeroItem and its isFound
	/// fills both flags.
	/// </summary>
	private void LoadItem() {
		
		if (DataController.CurrentData == null) return;
		ES2Data es2Data = DataController.CurrentData.GetES2DATA();
		
		if (es2Data != null && es2Data.TagExists("itemsUnique_" + itemName)) {
			HeroItem cachedData = JsonConvert.DeserializeObject<HeroItem>(es2Data.Load<string>("itemsUnique_" + itemName));
			isFound = cachedData.isFound;
			itemFound = cachedData.isFound;
			return;
		}
		
		if (!ES2.Exists("saveFile_" + DataController.CurrentData.id + ".rw?tag=itemsUnique_" + itemName)) return;
		
		HeroItem storedData = JsonConvert.DeserializeObject<HeroItem>(ES2.Load<string>("saveFile_" + DataController.CurrentData.id + ".rw?tag=itemsUnique_" + itemName));
		
		isFound = storedData.isFound;
		itemFound = storedData.isFound;
		
		
	}
}
