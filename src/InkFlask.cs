/*
 * Defines an equippable artifact that, on each floor event, adds one charge to a random unlocked
 * skill. This happens only while ControllerSkills.currentAmount is below the hero's current
 * Wisdom. The cast is then shown as a skill icon flying from the hero to the spell book.
 * InitializeItemData tags the hero with the InkFlask modifier and subscribes GiveSpell to
 * EachFloorEvents; DropItem undoes both. The id comes from ToString() and is reused for the sprite
 * name and the trade-price lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using I2.Loc;
using DarkTonic.MasterAudio;

public class InkFlask : ItemData 
{
	private VitalBuff buff;
	
	
	
	public InkFlask() {
		this.id = ToString();
		this.picID = "item_" + id;	
		this.element = ELEMENT.phys;
		this.merge = false;
		
		this.dungeonItemType = DUNGEONITEMTYPE.artifact;
		this.dungeonItemUseType = DUNGEONITEMUSETYPE.equipArtifact;

		this.itemCastType = ITEMCASTTYPE.equip;
		
		this.itemstatus = ITEMSTATUS.CanFind;
		Load();
		
		TradeItemsData item = TradeItemsData.TradeData[this.ToString()];
		this.sell_value = item.sellValue;
		this.buy_value = item.buyValue;
	}
	
	
	/// <summary>
	/// Does nothing without a hero. Each call adds another subscription, and each DropItem removes
	/// one, so calls should pair up.
	/// </summary>
	public override void InitializeItemData(){
		if(ObjectHero.Instance != null){
			this.hero_holder = ObjectHero.Instance;
			ObjectHero.Instance.ObjectData.EffectStatusList.Add(MODIFIERTYPE.InkFlask);
			GameController.Instance.EachFloorEvents+=GiveSpell;
		}
	}
	
	public override void DropItem(){
		base.DropItem();
		// Remove takes out only one occurrence of the modifier.
		if(ObjectHero.Instance.ObjectData.EffectStatusList.Contains(MODIFIERTYPE.InkFlask))
		ObjectHero.Instance.ObjectData.EffectStatusList.Remove(MODIFIERTYPE.InkFlask);
		GameController.Instance.EachFloorEvents-=GiveSpell;
	}
	
	private void GiveSpell() {
		var skillsUnlocked = ControllerSkills.Instance.list_btnSkills.FindAll(sk => sk.skillData.isLocked == false);
		
		ButtonGameSkill skill = null;
		// Needs at least one unlocked skill and spare capacity. For example, with Wisdom 3 and
		// currentAmount 3 nothing happens; with currentAmount 2, one skill gets +1. The integer
		// Random.Range excludes its max, so the index stays within 0..Count-1.
		if(skillsUnlocked != null && skillsUnlocked.Count > 0 && ControllerSkills.Instance.currentAmount < ObjectHero.Instance.ReturnObjectData().VitalParameteres.Params["Wisdom"].CurrentValue){
			skill = skillsUnlocked[UnityEngine.Random.Range(0,skillsUnlocked.Count)];
			skill.AddValue(1);
		}else return;
		
		// The hero dummy animation is optional and skipped when none exists.
		if(HeroDummy.Instance != null){
			HeroDummy.Instance.AnimationTrigger("spell");
			HeroDummy.Instance.BlinkHero();
		}
		// The icon flight starts 0.3 s after the cast animation, while the cast effect spawns
		// immediately.
		Go.Wait(this,0.3f,(obj) => {
			CreateSkill(skill);
		});
		
		GlobalController.SpawnEffect("pool_fx",ObjectHero.Instance.spec.EffectsIds["eff_cast"],ObjectHero.Instance.CenterPointTransform.position,Quaternion.identity);
	}
	
	
	
	/// <summary>
	/// Flies a copy of the skill's icon along a three-point spline: hero centre, a point offset by
	/// (50,120), then the spell book. Both the frame and the inner "sp" sprite use sorting layer 3.
	/// </summary>
	private void CreateSkill(ButtonGameSkill skill){
		Vector3 targetPos = ObjectHero.Instance.CenterPointTransform.position;
		List<Vector3> points = new List<Vector3>();
		points.Add(targetPos);
		points.Add(targetPos + new Vector3(50,120,0));
		points.Add(HeroGui.use.hero_book.position);
		GoSpline spline = new GoSpline(points);
		GameObject dummyObj = (GameObject)MonoBehaviour.Instantiate(Resources.Load("dummyBlockSpell"),ObjectHero.Instance.CenterPointTransform.position,Quaternion.identity);
		Transform blockTransform = dummyObj.transform;
		
		blockTransform.localScale= new Vector3(0.2f,0.2f,0.2f);
		
		tk2dBaseSprite blockIcon = blockTransform.FindChild("sp").GetComponent<tk2dBaseSprite>();
		blockIcon.color = new Color(1,1,1,1);
		blockIcon.SetSprite(AdvanceSingleton<GlobalController>.Instance.sprDatas["icons"],skill.skill.skillData.skillID);
		blockIcon.renderer.sortingLayerID = 3;
		tk2dBaseSprite blockPic = blockTransform.GetComponent<tk2dBaseSprite>();
		blockPic.renderer.sortingLayerID = 3;
		// After the 0.8 s move, the book blinks and the icon object is destroyed.
		Go.to(blockTransform,0.8f,new GoTweenConfig().positionPath(spline,false,GoLookAtType.NextPathNode).setEaseType(GoEaseType.CircIn).onComplete((_objj) => {
			HeroGui.use.HeroBookBlink();
			MonoBehaviour.Destroy(blockTransform.gameObject);
		}));
		// The scale grows from 0.2 to 1 and ping-pongs back over two 0.6 s iterations, but the
		// object is destroyed at 0.8 s, partway through shrinking.
		Go.to(blockTransform,0.6f,new GoTweenConfig().scale(1).setEaseType(GoEaseType.SineInOut).setIterations(2,GoLoopType.PingPong));
		
		
	}
	
}
