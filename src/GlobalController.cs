using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game-wide services, reached through AdvanceSingleton&lt;GlobalController&gt;.Instance.
/// </summary>
public class GlobalController
{
	public static Action ClearGameEvent;
	public bool isPax;
	public bool isBetaKeys;
	public Action GlobalLangEvent;
	public Dictionary<string,tk2dSpriteCollectionData> sprDatas = new Dictionary<string,tk2dSpriteCollectionData> {
		{ "icons", new tk2dSpriteCollectionData { name = "icons" } }
	};
	public HeroSpec heroSpec;
	public List<string> skillSpecs;

	/// <summary>
	/// A new item of the class named id.
	/// </summary>
	public ItemData ReturnNewItem(string id)
	{
		return (ItemData)Activator.CreateInstance(Type.GetType(id));
	}

	public void AddMenu(string menuName)
	{
		AddMenu(menuName,null,false,"Menus");
	}

	/// <summary>
	/// Opens the menu prefab of that name and hands it the data through its InitMenu.
	/// </summary>
	public void AddMenu(string menuName,Hashtable data,bool isModal,string layerName)
	{
		GameObject menu = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(menuName),Vector3.zero,Quaternion.identity);
		menu.SendMessage("InitMenu",data);
	}

	/// <summary>
	/// A placeholder effect of that id, gone half a second later.
	/// </summary>
	public static GameObject SpawnEffect(string pool,string id,Vector3 position,Quaternion rotation)
	{
		GameObject effect = new GameObject(id);
		effect.transform.position = position;
		Go.Wait(effect,0.5f,(obj) => {
			UnityEngine.Object.Destroy(effect);
		});
		return effect;
	}

	/// <summary>
	/// The specs that the saves refer to: the hero's effects and the skills a game starts with.
	/// </summary>
	public void InitializeSpecs()
	{
		heroSpec = new HeroSpec { EffectsIds = { { "eff_cast", "fx_cast" } } };
		skillSpecs = new List<string> { "skill_fireball", "skill_heal", "skill_freeze" };
	}

	/// <summary>
	/// Gives the new current save its starting skills; the last one starts locked.
	/// </summary>
	public void AddSkillSpecs()
	{
		InitializeSpecs();
		foreach (string skillID in skillSpecs) {
			DataController.CurrentData.skills.Add(new SkillData { skillID = skillID, isLocked = skillID == skillSpecs[skillSpecs.Count - 1] });
		}
	}
}
