using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

/// <summary>
/// A hero value: its base plus the buffs on it.
/// </summary>
public class Vital
{
	public float _valueBase;
	List<VitalBuff> buffs = new List<VitalBuff>();

	public Vital(float valueBase)
	{
		_valueBase = valueBase;
	}

	[JsonIgnore]
	public float CurrentValue {
		get { return _valueBase + buffs.Sum(buff => buff.value); }
	}

	public void AddBuff(VitalBuff buff)
	{
		buffs.Add(buff);
	}

	public void RemoveBuff(VitalBuff buff)
	{
		buffs.Remove(buff);
	}

	public void RemoveBuff(string id)
	{
		buffs.RemoveAll(buff => buff.id == id);
	}
}
