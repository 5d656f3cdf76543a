/*
 * Defines a global crystal that, each time its GlobalAction runs, buffs the hero's "SH" vital by 1
 * and counts the crystal in game statistics. It also records the crystal as spoil and shows the
 * "tip_crystalls" menu once per save. Every granted buff is kept so DropItem can take them all
 * back. It never appears in shops.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using DarkTonic.MasterAudio;

public class GreenCrystall : ItemData 
{
	
	/// <summary>
	/// Can hold several buffs, since the item merges and each pickup adds one.
	/// </summary>
	List<VitalBuff> buffList = new List<VitalBuff>();
	
	
	public GreenCrystall()
	{
		this.id = "GreenCrystall";
		this.picID = "item_greenCrystal";
		this.dungeonItemType = DUNGEONITEMTYPE.instantEffect;
		this.dungeonItemUseType = DUNGEONITEMUSETYPE.global;
		this.itemCastType = ITEMCASTTYPE.noCast;
		this.merge = true;
		Load();
		// Only forgets the buff references at game clear; it does not remove the buffs from the
		// vital.
		GlobalController.ClearGameEvent += () => {
			buffList.Clear();
		};
		GlobalAction+=AddEffect;
		shopChance = 0;
	}
	
	private void AddEffect(){
		Vital vital = ObjectHero.Instance.ReturnVital("SH");
		VitalBuff vitalB = new VitalBuff(1f);
		vital.AddBuff(vitalB);
		buffList.Add(vitalB);
		
		DataController.CurrentData.gameStatistics.data.greenCrystals++;
		GameController.Instance.spoilItemsID.Add(AdvanceSingleton<GlobalController>.Instance.ReturnNewItem("GreenCrystall"));
		
			// The saved game-state flag limits the tip to the first crystal ever picked up in this
			// save.
			bool val = DataController.CurrentData.GetGameState("tip_crystalls");
			if(val == false){
				AdvanceSingleton<GlobalController>.Instance.AddMenu("tip_crystalls");
				DataController.CurrentData.SetGameState("tip_crystalls",true);
			}
	}
	
	public override void PassiveAwakeItem(){
		base.PassiveAwakeItem();
	}
	
	public override void RemovePassiveEffets(int amount){
		base.RemovePassiveEffets(amount);	
	}
	
	public override void DropItem()
	{
		base.DropItem();
		// Removal goes through "SH", the vital that AddEffect buffed.
		Vital vital = ObjectHero.Instance.ReturnVital("SH");
		// Each recorded buff is removed, then the list is cleared so a repeated drop removes
		// nothing.
		for(int i=0;i<buffList.Count;i++)
		vital.RemoveBuff(buffList[i]);
		buffList.Clear();
	}
}
