/*
 * Defines a left-hand shield with durability that starts at 20. Equipping subscribes
 * ChangeDurability to BattleTurnEvent and adds a PHYSBLOCK buff of 1 tagged with the item id. It
 * also grants a one-time shield of 10% of base HP. Each battle turn removes one point. At zero the
 * equip button is cleared and DropItem removes the buff and the subscription.
 */
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using DarkTonic.MasterAudio;
using System.Linq;


public class IronShield : ItemData 
{
	/// <summary>
	/// Durability starts at and resets to this max.
	/// </summary>
	int durabilityValueMax = 20;
	
	public IronShield()
	{
		id = "IronShield";
		picID = "item_IronShield";
		ChanceToDrop = 0.6f;
		
		
		haveDurability = true;
		merge = false;
		durabilityValue = durabilityValueMax;
		
		dungeonItemType = DUNGEONITEMTYPE.leftHand;
		
		itemCastType = ITEMCASTTYPE.equip;
		
		dungeonItemUseType = DUNGEONITEMUSETYPE.equipLeft;
		element = ELEMENT.phys;
		Load();
		
		TradeItemsData item = TradeItemsData.TradeData[this.ToString()];
		this.sell_value = item.sellValue;
		this.buy_value = item.buyValue;
		// Marks the trade entry as big according to merge, which is false for this shield.
		item.isBig = merge;
	}
	
	private void RevertDurability(){
		durabilityValue = durabilityValueMax;
	}
	
	public override string ReturnDurabilityString(){
		// Formats as current over max, for example "13/20".
		return string.Concat(durabilityValue,"/",durabilityValueMax);
	}
	
	public override void InitializeItemData()
	{
		GameController.BattleTurnEvent +=ChangeDurability;
		ObjectHero.Instance.ReturnObjectData().VitalParameteres.Params["PHYSBLOCK"].AddBuff(new VitalBuff(id,1));
		if(!GetBuffed){
			// Rounded up; for example BASE_HPVALUE 45 gives 4.5, so 5 shield. GetBuffed keeps
			// re-initialisation from granting it twice.
			ObjectHero.Instance.SH_VAL += Mathf.Ceil(ObjectHero.Instance.BASE_HPVALUE*0.1f);
		}
		GetBuffed = true;
	}
	
	public override void InitializeObject(ButtonGameItem btnItem)
	{
		
		// The passed button is not used; the shield always binds equip slot 1, which the
		// durability break later clears.
		this.btnItem = ControllerItemsMenu.Instance.list_btnEquipItems[1];
		
	}
	
	/// <summary>
	/// From full, the shield breaks on the 20th battle turn. The button is emptied and re-rendered
	/// before DropItem, and btnItem is nulled.
	/// </summary>
	public override void ChangeDurability(){
		durabilityValue --;
		if(durabilityValue <= 0){
			this.btnItem.item = null;
			this.btnItem.amount = 0;
			this.btnItem.RenderButton();
			this.btnItem = null;
			
			DropItem();
		}
	}
	
	public override void DropItem(){
		base.DropItem();
		ObjectHero.Instance.ReturnObjectData().VitalParameteres.Params["PHYSBLOCK"].RemoveBuff(id);
		GameController.BattleTurnEvent -=ChangeDurability;
	}
	
	public override void PassiveAwakeItem(){
		base.PassiveAwakeItem();
	}
}
