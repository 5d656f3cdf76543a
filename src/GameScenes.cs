/*
 * Builds the menu and dungeon scenes in code. Each build clears the engine host, registers the
 * prefab factories, then creates GameObjects with sprites, text meshes, colliders and button
 * listeners wired to handler names. BuildMenu makes three save slots whose private fields are
 * filled through EngineHost.SetField by field name. BuildDungeon reads
 * DataController.CurrentData's skills and hero, so it needs a chosen save, and it replaces
 * uniqueItems, which Program's pickup command searches by name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: the menu scene, the dungeon scene of the current save and the prefabs, built in code as
/// loading them would. Art is a blank placeholder: sprites only carry their names.
/// </summary>
public static class GameScenes
{
	/// <summary>
	/// Refilled by each BuildDungeon; Program's pickup command looks items up here by itemName.
	/// </summary>
	public static List<RawGameItem> uniqueItems = new List<RawGameItem>();

	static GameObject Make(string name,Transform parent,Vector3 position)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.position = position;
		return obj;
	}

	static T Sprite<T>(GameObject obj,string spriteName) where T : tk2dBaseSprite
	{
		T sprite = obj.AddComponent<T>();
		sprite.SetSprite(spriteName);
		return sprite;
	}

	static tk2dTextMesh Text(GameObject obj)
	{
		return obj.AddComponent<tk2dTextMesh>();
	}

	static Collider Collider(GameObject obj,float width,float height)
	{
		// The collider size is the tappable area: 50×50 for buttons, 400×100 for slots and 80×80
		// for event icons.
		Collider collider = obj.AddComponent<Collider>();
		collider.size = new Vector3(width,height,0);
		return collider;
	}

	static Button_listener Button(GameObject obj,GameObject target,string methodName)
	{
		Button_listener button = obj.AddComponent<Button_listener>();
		// btn_renderer is set only if a Button_renderer was added first. The six-argument overload
		// adds one, but the slot's own listener in BuildSlot gets none.
		button.btn_renderer = obj.GetComponent<Button_renderer>();
		button.target = target;
		button.methodName = methodName;
		return button;
	}

	static Button_listener Button(string name,Transform parent,Vector3 position,GameObject target,string methodName,string spriteName)
	{
		GameObject obj = Make(name,parent,position);
		Sprite<Button_renderer>(obj,spriteName);
		Collider(obj,50,50);
		return Button(obj,target,methodName);
	}

	public static void BuildMenu()
	{
		// Each build starts from an empty scene, and the prefab factories are in place before any
		// object that may instantiate them is created.
		EngineHost.Clear();
		RegisterPrefabs();
		GameObject notify = Make("CloudNotify",null,new Vector3(0,400,-2));
		Text(notify);
		notify.AddComponent<CloudNotify>();
		// The notice and the hero menu start inactive; CloudNotify.SendNotify and
		// MainMenu.OpenHeroChooseMenu turn them on.
		notify.SetActive(false);
		GameObject heroMenu = Make("heroMenu",null,Vector3.zero);
		heroMenu.AddComponent<Controller_menuChooseHero>();
		heroMenu.SetActive(false);
		// MainMenu.Start calls InitializeSlot on every listed slot, so the slots are added to its
		// list here, before Start runs.
		MainMenu menu = Make("MainMenu",null,Vector3.zero).AddComponent<MainMenu>();
		menu.obj_heroMenu = heroMenu;
		menu.obj_slots = Make("slots",null,Vector3.zero);
		// Slots are numbered 1 to 3, matching slot_number and the "slot1" to "slot3" names that
		// Program taps.
		for (int n = 1; n <= 3; n++) {
			menu.slots.Add(BuildSlot(n,menu.obj_slots.transform));
		}
	}

	/// <summary>
	/// A slot with its serialized fields; the cloud and erase buttons sit behind it until they slide out.
	/// </summary>
	static GameSaveSlot BuildSlot(int n,Transform parent)
	{
		string name = "slot" + n;
		// y = 300 − 150n places the slots at 150, 0 and −150 for n = 1, 2 and 3.
		Vector3 position = new Vector3(0,300 - 150 * n,0);
		GameObject obj = Make(name,parent,position);
		GameSaveSlot slot = obj.AddComponent<GameSaveSlot>();
		Collider(obj,400,100);
		Button(obj,obj,"ClickSlot");
		// The state objects keep the order empty, filled, erasing: confirm and cancel sit under
		// erasing (index 2), and the dungeon and door texts sit under filled (index 1).
		List<GameObject> states = new List<GameObject> { Make(name + "_empty",obj.transform,position), Make(name + "_filled",obj.transform,position), Make(name + "_erasing",obj.transform,position) };
		// One unit further back on z keeps the cloud and erase buttons behind the slot, while
		// confirm and cancel sit one unit in front.
		Vector3 behind = position + new Vector3(0,0,1);
		// These strings must match GameSaveSlot's field names exactly, or the fields stay unset.
		EngineHost.SetField(slot,"slotCollider",obj.GetComponent<Collider>());
		EngineHost.SetField(slot,"slot_number",n);
		EngineHost.SetField(slot,"selfSprite",Sprite<tk2dBaseSprite>(obj,"bar_long"));
		EngineHost.SetField(slot,"button_confirmErase",Button(name + "_confirm",states[2].transform,position + new Vector3(-100,0,-1),obj,"ConfirmEraseSlot","btn_confirm"));
		EngineHost.SetField(slot,"button_cancelErase",Button(name + "_cancel",states[2].transform,position + new Vector3(100,0,-1),obj,"CancelEraseSlot","btn_cancel"));
		EngineHost.SetField(slot,"objs_slotStates",states);
		EngineHost.SetField(slot,"button_icloud",Button(name + "_cloud",obj.transform,behind,obj,"SaveToiCloud","icloud_save"));
		// The first text mesh sits on the slot itself, and the other two sit under the filled
		// state.
		EngineHost.SetField(slot,"activeGameTextMeshes",new List<tk2dTextMesh> { Text(obj), Text(Make(name + "_dungeons",states[1].transform,position)), Text(Make(name + "_doors",states[1].transform,position)) });
		EngineHost.SetField(slot,"button_erase",Button(name + "_erase",obj.transform,behind,obj,"EraseSlot","btn_erase"));
		return slot;
	}

	/// <summary>
	/// The dungeon for DataController.CurrentData, with its three unique items.
	/// </summary>
	public static void BuildDungeon()
	{
		EngineHost.Clear();
		RegisterPrefabs();
		GameObject hero = Make("hero",null,new Vector3(0,-200,0));
		Sprite<tk2dBaseSprite>(hero,"hero_idle");
		hero.AddComponent<HeroDummy>();
		// ObjectHero's Awake copies the vitals from DataController.CurrentData.current_hero,
		// another reason the dungeon needs a chosen save.
		hero.AddComponent<ObjectHero>().CenterPointTransform = Make("hero_center",hero.transform,new Vector3(0,-150,0)).transform;
		GameObject controllers = Make("GameController",null,Vector3.zero);
		controllers.AddComponent<GameController>();
		controllers.AddComponent<BossController>();
		ControllerSkills skills = Make("skills",null,new Vector3(0,-400,0)).AddComponent<ControllerSkills>();
		foreach (SkillData skillData in DataController.CurrentData.skills) {
			// Skill buttons are spaced 150 apart starting at x = −150, using the count added so
			// far: −150, 0 and 150 for three skills.
			GameObject obj = Make(skillData.skillID,skills.transform,new Vector3(-150 + 150 * skills.list_btnSkills.Count,-400,0));
			Sprite<tk2dBaseSprite>(obj,skillData.isLocked ? "skill_locked" : skillData.skillID);
			Text(obj).text = "0";
			ButtonGameSkill button = obj.AddComponent<ButtonGameSkill>();
			button.skill = new GameSkill { skillData = skillData };
			skills.list_btnSkills.Add(button);
		}
		ControllerItemsMenu items = Make("equip",null,new Vector3(250,-300,0)).AddComponent<ControllerItemsMenu>();
		// Two equip buttons are made, but Program's equip command only uses index 0.
		for (int i = 0; i < 2; i++) {
			GameObject obj = Make("equip" + i,items.transform,new Vector3(200 + 100 * i,-300,0));
			Sprite<tk2dBaseSprite>(obj,"slot_empty");
			Text(obj);
			items.list_btnEquipItems.Add(obj.AddComponent<ButtonGameItem>());
		}
		GameObject gui = Make("heroGui",null,new Vector3(250,400,0));
		gui.AddComponent<HeroGui>().hero_book = Make("hero_book",gui.transform,new Vector3(250,400,0)).transform;
		// HeroGui.use is set by HeroGui's Awake when the component is added on the line above.
		Sprite<tk2dBaseSprite>(HeroGui.use.hero_book.gameObject,"book");
		uniqueItems = new List<RawGameItem> { new AxeGlobalItem(), new BowGlobalItem(), new MaceOfPurityGlobalItem() };
		foreach (RawGameItem item in uniqueItems) {
			if (!item.itemFound) {
				// Only items not yet found get an object on the floor, at x = −200 + 100·index,
				// i.e. −200, −100 and 0, so pickup finds nothing there for a found item.
				Sprite<tk2dBaseSprite>(Make(item.itemName,null,new Vector3(-200 + 100 * uniqueItems.IndexOf(item),200,0)),item.spriteID);
			}
		}
	}

	static void RegisterPrefabs()
	{
		// Each entry is a factory that builds a new object every time the prefab is instantiated.
		EngineHost.prefabs["EventIcon"] = () => {
			GameObject obj = new GameObject("EventIcon");
			Collider(obj,80,80);
			// The icon's IconDescription gets the sprite it draws with;
			// BossController.AddPortalEvent instantiates this prefab.
			obj.AddComponent<IconDescription>().spr_icon = obj.AddComponent<tk2dBaseSprite>();
			return obj;
		};
		EngineHost.prefabs["dummyBlockSpell"] = () => {
			GameObject obj = new GameObject("dummyBlockSpell");
			Sprite<tk2dBaseSprite>(obj,"block_spell");
			Make("sp",obj.transform,Vector3.zero).AddComponent<tk2dBaseSprite>();
			return obj;
		};
		EngineHost.prefabs["ItemRecievedInfo"] = () => {
			GameObject obj = new GameObject("ItemRecievedInfo");
			Text(obj);
			obj.AddComponent<ItemRecievedInfo>();
			return obj;
		};
		// LightInformer.InitMenu finds these children by the names txt_name and txt_description,
		// so those names must stay.
		EngineHost.prefabs["LightInformer"] = () => {
			GameObject obj = new GameObject("LightInformer");
			Text(Make("txt_name",obj.transform,new Vector3(0,0,-1)));
			Text(Make("txt_description",obj.transform,new Vector3(0,-60,-1)));
			obj.AddComponent<LightInformer>();
			return obj;
		};
		EngineHost.prefabs["tip_crystalls"] = () => {
			GameObject obj = new GameObject("tip_crystalls");
			Sprite<tk2dBaseSprite>(obj,"tip_crystalls");
			return obj;
		};
	}
}
