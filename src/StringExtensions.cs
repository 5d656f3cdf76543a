using System.Collections.Generic;

public static class StringExtensions
{
	static Dictionary<HEXCOLORBASE,string> hexColors = new Dictionary<HEXCOLORBASE,string> { { HEXCOLORBASE.dark, "3b2a1e" } };

	/// <summary>
	/// The text wrapped in the colour of that base.
	/// </summary>
	public static string ReturnStringColored(this string text, HEXCOLORBASE hexColor)
	{
		return "<color=#" + hexColors[hexColor] + ">" + text + "</color>";
	}
}
