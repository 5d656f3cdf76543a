// The host example: builds the menu scene, then plays the engine's part with one command a line from
// standard input, running half a second of frames after each and printing what is on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Items made by "use" or "equip" are cached here by id, so later commands act on the same
// instance. "drop" removes an entry, and "dungeon" clears them all so the next use makes fresh
// items for the new scene.
Dictionary<string,ItemData> held = new Dictionary<string,ItemData>();
GameScenes.BuildMenu();
Show("start",0.5f);
string line;
// ReadLine returns null at the end of input, and that ends the loop.
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) {
		continue;
	}
	// A missing second word becomes "", so for example "erase 2" taps "slot2_erase", while a bare
	// "erase" looks for "slot_erase".
	string arg = words.Length > 1 ? words[1] : "";
	try {
		switch (words[0]) {
		case "click":
			Tap("slot" + arg);
			break;
		// These four commands tap a slot's child button named "slot<n>_<command>", matching the
		// names that GameScenes.BuildSlot gives, e.g. "confirm 1" taps "slot1_confirm".
		case "erase": case "confirm": case "cancel": case "cloud":
			Tap("slot" + arg + "_" + words[0]);
			break;
		case "lang":
			AdvanceSingleton<GlobalController>.Instance.GlobalLangEvent?.Invoke();
			break;
		case "dungeon":
			// The dungeon is built from the current save's hero and skills, so a slot has to have
			// made or loaded a save first.
			if (DataController.CurrentData == null) {
				throw new InvalidOperationException("click a slot first");
			}
			GameScenes.BuildDungeon();
			held.Clear();
			break;
		case "use":
			ItemData item = Item(arg);
			// The count defaults to 1; a non-numeric count makes int.Parse throw, and the catch
			// below prints the error.
			int count = words.Length > 2 ? int.Parse(words[2]) : 1;
			// When the item has a merged action, several uses go through one call that takes the
			// count; otherwise the single action runs count times.
			if (count > 1 && item.GlobalActionMerged != null) {
				item.GlobalActionMerged(count);
			} else {
				for (int i = 0; i < count; i++) {
					item.GlobalAction();
				}
			}
			break;
		case "equip":
			item = Item(arg);
			// Only the first equip button is used, so a second equip shows its item on that same
			// button.
			item.InitializeObject(ControllerItemsMenu.Instance.list_btnEquipItems[0]);
			item.btnItem.item = item;
			item.btnItem.amount = 1;
			item.btnItem.RenderButton();
			item.InitializeItemData();
			break;
		case "drop":
			// An id that was never used or equipped makes the dictionary throw, and the catch
			// prints the error.
			item = held[arg];
			held.Remove(arg);
			if (item.btnItem != null) {
				item.btnItem.item = null;
				item.btnItem.RenderButton();
			}
			item.DropItem();
			break;
		case "pickup":
			GameObject weapon = EngineHost.Find(arg);
			if (weapon == null) {
				throw new InvalidOperationException("no " + arg + " on this floor");
			}
			GameScenes.uniqueItems.Find(unique => unique.itemName == arg).GetItem(weapon.transform,null);
			break;
		case "floor":
			// Any argument other than "boss" sets a normal floor before the floor events fire.
			GameController.Instance.dungeonLevel.floor.floorType = arg == "boss" ? DUNGEONFLOORTYPE.boss : DUNGEONFLOORTYPE.normal;
			GameController.Instance.EachFloorEvents?.Invoke();
			break;
		case "turn":
			GameController.BattleTurnEvent?.Invoke();
			break;
		case "tap":
			EngineHost.Press(float.Parse(arg),float.Parse(words[2]));
			break;
		case "wait":
			Show(line,float.Parse(arg));
			// "wait" and unknown commands skip the trailing Show, so no extra half second of
			// frames runs.
			continue;
		default:
			Console.WriteLine("unknown command: " + line);
			continue;
		}
	} catch (Exception e) {
		Console.WriteLine("error: " + e.Message);
	}
	Show(line,0.5f);
}

ItemData Item(string id)
{
	if (!held.ContainsKey(id)) {
		held[id] = AdvanceSingleton<GlobalController>.Instance.ReturnNewItem(id);
	}
	return held[id];
}

void Tap(string name)
{
	Vector3 position = EngineHost.Find(name).transform.position;
	EngineHost.Press(position.x,position.y);
}

void Show(string command,float seconds)
{
	// Frames step 0.1 s each; starting at 0.01 makes 0.5 run five frames (0.01, 0.11, 0.21, 0.31,
	// 0.41), while 0 runs none.
	for (float time = 0.01f; time < seconds; time += 0.1f) {
		EngineHost.Frame(0.1f);
	}
	Console.WriteLine("> " + command);
	// Only root objects are printed here; ShowObject walks down into their children.
	foreach (GameObject root in EngineHost.Scene.Where(obj => obj.transform.parent == null)) {
		ShowObject(root,"");
	}
	if (SA_StatusBar.text != "") {
		Console.WriteLine("status bar: " + SA_StatusBar.text);
	}
	ObjectHero hero = ObjectHero.Instance;
	// The hero and equip lines appear only once the dungeon scene's "hero" object exists.
	if (EngineHost.Find("hero") != null) {
		Func<string,float> vital = (name) => hero.ReturnVital(name).CurrentValue;
		Console.WriteLine("hero: HP " + hero.HP_VAL + "/" + vital("HP") + ", base HP " + hero.BASE_HPVALUE + ", SH " + vital("SH") + ", armour " + hero.SH_VAL
			+ ", block " + vital("PHYSBLOCK") + ", wisdom " + vital("Wisdom") + ", gold " + hero.Gold_VALUE + ", skill charges " + ControllerSkills.Instance.currentAmount
			+ (hero.gameObject.GetComponent("DrunkenEff") != null ? ", drunk" : "") + (hero.gameObject.GetComponent("AccuracyDebuff") != null ? ", accuracy debuff" : ""));
		Console.WriteLine("equip: " + string.Join(", ",ControllerItemsMenu.Instance.list_btnEquipItems.Select(btn => btn.item == null ? "-" : btn.item.id + (btn.item.haveDurability ? " " + btn.item.ReturnDurabilityString() : ""))));
	}
	Console.WriteLine();
}

void ShowObject(GameObject obj,string indent)
{
	tk2dBaseSprite sprite = obj.GetComponent<tk2dBaseSprite>();
	tk2dTextMesh text = obj.GetComponent<tk2dTextMesh>();
	// A hidden object still has its name printed, and its active children are still listed below
	// it.
	if (!obj.activeSelf) {
		Console.WriteLine(indent + obj.name + " (hidden)");
	} else {
		Console.WriteLine(indent + obj.name + (sprite != null ? " [" + sprite.spriteName + "]" : "") + (text != null && text.text != "" ? " \"" + text.text + "\"" : "")
			+ (obj.transform.localScale.x != 1 ? " scale " + obj.transform.localScale.x.ToString("0.##") : ""));
	}
	foreach (Transform child in obj.transform) {
		if (child.gameObject.activeSelf) {
			ShowObject(child.gameObject,indent + "  ");
		}
	}
}
