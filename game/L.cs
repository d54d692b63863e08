using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace game {
	/// <summary>
	/// Localisation. The game's strings are written in the source language and translated through
	/// the i18n configs: each ConfI18NDict in G.conf holds the messages (ConfI18NMsg: msg and its
	/// translation) of one language; a dictionary downloaded beside the config overlay
	/// (LoadDictionaryExtension) adds to and overrides them. A message without a translation stands
	/// for itself. The records' localisable strings are translated through MetaHelper.Translate,
	/// which L points at T.
	/// </summary>
	public static class L {
		static EnumLanguage current = EnumLanguage.EN;
		static bool switched;
		static Dictionary<string, string> dict;

		static L() {
			MetaHelper.Translate = T;
		}

		public static EnumLanguage language { get { return current; } }

		public static string T(string msg) {
			if (string.IsNullOrEmpty(msg))
				return msg;
			if (dict == null) {
				// Before the configs are loaded there is nothing to translate with yet.
				if (G.conf == null)
					return msg;
				dict = LoadDictionary(current);
			}
			string translation;
			if (dict.TryGetValue(msg, out translation))
				return translation;
			return msg;
		}

		public static string T(string msg, params object[] args) {
			return string.Format(T(msg), args);
		}

		public static void SwitchLanguage(EnumLanguage lang) {
			current = lang;
			switched = true;
			dict = null;
		}

		public static bool IsLanguageSwitched() {
			return switched;
		}

		public static void SwitchToNextLanguage() {
			SwitchBy(1);
		}

		public static void SwitchToPreviousLanguage() {
			SwitchBy(-1);
		}

		/// <summary>
		/// The language's own name, e.g. "русский" for ru, or its code where none is known.
		/// </summary>
		public static string GetLanguageName() {
			string code = current.ToString().ToLowerInvariant();
			try {
				var culture = CultureInfo.GetCultureInfo(code);
				if (!string.IsNullOrEmpty(culture.NativeName) && culture.NativeName != code)
					return culture.NativeName;
			} catch (CultureNotFoundException) {
			}
			return code;
		}

		/// <summary>
		/// Called once the downloaded dictionaries are on disk: the next lookup reads them.
		/// </summary>
		public static void LoadDictionaryExtension() {
			dict = null;
		}

		static void SwitchBy(int step) {
			var langs = Languages();
			int idx = langs.IndexOf(current);
			SwitchLanguage(langs[((idx < 0 ? 0 : idx) + step + langs.Count) % langs.Count]);
		}

		/// <summary>
		/// The languages, one entry per value (the enum has several spellings of some).
		/// </summary>
		static List<EnumLanguage> Languages() {
			var res = new List<EnumLanguage>();
			foreach (EnumLanguage l in Enum.GetValues(typeof(EnumLanguage)))
				if (!res.Contains(l))
					res.Add(l);
			return res;
		}

		static bool IsLanguage(string lang, EnumLanguage l) {
			return string.Equals(lang, l.ToString(), StringComparison.OrdinalIgnoreCase);
		}

		static Dictionary<string, string> LoadDictionary(EnumLanguage l) {
			var res = new Dictionary<string, string>();
			G.conf.Foreach(delegate(ConfEntry ce) {
				if (ce.class_type == typeof(ConfI18NDict)) {
					var d = G.conf.Get<ConfI18NDict>(ce.id);
					if (IsLanguage(d.lang, l))
						Add(res, d);
				}
			});

			string path = G.conf.GetDictPath(l.ToString());
			if (FS.FileExists(path)) {
				var ext = new ConfI18NDict();
				ext.reset();
				byte[] bytes = FS.ReadAllBytes(path);
				if (bytes != null && ext.read(new MsgPackDataReader(new MemoryStream(bytes))) == MetaIoError.SUCCESS)
					Add(res, ext);
				else
					Log.Error("Bad dictionary file: " + path);
			}
			return res;
		}

		static void Add(Dictionary<string, string> res, ConfI18NDict d) {
			for (int i = 0; i < d.msgs.Count; ++i) {
				var m = d.msgs[i];
				if (!string.IsNullOrEmpty(m.translation))
					res[m.msg] = m.translation;
			}
		}
	}
}
