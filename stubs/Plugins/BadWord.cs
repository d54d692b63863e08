// Stand-in for Crosstales Bad Word Filter: replaces every listed word (none, unless the host adds some) with stars.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Crosstales.BadWord
{
	[System.Flags] public enum ManagerMask { None = 0, BadWord = 1, Domain = 2, Capitals = 4, Punctuation = 8, All = 15 }
	public static class MultiManager
	{
		public static readonly List<string> badWords = new List<string>();
		public static string ReplaceAll(string text, ManagerMask mask = ManagerMask.All, params string[] sources)
		{
			if (string.IsNullOrEmpty(text) || (mask & ManagerMask.BadWord) == 0) return text;
			foreach (var w in badWords) text = Regex.Replace(text, @"\b" + Regex.Escape(w) + @"\b", m => new string('*', m.Length), RegexOptions.IgnoreCase);
			return text;
		}
		public static bool Contains(string text, ManagerMask mask = ManagerMask.All, params string[] sources) => ReplaceAll(text, mask, sources) != text;
	}
}
