/*
 * Layers an optional downloaded config set, extension, over the packaged bundle. Lookups try the
 * extension first and fall back to the bundle, and Foreach visits extension entries and then
 * bundle entries whose id the extension lacks. LoadAll loads the bundle and starts a coroutine
 * chain on G.self. ResolveExternalBundle fetches remote meta and decides from the version range
 * and checksums whether to download the bundle. LoadExtension parses the cached bundle, refreshes
 * the per-language dictionaries, and reports through OnExtensionLoaded whether the extension
 * changed. ext_bundle_bytes carries bytes already read for the checksum check into loading.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.Storage;
using System.IO;

namespace game {
	// Helper class to overlay config def-file with between-update live stuff
	public class ExtensibleConfigs {
		private Configs bundle = new Configs();
		/// <summary>
		/// Null until a downloaded bundle loads successfully; null means lookups use the bundle
		/// only.
		/// </summary>
		private Configs extension = null;
		public Action<bool> OnExtensionLoaded;

		private static readonly string BUNDLE_PATH = "Build/configs/packed_bundle.en";
		/// <summary>
		/// Filled by ShouldDownloadExtBundle when the local bundle verifies, consumed and cleared
		/// by LoadExtension.
		/// </summary>
		private byte[] ext_bundle_bytes;

		private static readonly string EXT_CONFIGS_REMOTE_DIR = Settings.HTTP_EXT_CONFIG_ROOT;
		private static readonly string EXT_BUNDLE_URL = EXT_CONFIGS_REMOTE_DIR + "bundle.bytes";
		private static readonly string EXT_META_URL = EXT_CONFIGS_REMOTE_DIR + "meta.bytes";
		private static readonly string EXT_CONFIGS_DIR = "ext_cfg/";
		private static readonly string EXT_BUNDLE_PATH = EXT_CONFIGS_DIR + "bundle.bytes";
		private static readonly string EXT_META_PATH = EXT_CONFIGS_DIR + "meta.bytes";


		public int Count { get { return bundle.Count; } }
		public int Resolved { get { return bundle.Resolved; } }
		/// <summary>
		/// Set only after a bundle download completes; forces every dictionary to be downloaded
		/// again.
		/// </summary>
		private bool new_extension_downloaded;
		private bool dictionary_extension_resolved;
		
		/// <summary>
		/// Unknown strids fail verification and yield 0.
		/// </summary>
		public uint ValidID(string strid) {
			var cc = Find<ConfBase>(strid);
			if (cc != null) { return cc.id; }
			Error.Verify(false, "Invalid config: {0}", strid);
			return 0;
		}
		public string StrID(uint id) {
			return Get<ConfBase>(id).strid;
		}
		

		/// <summary>
		/// Reused across calls; a callback that calls Foreach again would clear it mid-iteration.
		/// </summary>
		private List<uint> foreach_used_ids = new List<uint>(32);
		public void Foreach(ConfigCb cb) {
			if (extension == null) {
				bundle.Foreach(cb);
			} else {
				foreach_used_ids.Clear();
				for (int i = 0; i < extension.Count; ++i) {
					cb( extension[i] );
					foreach_used_ids.Add(extension[i].id);
				}
				for (int i = 0; i < bundle.Count; ++i) {
					if (foreach_used_ids.IndexOf(bundle[i].id) >= 0) { continue; }
					cb( bundle[i] );
				}
			}
		}
		
		public T Get<T>(string strid) where T : ConfBase {
			var ret = Find<T>(strid);
			if (ret == null) { Error.Verify(false, "Invalid config: {0}", strid); }
			return ret;
		}
		public T Get<T>(uint id) where T : ConfBase {
			var ret = Find<T>(id);
			if (ret == null) { Error.Verify(false, "Invalid config: {0}", id); }
			return ret;
		}
		/// <summary>
		/// An extension entry shadows a bundle entry with the same strid.
		/// </summary>
		public T Find<T>(string strid) where T : ConfBase {
			if (extension == null) {
				return bundle.Find<T>(strid);
			} else {
				var ns = extension.Find<T>(strid);
				if (ns == null) { ns = bundle.Find<T>(strid); }
				return ns;
			}
		}
		public T Find<T>(uint id) where T : ConfBase {
			if (extension == null) {
				return bundle.Find<T>(id);
			} else {
				var ns = extension.Find<T>(id);
				if (ns == null) { ns = bundle.Find<T>(id); }
				return ns;
			}
		}
		
		public void Release(ConfBase conf) {
			if (extension != null) { extension.Release(conf); }
			bundle.Release(conf);
		}
		public void MarkReleased(ConfBase conf) {
			if (extension != null) { extension.MarkReleased(conf); }
			bundle.MarkReleased(conf);
		}
		public void PurgeMarkedToRelease() {
			if (extension != null) { extension.PurgeMarkedToRelease(); }
			bundle.PurgeMarkedToRelease();
		}

		public bool EntryExists(uint id) {
			if (extension == null) {
				return bundle.EntryExists(id);
			} else {
				return extension.EntryExists(id) || bundle.EntryExists(id);
			}
		}
		public bool EntryExists<T>(uint id) {
			if (extension == null) {
				return bundle.EntryExists<T>(id);
			} else {
				return extension.EntryExists<T>(id) || bundle.EntryExists<T>(id);
			}
		}



		/// <summary>
		/// Only the bundle assigns ids, even when an extension is loaded.
		/// </summary>
		public ConfBase EnsureID(ConfBase c) {
			return bundle.EnsureID(c);
		}
		
		/// <summary>
		/// The bundle is tried only if the extension did not replace the entry.
		/// </summary>
		public bool Replace(uint id, ConfEntry ce) {
			if (extension == null) {
				return bundle.Replace(id, ce);
			} else {
				return extension.Replace(id, ce) || bundle.Replace(id, ce);
			}
		}

		public void LoadBundle() {
			bundle.Clear();
			bundle.Load(Configs.GetStream(BUNDLE_PATH, Settings.USE_LZ4_CONFIGS));
		}

		public void LoadAll() {	
			LoadBundle();
			UpdateExtension();
		}

		/// <summary>
		/// Returns at once; the work runs as a coroutine on G.self.
		/// </summary>
		public void UpdateExtension() {
			G.self.StartCoroutine(LoadExtension());

		}

		private void CfgLog(string msg) {
		}

		/// <summary>
		/// Meta is itself a config set with verification relaxed; its info entry has id 0.
		/// </summary>
		private ConfExternalConfigBundleInfo ParseExtBundleMeta(Stream s) {
			var ccc = new Configs();
			ccc.strict_loading_verification = false;
			ccc.Load(s);
			var meta = ccc.Find<ConfExternalConfigBundleInfo>(0);
			return meta;
		}

		/// <summary>
		/// A missing file gives a default meta object, not null.
		/// </summary>
		private ConfExternalConfigBundleInfo ReadLocalMeta() {
			using (var stream = FS.OpenFile(EXT_META_PATH, FileMode.Open)) {
				if (stream == null) {
					Log.Error("Failed to read meta");
					return new ConfExternalConfigBundleInfo();
				}
				return ParseExtBundleMeta(stream);
			}
		}

		/// <summary>
		/// Rejects any remote meta outside required_client_ver..max_client_ver for this client.
		/// Otherwise it downloads when either local file is missing, when the metas' checksum or
		/// compression differ, or when the CRC28 of the local bundle disagrees with its meta.
		/// </summary>
		private bool ShouldDownloadExtBundle(ConfExternalConfigBundleInfo remote_meta) {
			// check version validity
			if (remote_meta.required_client_ver > Settings.VERSION_CODE) {
				CfgLog("New ext bundle requires newer client, should NOT download it");
				return false;
			}
			if (remote_meta.max_client_ver < Settings.VERSION_CODE) {
				CfgLog("New ext bundle is obsolete, is for version " + remote_meta.max_client_ver + ", current: " + Settings.VERSION_CODE);
				return false;
			}
			// have both files?
			if (!FS.FileExists(EXT_META_PATH) || !FS.FileExists(EXT_BUNDLE_PATH)) {
				CfgLog("Some of required files not present, should download");
				return true;
			}
			// do checksums mesh?
			var local_meta = ReadLocalMeta();
			if (local_meta == null) {
				CfgLog("Local meta probably corrupted, should download");
				return true;
			}
			if (local_meta.checksum != remote_meta.checksum) {
				CfgLog("Remote checksum from meta doesn't match local one, should download");
				return true;
			}
			if (local_meta.use_lz4 != remote_meta.use_lz4) {
				CfgLog("Remote compression method from meta doesn't match local one, should download");
				return true;
			}
			ext_bundle_bytes = FS.ReadAllBytes(EXT_BUNDLE_PATH);
			var calc_bundle_checksum = Hash.CRC28(ext_bundle_bytes);
			if (calc_bundle_checksum != local_meta.checksum) {
				CfgLog("Calculated checksum for bundle doesn't match local meta: " + calc_bundle_checksum + " vs " + local_meta.checksum + ", should download");
				ext_bundle_bytes = null;
				return true;
			}
			CfgLog("Ext bundle is fresh, should not download");
			return false;
		}

		/// <summary>
		/// Network or parse failures only stop the coroutine and keep whatever files exist.
		/// </summary>
		private IEnumerator ResolveExternalBundle() {

			// get meta
			new_extension_downloaded = false;
			FS.CreateDirectory(EXT_CONFIGS_DIR);
			CfgLog("Dowloading meta from " + EXT_META_URL);
			var www = new WWW(EXT_META_URL);
			yield return www;
			if (!www.isSuccess()) {
				CfgLog("Failed to get meta info from server");
				yield break;
			}

			// validity check
			var remote_meta = ParseExtBundleMeta(Configs.GetStream(www.bytes, false));
			if (remote_meta == null) {
				CfgLog("Failed to parse remote meta. This is super-wrong!");
				yield break;
			}
			bool should_download = ShouldDownloadExtBundle(remote_meta);

			// The meta is written even when the download is skipped, so a later failed bundle
			// download leaves a checksum mismatch that triggers a new download next time.
			FS.FilePutContents(EXT_META_PATH, www.bytes);
			CfgLog("Written " + www.bytes.Length + " bytes of meta");

			if (!should_download) {
				yield break;
			}

			www = new WWW(EXT_BUNDLE_URL);
			yield return www;
			if (!www.isSuccess()) {
				CfgLog("Failed to get bundle info from server");
				yield break;
			}
			FS.FilePutContents(EXT_BUNDLE_PATH, www.bytes);
			CfgLog("Written " + www.bytes.Length + " bytes of bundle");

			new_extension_downloaded = true;
		}

		/// <summary>
		/// Runs after resolving, whether or not it succeeded, and loads whatever bundle is on disk,
		/// provided its meta still covers this client.
		/// </summary>
		private IEnumerator LoadExtension() {
			
			CfgLog("Loading external configs");
			var res0 = G.self.StartCoroutine(ResolveExternalBundle());
			yield return res0;

			CfgLog("External bundle somehow resolved...");

			if (!FS.FileExists(EXT_BUNDLE_PATH)) {
				CfgLog("External bundle doesn't exist, no configs to load");
				OnExtensionLoaded(false);
				yield break;
			}

			bool extension_existed = extension != null;

			var local_meta = ReadLocalMeta();
			CfgLog("Current client vs. extension's target: " + Settings.VERSION_CODE + " vs. " + local_meta.max_client_ver);
			if (local_meta.max_client_ver < Settings.VERSION_CODE) {
				CfgLog("Local ext bundle is too old, discarding it");
				OnExtensionLoaded(false);
				yield break;
			}
			// The compression flag comes from the meta.
			bool use_lz4 = local_meta != null ? local_meta.use_lz4 != 0 : Settings.USE_LZ4_CONFIGS;

			if (ext_bundle_bytes == null) {
				ext_bundle_bytes = FS.ReadAllBytes(EXT_BUNDLE_PATH);
			}
			if (ext_bundle_bytes == null) {
				CfgLog("Failed to read remote bundle bytes! Discarding extension");
				OnExtensionLoaded(false);
				yield break;
			}

			this.extension = new Configs();
			extension.strict_loading_verification = false;
			var res = this.extension.Load(Configs.GetStream(ext_bundle_bytes, use_lz4));
			// Bytes are dropped after loading, so the next check reads the file again.
			ext_bundle_bytes = null;
			// On failure the extension is discarded and lookups fall back to the bundle.
			if (!res) {
				CfgLog("Failed to load configs from remote bundle! Discarding extension");
				extension = null;
			}


			// determine config change
			bool extension_changed = (!extension_existed && extension != null) || new_extension_downloaded;


			// Dictionaries are settled before listeners are told.
			yield return G.self.StartCoroutine(UpdateDictionary());

			if (this.OnExtensionLoaded != null) {
				this.OnExtensionLoaded(extension_changed);
			}
		}

		public string GetDictFileName(string language_str) {
			return "dict." + language_str + ".bytes";
		}
		public string GetDictPath(string language_str) {
			return EXT_CONFIGS_DIR + GetDictFileName(language_str);
		}
		public string GetDictVerPath(string language_str) {
			return GetDictPath(language_str) + "_ver";
		}
		/// <summary>
		/// Languages are processed one after another in EnumLanguage order; L loads the extension
		/// only after all of them.
		/// </summary>
		private IEnumerator UpdateDictionary() {
			var enum_values = Enum.GetValues(typeof(EnumLanguage));
			for (int i = 0; i < enum_values.Length; ++i) {
				var lang = enum_values.GetValue(i).ToString();
				yield return G.self.StartCoroutine(DownloadDictionary(lang));
			}
			dictionary_extension_resolved = true;
			L.LoadDictionaryExtension();
		}

		/// <summary>
		/// Downloads when a new bundle arrived or the file is missing. A failed download deletes
		/// any local copy. A success also writes this client's VERSION_CODE to the _ver file.
		/// </summary>
		private IEnumerator DownloadDictionary(string language_str) {
			var dict_filename = GetDictFileName(language_str);
			CfgLog("Checking dictionary " + dict_filename);
			var dict_path = GetDictPath(language_str);
			var dict_ver_path = GetDictVerPath(language_str);
			// if it doesn't exist or server says "refresh"
			if (new_extension_downloaded || !FS.FileExists(dict_path)) {
				// download
				var www = new WWW(EXT_CONFIGS_REMOTE_DIR + dict_filename);
				CfgLog("Will download " + dict_filename);
				yield return www;
				if (!www.isSuccess()) {
					CfgLog("Failed to get dict from server");
					FS.DeleteFile(dict_path);
					yield break;
				}
				FS.FilePutContents(dict_path, www.bytes);
				FS.FilePutContents(dict_ver_path, BitConverter.GetBytes(Settings.VERSION_CODE));
			} else {
				if (dictionary_extension_resolved) {
					CfgLog("Dict extension did not change and previous version is already dealt with");
				}
			}
			yield break;
		}


	}
}
