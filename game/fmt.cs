using System.Globalization;
using System.Text;

namespace game {
	/// <summary>
	/// Number and time formatting for labels.
	/// </summary>
	public static class fmt {
		static readonly string[] ROMAN_DIGITS = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
		static readonly int[] ROMAN_VALUES = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };

		/// <summary>
		/// Writes n with thousands separators, e.g. 12345 as "12,345".
		/// </summary>
		public static void FmtLabelNum(UILabel label, long n) {
			label.text = n.ToString("#,0", CultureInfo.InvariantCulture);
		}

		public static void FmtLabelFloat(UILabel label, float f, string format = "{0:0.#}") {
			label.text = string.Format(CultureInfo.InvariantCulture, format, f);
		}

		/// <summary>
		/// Refreshes str from n; true when str already held n, so the caller can skip rebuilding.
		/// </summary>
		public static bool FmtNum(ref string str, int n) {
			string s = n.ToString(CultureInfo.InvariantCulture);
			if (str == s)
				return true;
			str = s;
			return false;
		}

		/// <summary>
		/// Seconds as "MM:SS", or "H:MM:SS" from one hour on.
		/// </summary>
		public static string FmtTimer(uint seconds) {
			uint h = seconds / 3600, m = seconds / 60 % 60, s = seconds % 60;
			if (h > 0)
				return string.Format("{0}:{1:00}:{2:00}", h, m, s);
			return string.Format("{0:00}:{1:00}", m, s);
		}

		/// <summary>
		/// Seconds as the two largest units, e.g. "2d 3h", "1h 5m", "4m 10s", "30s".
		/// </summary>
		public static string FmtInterval(long seconds) {
			long d = seconds / 86400, h = seconds / 3600 % 24, m = seconds / 60 % 60, s = seconds % 60;
			if (d > 0)
				return h > 0 ? string.Format("{0}{1} {2}{3}", d, L.T("d"), h, L.T("h")) : string.Format("{0}{1}", d, L.T("d"));
			if (h > 0)
				return m > 0 ? string.Format("{0}{1} {2}{3}", h, L.T("h"), m, L.T("m")) : string.Format("{0}{1}", h, L.T("h"));
			if (m > 0)
				return s > 0 ? string.Format("{0}{1} {2}{3}", m, L.T("m"), s, L.T("s")) : string.Format("{0}{1}", m, L.T("m"));
			return string.Format("{0}{1}", s, L.T("s"));
		}

		/// <summary>
		/// An item class as a Roman numeral, e.g. 4 as "IV"; 0 gives an empty string.
		/// </summary>
		public static string FmtClasse(uint n) {
			var sb = new StringBuilder();
			for (int i = 0; i < ROMAN_VALUES.Length; ++i) {
				while (n >= ROMAN_VALUES[i]) {
					sb.Append(ROMAN_DIGITS[i]);
					n -= (uint)ROMAN_VALUES[i];
				}
			}
			return sb.ToString();
		}
	}
}
