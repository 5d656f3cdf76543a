/*
 * Tracks the bow as a one-time global pickup whose found state is stored per save slot under
 * "itemsUnique_Bow". Construction registers the first instance in RawGameItem.allItems and loads
 * any stored state. Picking it up shrinks the world object and marks the matching ItemData
 * discovered and owned. It also triggers the boss portal event and saves both records.
 */
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using System;
using DarkTonic.MasterAudio;

public class BowGlobalItem : RawGameItem
{
	
	public bool isFound = false;

	public BowGlobalItem() {
		this.itemName = "Bow";
		spriteID = "item_Bow";
		if (allItems.ContainsKey("BowGlobalItem") == false)
			allItems.Add("BowGlobalItem",this);
		LoadItem();
	}
	
	/// <summary>
	/// The _event callback is not invoked here; completion is signalled through BossController's
	/// portal event instead.
	/// </summary>
	public override void GetItem (Transform _itemTransform,Action _event){
		isFound = true;
		itemFound = true;
		Go.to(_itemTransform, 0.5f,new GoTweenConfig().scale(0, false).setEaseType(GoEaseType.BackIn));
		ItemData data = AdvanceSingleton<GlobalController>.Instance.ReturnNewItem("Bow");
		data.isDiscovered = true;
		data.itemstatus = ITEMSTATUS.AlreadyHave;
		
		data.Save();
		BossController.Instance.AddPortalEvent();
		
		/* Save Item Status */
		SaveItem ();
		GameStatics.Save();
	}

	public override string[] ReturnDescription(HEXCOLORBASE hexColor){
		// The localized entry must contain a '#': the part after it is recoloured. For example,
		// "Bow#Fires arrows" yields ["Bow", coloured "Fires arrows"].
		String[] description = ScriptLocalization.Get("items/" + itemName).Split('#');
		description[1] = description[1].ReturnStringColored(hexColor);
		return description;
	}
	
	private void SaveItem() {
		var storageData = JsonConvert.SerializeObject(this);
		ES2.Save(storageData, "saveFile_" + DataController.CurrentData.id + ".rw?tag=itemsUnique_" + itemName);
	}
	
	/// <summary>
	/// Prefers the already-open save data and falls back to the stored file. It returns early,
	/// leaving isFound false, when there is no current save or nothing was saved for this item.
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
