using System.Collections.Generic;

/// <summary>
/// The saved hero: its vitals by name (HP, SH, Wisdom, PHYSBLOCK).
/// </summary>
public class HeroData
{
	public Dictionary<string,Vital> hVals = new Dictionary<string,Vital>();
}
