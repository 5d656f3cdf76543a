/*
 * Tracks the axe as a one-time global pickup whose found state persists per save slot. The
 * constructor registers the first instance in the shared RawGameItem.allItems registry and then
 * restores isFound. GetItem marks the axe found, shrinks the picked-up transform away, and flags
 * the matching ItemData as discovered and owned. It then raises the boss portal event and writes
 * both this item's state and the game statics.
 */
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using System;
using DarkTonic.MasterAudio;

public class AxeGlobalItem : RawGameItem
{	

	public bool isFound = false;

	public AxeGlobalItem() {
		this.itemName = "Axe";
		spriteID = "item_Axe";
		// Only the first instance constructed is registered; later instances still load their
		// state but stay out of the registry.
		if (allItems.ContainsKey("AxeGlobalItem") == false)
		allItems.Add("AxeGlobalItem",this);
		LoadItem();
	}
	
	public override void GetItem (Transform _itemTransform,Action _event){
		isFound = true;
		itemFound = true;
		Go.to(_itemTransform, 0.5f,new GoTweenConfig().scale(0, false).setEaseType(GoEaseType.BackIn));
		ItemData data = AdvanceSingleton<GlobalController>.Instance.ReturnNewItem("Axe");
		data.isDiscovered = true;
		data.itemstatus = ITEMSTATUS.AlreadyHave;
		
		data.Save();
		BossController.Instance.AddPortalEvent();
		
		/* Save Item Status */
		SaveItem ();
		GameStatics.Save();
	}

	/// <summary>
	/// Text comes from the ItemData named by itemName, not straight from localization as in the
	/// other global items.
	/// </summary>
	public override string[] ReturnDescription(HEXCOLORBASE hexColor){
		ItemData data = AdvanceSingleton<GlobalController>.Instance.ReturnNewItem(itemName);
		return data.ReturnDescription(hexColor);
	}
	
	private void SaveItem() {
		// Serializes the whole object with Json.NET; the inherited colors field is skipped by its
		// JsonIgnore.
		var storageData = JsonConvert.SerializeObject(this);
		ES2.Save(storageData, "saveFile_" + DataController.CurrentData.id + ".rw?tag=itemsUnique_" + itemName);
	}
	
	/// <summary>
	/// Reads the tag cached in the current save's ES2Data first and checks the file on disk only if
	/// it is absent. With no current save or no stored entry, isFound stays false. Stored JSON is
	/// read as HeroItem, and only its isFound is copied into both flags.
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
