using System.Collections.Generic;

/// <summary>
/// What the hero is made of: the ids of its effects.
/// </summary>
public class HeroSpec
{
	public Dictionary<string,string> EffectsIds = new Dictionary<string,string>();
}
