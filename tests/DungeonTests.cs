using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test plays in the dungeon of a new game in slot 1.
/// </summary>
public class DungeonTests : GameTest
{
	const string PortalText = "<color=#3b2a1e>A way out of this floor.</color>";
	ObjectHero hero;

	/// <summary>
	/// Tapping the empty slot 1 starts a new game. One frame runs after the dungeon is built and
	/// before the hero instance is read.
	/// </summary>
	public DungeonTests()
	{
		Tap("slot1");
		GameScenes.BuildDungeon();
		EngineHost.Frame(0.1f);
		hero = ObjectHero.Instance;
	}

	static ItemData Item(string id)
	{
		return AdvanceSingleton<GlobalController>.Instance.ReturnNewItem(id);
	}

	/// <summary>
	/// The name must match both an entry in uniqueItems and an object in the scene.
	/// </summary>
	static RawGameItem PickUp(string name)
	{
		RawGameItem weapon = GameScenes.uniqueItems.Find(item => item.itemName == name);
		weapon.GetItem(EngineHost.Find(name).transform,null);
		return weapon;
	}

	[Fact]
	public void PickingUpAWeaponSavesItAndOpensThePortal()
	{
		PickUp("Axe");
		Wait(0.5f);
		Assert.Equal(0,EngineHost.Find("Axe").transform.localScale.x);
		ItemData axe = Item("Axe");
		Assert.True(axe.isDiscovered);
		Assert.Equal(ITEMSTATUS.AlreadyHave,axe.itemstatus);
		Assert.NotNull(EngineHost.Find("EventIcon"));
		// A new instance reports the axe as found, so the state comes from the current data and
		// not from the picked-up object.
		Assert.True(new AxeGlobalItem().isFound);
	}

	[Fact]
	public void TheFoundStateIsLoadedForItsSlotOnly()
	{
		PickUp("Bow");
		GameScenes.BuildMenu();
		// The click guard is static, so it is cleared to let the next tap register.
		GameSaveSlot.isClicked = false;
		Wait(0.5f);
		Tap("slot1");
		// With the file gone, only the data already loaded for slot 1 can answer.
		File.Delete(SavePath(1));
		Assert.True(new BowGlobalItem().isFound);
		DataController.CurrentData = new DataController(2).CreateData();
		Assert.False(new BowGlobalItem().isFound);
	}

	[Fact]
	public void WeaponDescriptionsComeFromTheTerms()
	{
		// uniqueItems holds the Axe at index 0 and the Bow at index 1.
		Assert.Equal(new[] { "Axe", "<color=#3b2a1e>Splits shields and the monsters behind them.</color>" },GameScenes.uniqueItems[0].ReturnDescription(HEXCOLORBASE.dark));
		Assert.Equal("Bow",GameScenes.uniqueItems[1].iGetDescription(HEXCOLORBASE.dark)[0]);
	}

	[Fact]
	public void GoldenCoinAddsFiveGoldAndTellsTheListeners()
	{
		int told = 0;
		GameController.Instance.GetCoinsEvent += (gold) => told = gold;
		Item("GoldenCoin").GlobalAction();
		Assert.Equal(5,hero.Gold_VALUE);
		Assert.Equal(5,told);
	}

	[Fact]
	public void GreenCrystallBuffsShieldShowsTheTipOnceAndDropTakesTheBuffsOff()
	{
		ItemData crystal = Item("GreenCrystall");
		crystal.GlobalAction();
		crystal.GlobalAction();
		// Two crystals give 2 shield and a count of 2, but the tip object exists only once.
		Assert.Equal(2,hero.ReturnVital("SH").CurrentValue);
		Assert.Equal(2,DataController.CurrentData.gameStatistics.data.greenCrystals);
		Assert.Single(EngineHost.Scene,obj => obj.name == "tip_crystalls");
		crystal.DropItem();
		Assert.Equal(0,hero.ReturnVital("SH").CurrentValue);
	}

	[Fact]
	public void HealPotionHealsWithinMaxAndMakesDrunkThenDebuffsAccuracy()
	{
		hero.HP_VAL = 20;
		ItemData potion = Item("HealPotion");
		potion.GlobalAction();
		Assert.Equal(30,hero.HP_VAL);
		Assert.NotNull(hero.gameObject.GetComponent("DrunkenEff"));
		Assert.Null(hero.gameObject.GetComponent("AccuracyDebuff"));
		// 30 + 10 would reach 40, but it stops at the new hero's maximum of 35. Only the second
		// potion adds the accuracy debuff.
		potion.GlobalAction();
		Assert.Equal(35,hero.HP_VAL);
		Assert.NotNull(hero.gameObject.GetComponent("AccuracyDebuff"));
	}

	[Fact]
	public void AlchemistPotionHealsTwenty()
	{
		// 10 + 20 = 30.
		hero.HP_VAL = 10;
		Item("HealPotionAlchemist").GlobalAction();
		Assert.Equal(30,hero.HP_VAL);
	}

	[Fact]
	public void HpBonusRaisesMaxAndBaseHpShowsItsTextAndOnABossFloorOpensThePortalAfter()
	{
		GameController.Instance.dungeonLevel.floor.floorType = DUNGEONFLOORTYPE.boss;
		Item("HpBonus").GlobalAction();
		// The base HP of 35 plus 2 gives 37. The current value, the vital and the saved base all
		// move together.
		Assert.Equal(37,hero.ReturnVital("HP").CurrentValue);
		Assert.Equal(37,hero.HP_VAL);
		Assert.Equal(37,DataController.CurrentData.current_hero.hVals["HP"]._valueBase);
		Wait(1);
		Assert.Equal("<color=#3b2a1e>Max HP +2, for good.</color>",Text("ItemRecievedInfo"));
		// On a boss floor the portal icon waits until the info text has closed.
		Assert.Null(EngineHost.Find("EventIcon"));
		Wait(4.2f);
		Assert.Null(EngineHost.Find("ItemRecievedInfo"));
		Assert.NotNull(EngineHost.Find("EventIcon"));
	}

	[Fact]
	public void InkFlaskGivesAChargeEachFloorUntilDropped()
	{
		ItemData flask = Item("InkFlask");
		// This subscribes the flask to the floor event.
		flask.InitializeItemData();
		GameController.Instance.EachFloorEvents();
		Assert.Equal(1,ControllerSkills.Instance.currentAmount);
		Assert.Equal("hero_spell",hero.GetComponent<tk2dBaseSprite>().spriteName);
		Wait(0.3f);
		Assert.NotNull(EngineHost.Find("dummyBlockSpell"));
		Wait(1);
		Assert.Null(EngineHost.Find("dummyBlockSpell"));
		flask.DropItem();
		// Dropping may leave no handler at all, so this call is null-conditional.
		GameController.Instance.EachFloorEvents?.Invoke();
		Assert.Equal(1,ControllerSkills.Instance.currentAmount);
	}

	[Fact]
	public void InkFlaskGivesNothingAtWisdomOrWithoutAnUnlockedSkill()
	{
		Item("InkFlask").InitializeItemData();
		// Four floors still leave 3 charges, the hero's Wisdom. The locked skill never gets a
		// charge.
		for (int i = 0; i < 4; i++) {
			GameController.Instance.EachFloorEvents();
		}
		Assert.Equal(3,ControllerSkills.Instance.currentAmount);
		Assert.Equal(0,ControllerSkills.Instance.list_btnSkills.Single(btn => btn.skillData.isLocked).charges);
		// With every skill locked and emptied, a floor adds nothing.
		ControllerSkills.Instance.list_btnSkills.ForEach(btn => { btn.charges = 0; btn.skillData.isLocked = true; });
		GameController.Instance.EachFloorEvents();
		Assert.Equal(0,ControllerSkills.Instance.currentAmount);
	}

	[Fact]
	public void IronIngotAddsOneToThreeArmourWithTheGatherAndUsedEvents()
	{
		string gathered = null;
		ItemData used = null;
		GameController.Instance.GatherItemEvent += (id) => gathered = id;
		GameController.Instance.GameEventItemUsed += (item) => used = item;
		ItemData ingot = Item("IronIngot");
		ingot.GlobalAction();
		Assert.InRange(hero.SH_VAL,1,3);
		Assert.Equal("IronIngot",gathered);
		Assert.Same(ingot,used);
	}

	[Fact]
	public void MergedIronIngotsRollEachAndBlacksmithToolsDoubleThem()
	{
		ItemData ingot = Item("IronIngot");
		// Each of the 100 ingots rolls 1 to 3, so the total lies between 100 and 300.
		ingot.GlobalActionMerged(100);
		Assert.InRange(hero.SH_VAL,100,300);
		// Reset to zero so the second total is measured on its own.
		hero.SH_VAL = 0;
		hero.ObjectData.EffectStatusList.Add(MODIFIERTYPE.BlacksmithTools);
		ingot.GlobalActionMerged(100);
		Assert.InRange(hero.SH_VAL,301,600);
	}

	[Fact]
	public void IronShieldBlocksGivesArmourOnceAndBreaksAtZero()
	{
		ItemData shield = Item("IronShield");
		// This creates btnItem, which must point back at the shield before it is initialized.
		shield.InitializeObject(null);
		shield.btnItem.item = shield;
		shield.InitializeItemData();
		Assert.Equal(1,hero.ReturnVital("PHYSBLOCK").CurrentValue);
		Assert.Equal(4,hero.SH_VAL);
		shield.DropItem();
		// Initializing again after a drop adds no further armour.
		shield.InitializeItemData();
		Assert.Equal(4,hero.SH_VAL);
		// Each battle turn takes one point of durability: 20 becomes 19.
		GameController.BattleTurnEvent();
		Assert.Equal("19/20",shield.ReturnDurabilityString());
		for (int i = 0; i < 19; i++) {
			GameController.BattleTurnEvent();
		}
		// After 20 turns the shield leaves equip slot 1 and takes its block with it. It was the
		// only turn handler, so the event is null again.
		Assert.Null(ControllerItemsMenu.Instance.list_btnEquipItems[1].item);
		Assert.Equal(0,hero.ReturnVital("PHYSBLOCK").CurrentValue);
		Assert.Null(GameController.BattleTurnEvent);
	}

	[Fact]
	public void EventsRegisterByNameAndTakeTheirDescriptionFromTheTerms()
	{
		// The constructor registers the event by name, and an unknown name returns null.
		DungeonEventData portal = new DungeonEventData("Portal","event_portal",null);
		Assert.Same(portal,DungeonEventData.ReturnItem("Portal"));
		Assert.Null(DungeonEventData.ReturnItem("Trap"));
		Assert.Equal(new[] { "Portal", PortalText },portal.iGetDescription(HEXCOLORBASE.dark));
	}

	[Fact]
	public void TappingThePortalIconOpensTheInformerWithItsDescription()
	{
		BossController.Instance.AddPortalEvent();
		BossController.Instance.AddPortalEvent();
		// Adding the portal twice still registers one event.
		Assert.Single(DungeonEventData.DataList);
		Wait(0.5f);
		// A press away from the icon opens no informer.
		EngineHost.Press(200,200);
		EngineHost.Frame(0.1f);
		Assert.Null(EngineHost.Find("LightInformer"));
		Tap("EventIcon");
		Assert.Equal("Portal",Text("txt_name"));
		Assert.Equal(PortalText,Text("txt_description"));
	}

	[Fact]
	public void AnIconWithoutTappingOpensNothing()
	{
		GameObject icon = (GameObject)Object.Instantiate(Resources.Load("EventIcon"),Vector3.zero,Quaternion.identity);
		icon.GetComponent<IconDescription>().INI(new DungeonEventData("Portal","event_portal",null),null,"event_portal","Portal");
		icon.GetComponent<IconDescription>().PopUp();
		Wait(0.5f);
		Tap("EventIcon");
		Assert.Null(EngineHost.Find("LightInformer"));
	}
}
