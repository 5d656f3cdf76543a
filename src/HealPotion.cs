/*
 * Defines a merging consumable potion that heals the hero by valToAdd (10) and applies
 * "DrunkenEff". Drinking again while that effect is still present also adds "AccuracyDebuff". Buy
 * and sell prices come from TradeItemsData under the item's ToString().
 */
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using DarkTonic.MasterAudio;


public class HealPotion : ItemData 
{
	public HealPotion()
	{
		this.id = "HealPotion";
		this.picID = "item_HealPotion";
		this.ChanceToDrop = 0.6f; 
		this.dungeonItemType = DUNGEONITEMTYPE.consumable;
		this.dungeonItemUseType = DUNGEONITEMUSETYPE.global;
		this.itemCastType = ITEMCASTTYPE.spellEffect;
		this.element = ELEMENT.none;
		this.GlobalAction = () => {
			drinkPotion();
		};
		Load();
		this.merge = true;
		// Field initializers run before the constructor body, so @val0 gets 10 and @val1 gets 20
		// here.
		this.valsID.Add("@val0",valToAdd);
		this.valsID.Add("@val1",accuracyMod);
		
		TradeItemsData item = TradeItemsData.TradeData[this.ToString()];
		this.sell_value = item.sellValue;
		this.buy_value = item.buyValue;
	}
	private float accuracyMod = 20;
	private float valToAdd = 10;
	
	public override void InitializeObject(ButtonGameItem btn){
		this.valsID["@val0"] = valToAdd;
		this.btnItem = btn;
		
	}
	
	
	
	private void drinkPotion(){
		// The check runs before this drink applies DrunkenEff, so a first drink only heals and
		// makes the hero drunk.
		if(ObjectHero.Instance.gameObject.GetComponent("DrunkenEff") != null){
			ObjectHero.Instance.AddEffect("AccuracyDebuff",100,-1);
		}
		ObjectHero.Instance.HP_VAL += valToAdd;
		ObjectHero.Instance.AddEffect("DrunkenEff",100,-1);
		
	}
}
