// Stand-in for I2 Localization: the game's English terms, read from Terms.tsv (term, tab, text).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc
{
	public static class ScriptLocalization
	{
		static Dictionary<string, string> terms;

		public static string Get(string term)
		{
			if (terms == null) {
				terms = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Terms.tsv")).Select(line => line.Split('\t')).ToDictionary(parts => parts[0], parts => parts[1]);
			}
			return terms[term];
		}
	}
}
