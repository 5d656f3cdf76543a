/*
 * An object's vital parameters and the modifier types affecting it.
 */
using System.Collections.Generic;

public class ObjectData
{
	public List<MODIFIERTYPE> EffectStatusList = new List<MODIFIERTYPE>();
	public VitalParameteres VitalParameteres = new VitalParameteres();
}
