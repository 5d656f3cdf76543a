/*
 * Defines a consumable ingot that adds armour (SH_VAL) to the hero. A single use rolls 1–3, raises
 * GatherItemEvent, and doubles the roll when the hero has BlacksmithTools. A merged use rolls once
 * per unit and applies the same doubling. Both paths raise GameEventItemUsed. Trade prices are
 * read before Load.
 */
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using System;
using DarkTonic.MasterAudio;
using System.Linq;


public class IronIngot : ItemData 
{
	
	public IronIngot()
	{
		this.id = "IronIngot";
		this.picID = "iron_bar";
		this.ChanceToDrop = 0.8f;
		this.dungeonItemType = DUNGEONITEMTYPE.consumable;
		this.dungeonItemUseType = DUNGEONITEMUSETYPE.global;
		this.itemCastType = ITEMCASTTYPE.spellEffect;
		this.element = ELEMENT.none;
		GlobalAction+= AddArmour;
		GlobalActionMerged+=AddArmourBoost;
		
		this.isMergeMenu = true;
		this.isSalvagable = false;
		TradeItemsData item = TradeItemsData.TradeData[this.ToString()];
		this.sell_value = item.sellValue;
		this.buy_value = item.buyValue;
		Load();

	}
	
	public override void PassiveAwakeItem(){
		base.PassiveAwakeItem();
	}
	
	public override void InitializeItemData(){
		base.InitializeItemData();
	}
	
	/// <summary>
	/// Example: multiply 3 with rolls 2, 1 and 3 gives 6, or 12 with BlacksmithTools. A multiply of
	/// 0 adds nothing but still raises the used event.
	/// </summary>
	private void AddArmourBoost(int multiply){
		float val = 0;
		for(int i=0;i<multiply;i++){
			val += UnityEngine.Random.Range(1,4);
		}
		if(ObjectHero.Instance.ObjectData.EffectStatusList.Contains(MODIFIERTYPE.BlacksmithTools)){
			val*=2;
		}
		ObjectHero.Instance.SH_VAL += val;
		GameController.Instance.GameEventItemUsed.Invoke(this);
	}
	
	private void AddArmour(){
		// The integer overload excludes its max, so the roll is 1, 2 or 3.
		float valToAdd = UnityEngine.Random.Range(1,4);
		// GatherItemEvent is raised only on single use, not on the merged path.
		GameController.Instance.GatherItemEvent.Invoke("IronIngot");
		if(ObjectHero.Instance.ObjectData.EffectStatusList.Contains(MODIFIERTYPE.BlacksmithTools)){
			valToAdd*=2;
		}
		ObjectHero.Instance.SH_VAL += valToAdd;
		GameController.Instance.GameEventItemUsed.Invoke(this);
	}
	
	public override void DropItem(){
		base.DropItem();

	}
}
