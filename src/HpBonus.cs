/*
 * Defines a global pickup that raises the hero's HP by 2 through a VitalBuff on "HP" and heals 2
 * at once. It adds 2 to the saved hero's base HP and records the item as spoil. After a one-second
 * delay it shows a localized popup. On boss floors the popup is given BossController's portal
 * event.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using System;
using DarkTonic.MasterAudio;

public class HpBonus : ItemData 
{
	
	List<VitalBuff> buffList = new List<VitalBuff>();
	
	
	public HpBonus()
	{
		this.id = "HpBonus";
		this.picID = "item_hpBonus";
		this.dungeonItemType = DUNGEONITEMTYPE.instantEffect;
		this.dungeonItemUseType = DUNGEONITEMUSETYPE.global;
		this.itemCastType = ITEMCASTTYPE.noCast;
		this.merge = true;
		Load();
		GlobalAction+=AddEffect;
		shopChance = 0;
	}
	
	private void AddEffect(){
		Vital vital = ObjectHero.Instance.ReturnVital("HP");
		VitalBuff vitalB = new VitalBuff(2);
		vital.AddBuff(vitalB);
		buffList.Add(vitalB);
		// The buff changes the vital's bound while HP_VAL gains the 2 points immediately.
		ObjectHero.Instance.HP_VAL+=2;
		
		// Also writes the gain into the current save's hero base value, beyond the runtime buff.
		DataController.CurrentData.current_hero.hVals["HP"]._valueBase += 2;
		
		GameController.Instance.spoilItemsID.Add(AdvanceSingleton<GlobalController>.Instance.ReturnNewItem("HpBonus"));
		
		Go.Wait(this,1f,(obj) => {
			ShowText();
		});
		
	}
	
	private void ShowText(){
		// The popup spawns at (0,-100,-1). Its text is the part after '#' in "items/HpBonus",
		// coloured dark, and it is shown with a value of 4.
		GameObject go =  (GameObject)MonoBehaviour.Instantiate(Resources.Load("ItemRecievedInfo"),new Vector3(0,-100,-1),Quaternion.identity);
		String text = ScriptLocalization.Get("items/HpBonus").Split('#')[1].ReturnStringColored(HEXCOLORBASE.dark);
		Debug.Log(GameController.Instance.gameMode);
		// Only boss floors pass AddPortalEvent to the popup; elsewhere it is shown without a
		// callback.
		if(GameController.Instance.dungeonLevel.floor.floorType == DUNGEONFLOORTYPE.boss)
		go.GetComponent<ItemRecievedInfo>().ShowText(text,4,BossController.Instance.AddPortalEvent);
		else go.GetComponent<ItemRecievedInfo>().ShowText(text,4);
	}
}
