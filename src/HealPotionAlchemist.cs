/*
 * Defines a merging consumable potion that heals the hero by 20 HP with no side effects, showing
 * the same 20 as @val0.
 */
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using DarkTonic.MasterAudio;


public class HealPotionAlchemist : ItemData 
{
	public HealPotionAlchemist()
	{
		this.id = "HealPotionAlchemist";
		this.picID = "item_HealPotionGood";
		this.ChanceToDrop = 0.6f; 
		this.dungeonItemType = DUNGEONITEMTYPE.consumable;
		this.dungeonItemUseType = DUNGEONITEMUSETYPE.global;
		this.itemCastType = ITEMCASTTYPE.spellEffect;
		this.element = ELEMENT.none;
		Load();
		
		
		this.GlobalAction = () => {
			drinkPotion();
		};
		this.merge = true;
		// The displayed value and the heal in drinkPotion are separate literals; both must change
		// together to stay in step.
		this.valsID.Add("@val0",20f);
		
	}
	
	public override void InitializeObject(ButtonGameItem btn){
		this.valsID["@val0"] = 20f;
		this.btnItem = btn;
		
	}
	
	private void drinkPotion(){
		int valToAdd = 20;
		ObjectHero.Instance.HP_VAL += valToAdd;
		
	}
}
