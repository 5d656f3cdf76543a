/*
 * Describes a dungeon event by name, sprite and colours. Every constructed instance appends itself
 * to the static DataList, which ReturnItem searches by EventName. Text comes from localization
 * under "DungeonEvents/<name>".
 */
using System;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using DarkTonic.MasterAudio;

public class DungeonEventData : IDescribable
{	
	public static List<DungeonEventData> DataList = new List<DungeonEventData>();
	
	public string EventName;
	public string spriteID = string.Empty;
	public Color[] colors;

	public DungeonEventData(string EventName,string spriteID,Color[] colors){
		
		this.EventName = EventName;
		this.spriteID = spriteID;
		this.colors = colors;
		
		DataList.Add(this);
	}
	
	/// <summary>
	/// Returns the first match in creation order, or null when no event has that name.
	/// </summary>
	public static DungeonEventData ReturnItem(string id){
		return DataList.Find(obj => obj.EventName == id);
	}
	
	public string[] iGetDescription(HEXCOLORBASE hexColor){
		// Requires a '#' in the localized text; only the second segment is coloured.
		String[] description = ScriptLocalization.Get("DungeonEvents/" + EventName).Split('#');
		description[1] = description[1].ReturnStringColored(hexColor);
		return description;
	}
	
	/// <summary>
	/// The plain and value-based forms return null; only iGetDescription yields text.
	/// </summary>
	public string[] GetDescription(){
		return null;
	}
	
	public string[] GetStandartDescription(HEXCOLORBASE hexColor,Dictionary<string,float> vals){
		return null;
	}
	
	
	
}
