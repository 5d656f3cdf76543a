/*
 * Three ways to get description lines, two of them taking a colour base.
 */
using System.Collections.Generic;

public interface IDescribable
{
	string[] iGetDescription(HEXCOLORBASE hexColor);
	string[] GetDescription();
	string[] GetStandartDescription(HEXCOLORBASE hexColor,Dictionary<string,float> vals);
}
