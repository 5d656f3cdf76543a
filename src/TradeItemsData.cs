/*
 * Fixed prices keyed by item class name, each with a sellValue and a buyValue, e.g. IronShield 15
 * and 45; isBig is left false in all four entries.
 */
using System.Collections.Generic;

/// <summary>
/// Shop prices, by item class name.
/// </summary>
public class TradeItemsData
{
	public static Dictionary<string,TradeItemsData> TradeData = new Dictionary<string,TradeItemsData> {
		{ "HealPotion", new TradeItemsData { sellValue = 5, buyValue = 15 } },
		{ "InkFlask", new TradeItemsData { sellValue = 20, buyValue = 60 } },
		{ "IronIngot", new TradeItemsData { sellValue = 3, buyValue = 10 } },
		{ "IronShield", new TradeItemsData { sellValue = 15, buyValue = 45 } }
	};

	public int sellValue;
	public int buyValue;
	public bool isBig;
}
