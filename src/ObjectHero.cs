using System;
using UnityEngine;

/// <summary>
/// The hero in the dungeon, made from the current save's hero.
/// </summary>
public class ObjectHero : MonoBehaviour
{
	public static ObjectHero Instance;
	public ObjectData ObjectData = new ObjectData();
	public HeroSpec spec;
	public Transform CenterPointTransform;
	public float SH_VAL;
	public int Gold_VALUE;
	float hpValue;

	/// <summary>
	/// Current HP, kept between 0 and the HP vital.
	/// </summary>
	public float HP_VAL {
		get { return hpValue; }
		set { hpValue = Math.Max(0, Math.Min(value, ReturnVital("HP").CurrentValue)); }
	}

	public float BASE_HPVALUE {
		get { return DataController.CurrentData.current_hero.hVals["HP"]._valueBase; }
	}

	void Awake()
	{
		Instance = this;
		foreach (var val in DataController.CurrentData.current_hero.hVals) {
			ObjectData.VitalParameteres.Params[val.Key] = new Vital(val.Value._valueBase);
		}
		spec = AdvanceSingleton<GlobalController>.Instance.heroSpec;
		HP_VAL = ReturnVital("HP").CurrentValue;
	}

	public ObjectData ReturnObjectData()
	{
		return ObjectData;
	}

	public Vital ReturnVital(string vitalName)
	{
		return ObjectData.VitalParameteres.Params[vitalName];
	}

	/// <summary>
	/// Adds the effect component of that name with the given chance in percent; -1 turns lasts for good.
	/// </summary>
	public void AddEffect(string effectName,float chance,int turns)
	{
		if (UnityEngine.Random.Range(0,100) < chance) {
			HeroEffect effect = (HeroEffect)gameObject.AddComponent(Type.GetType(effectName));
			effect.turns = turns;
		}
	}
}
