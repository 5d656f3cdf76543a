/*
 * Serves as the abstract base for unique global items. It keeps a static registry keyed by strings
 * and shares the name, sprite and found fields. It builds localized descriptions from
 * "items/<itemName>". Subclasses supply pickup behaviour and their own description.
 */
using System;
using I2.Loc;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public abstract class RawGameItem : IDescribable
{	
	
	public static Dictionary<string,RawGameItem> allItems = new Dictionary<string,RawGameItem>();
	
	/// <summary>
	/// An id not in the registry throws KeyNotFoundException instead of returning null.
	/// </summary>
	public static RawGameItem ReturnItem(string id){
		return allItems[id];
	}
	
	public string itemName;
	public string spriteID = string.Empty;
	public bool itemFound;
	/// <summary>
	/// Colours are kept out of saved JSON, so only runtime code sets them.
	/// </summary>
	[JsonIgnore]
	public Color[] colors;
	
	/// <summary>
	/// Needs a '#' in the localized text; the part after the first '#' is coloured.
	/// </summary>
	public string[] iGetDescription(HEXCOLORBASE hexColor){
		String[] description = ScriptLocalization.Get("items/" + itemName).Split('#');
		description[1] = description[1].ReturnStringColored(hexColor);
		return description;
	}
	
	public virtual string[] GetDescription(){
		return null;
	}
	
	public virtual string[] GetStandartDescription(HEXCOLORBASE hexBase,Dictionary<string,float> vals){
		return null;
	}
	
	public abstract void GetItem (Transform objRaw,Action Complete);
	public abstract string[] ReturnDescription(HEXCOLORBASE hexColor);
	
}
