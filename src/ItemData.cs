/*
 * Holds one dungeon item's settings and runtime links, and saves its discovered flag and status
 * per slot through ES2 as a two-int array. Subclasses set id and picID, then call Load, which
 * keeps the defaults when no save is chosen or the tag is absent. The virtual hooks pair up:
 * InitializeObject links a button, InitializeItemData binds the current hero, and DropItem unbinds
 * it. The passive variants forward to the last two.
 */
using System;
using System.Collections.Generic;
using I2.Loc;

/// <summary>
/// Base of the dungeon items. isDiscovered and itemstatus are saved per slot, under the tag
/// "items_&lt;id&gt;" of "saveFile_&lt;slot&gt;.rw".
/// </summary>
public class ItemData
{
	public string id;
	public string picID;
	public float ChanceToDrop;
	public ELEMENT element;
	public bool merge;
	public DUNGEONITEMTYPE dungeonItemType;
	public DUNGEONITEMUSETYPE dungeonItemUseType;
	public ITEMCASTTYPE itemCastType;
	public ITEMSTATUS itemstatus;
	public bool isDiscovered;
	public int sell_value;
	public int buy_value;
	public float shopChance;
	public bool isMergeMenu;
	public bool isSalvagable;
	public bool haveDurability;
	public int durabilityValue;
	public bool GetBuffed;
	public Dictionary<string,float> valsID = new Dictionary<string,float>();
	public Action GlobalAction;
	public Action<int> GlobalActionMerged;
	public ObjectHero hero_holder;
	public ButtonGameItem btnItem;

	public void Save()
	{
		// The array is [discovered as 1 or 0, status as its enum number], so a discovered item
		// with status AlreadyHave saves as {1, 1}.
		ES2.Save(new int[] { isDiscovered ? 1 : 0, (int)itemstatus }, DataController.CurrentData.FilePath("items_" + id));
	}

	public void Load()
	{
		if (DataController.CurrentData == null) {
			return;
		}
		ES2Data file = ES2.LoadAll(DataController.CurrentData.FileName);
		if (!file.TagExists("items_" + id)) {
			return;
		}
		int[] vals = file.Load<int[]>("items_" + id);
		isDiscovered = vals[0] == 1;
		itemstatus = (ITEMSTATUS)vals[1];
	}

	public string[] ReturnDescription(HEXCOLORBASE hexColor)
	{
		// The localized entry is split on '#': index 0 is the name and index 1 the description,
		// which is coloured. An entry without '#' has no index 1 and throws here.
		String[] description = ScriptLocalization.Get("items/" + id).Split('#');
		description[1] = description[1].ReturnStringColored(hexColor);
		return description;
	}

	public virtual void InitializeItemData()
	{
		hero_holder = ObjectHero.Instance;
	}

	public virtual void DropItem()
	{
		hero_holder = null;
	}

	public virtual void PassiveAwakeItem()
	{
		InitializeItemData();
	}

	public virtual void RemovePassiveEffets(int amount)
	{
		DropItem();
	}

	public virtual void InitializeObject(ButtonGameItem btn)
	{
		btnItem = btn;
	}

	public virtual void ChangeDurability()
	{
		durabilityValue--;
	}

	public virtual string ReturnDurabilityString()
	{
		return durabilityValue.ToString();
	}
}
