/*
 * Defines an instant-effect coin whose GlobalAction adds 5 gold to the hero and raises
 * GetCoinsEvent with that amount.
 */
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;
using DarkTonic.MasterAudio;

public class GoldenCoin : ItemData 
{
	public GoldenCoin()
	{
		this.id = "GoldenCoin";
		this.picID = "coin";
		this.ChanceToDrop = 0.8f;
		this.dungeonItemType = DUNGEONITEMTYPE.instantEffect;
		this.dungeonItemUseType = DUNGEONITEMUSETYPE.single;
		this.itemCastType = ITEMCASTTYPE.spellEffect;
		this.element = ELEMENT.none;
		Load();
		this.valsID.Add("@val0",0);
		this.GlobalAction = () => {
			AddGold();
		}; 
	}
	
	private void AddGold(){
		// The same local value is credited and passed to the event, so listeners always see the
		// exact amount added.
		int goldToAdd = 5;
		ObjectHero.Instance.Gold_VALUE+=goldToAdd;
		GameController.Instance.GetCoinsEvent.Invoke(goldToAdd);
	}
}
