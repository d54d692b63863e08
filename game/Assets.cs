/*
 * Keeps loaded prefabs in a reference-counted table keyed by asset path. Each prefab comes either
 * from Resources or from a downloadable content bundle, and the bundle is chosen by path prefix.
 * Load (a coroutine) and LoadSync walk a list of paths. A path already in refs only gains a
 * reference; otherwise FindAssetDLCInfo picks the bundle, which is held in brefs through
 * TryRefBundle or NewRefBundle, and the prefab is wrapped in an AssetRef. DownloadDLC fetches
 * bundles through Unity's versioned cache one at a time, guarded by the shared loading_dlc field.
 * Unload removes a path once its count reaches zero, and a bundle is reset and dropped from brefs
 * when its own count reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace game {
/// <summary>
/// Reference-counted handle to one loaded prefab, keyed by asset path in Assets.refs.
/// </summary>
public class AssetRef {
    /// <summary>
    /// Records where the prefab came from; Instantiate reactivates copies only for BUNDLE.
    /// </summary>
    public enum Type {
        RESOURCE,
        BUNDLE,
        EDITOR
    }

    public Type type { get; private set; }
    /// <summary>
    /// Set to 1 by the Use methods, raised by AddRef on each repeated load of the same path and
    /// lowered by Release; Assets.Unload removes the entry once Release returns true.
    /// </summary>
    public uint refcount { get; private set; }
    public string asset { get; private set; }
    public GameObject game_obj { get; private set; }

    /// <summary>
    /// Also true when the loaded object was not a GameObject, since the as cast then yields null,
    /// and true again after the final Release.
    /// </summary>
    public bool Empty() {
        return game_obj == null;
    }

    /// <summary>
    /// The count starts at 1 for the load that created this entry.
    /// </summary>
    public void UseResource(string asset_, UnityEngine.Object loaded) {
        type = Type.RESOURCE;
        refcount = 1;
        asset = asset_;
        game_obj = loaded as GameObject;
    }

    /// <summary>
    /// Bundle prefabs are kept inactive so the template itself never runs. Instantiate re-activates
    /// each copy instead.
    /// </summary>
    public void UseFromBundle(string asset_, UnityEngine.Object loaded) {
        type = Type.BUNDLE;
        refcount = 1;
        asset = asset_;
        game_obj = loaded as GameObject;
        game_obj.SetActive(false);
    }

    public void LoadFromEditor(string asset_) {
    }

    public void AddRef() {
        refcount++;
    }

    /// Ret - true if released
    public bool Release() {
        // Decrements before testing: with a count of 2 the first call leaves 1 and returns false,
        // and the second reaches 0, clears the prefab and returns true.
        refcount--;

        if (refcount > 0) {
            return false;
        }

        switch (type) {
        case Type.RESOURCE:
            break;
        case Type.BUNDLE:
            break;
        case Type.EDITOR:
            break;
        }

        game_obj = null;

        return true;
    }

    /// <summary>
    /// Clones the stored template. A bundle template is stored inactive, so its clone starts
    /// inactive and is switched on here.
    /// </summary>
    public GameObject Instantiate() {
        GameObject obj = UnityEngine.Object.Instantiate(game_obj) as GameObject;
        if (type == Type.BUNDLE) {
            obj.SetActive(true);
        }
        return obj;
    }
}

/// <summary>
/// One loaded bundle shared by every asset in that content item. Reset unloads it with its loaded
/// objects and then frees unused assets.
/// </summary>
public class AssetBundleRef {
    /// <summary>
    /// Key under which this entry lives in Assets.brefs; TryUnrefBundle removes the entry by it.
    /// </summary>
    public ConfDlcItem dlc_info;
    public AssetBundle bundle;
    /// <summary>
    /// Number of holders. NewRefBundle starts it at 1 and TryRefBundle adds one per caller;
    /// reaching zero in TryUnrefBundle triggers Reset and removal.
    /// </summary>
    public uint refs;

    public void Reset() {
        if (bundle == null) {
            return;
        }

        // Unloading with true also destroys objects already loaded from the bundle, so prefabs
        // held by AssetRef entries from it stop being usable.
        bundle.Unload(true);
        bundle = null;

        Resources.UnloadUnusedAssets();
    }
}

public static class Assets {
    /// <summary>
    /// 60*60*24*7 = 604800 seconds; Init hands it to Caching.expirationDelay.
    /// </summary>
    private const int EXPIRATION_TTL_SEC = 60 * 60 * 24 * 7; // one week

    /// <summary>
    /// Per-path count of pending loads added by MarkAssetLoading; Unload consumes one of these
    /// marks before it touches refs.
    /// </summary>
    public static Dictionary<string, int> loading = new Dictionary<string, int>();
    /// <summary>
    /// One AssetRef per loaded path; Unload removes an entry when Release reports the count reached
    /// zero.
    /// </summary>
    public static Dictionary<string, AssetRef> refs = new Dictionary<string, AssetRef>();
    /// <summary>
    /// One loaded bundle per content item, shared by every asset and every call that uses that
    /// item.
    /// </summary>
    public static Dictionary<ConfDlcItem, AssetBundleRef> brefs = new Dictionary<ConfDlcItem, AssetBundleRef>();

    /// <summary>
    /// When set, loads create AssetRef entries through LoadFromEditor without touching Resources or
    /// bundles, and LoadDLCs and UnloadDLCs return at once.
    /// </summary>
    public static bool from_editor = false;

    public delegate void DownloadDLCCb(string error, WWW www, bool cached);
    public delegate void DownloadDLCsCb(string error, int idx, float progress);

    /// <summary>
    /// Non-null while DownloadDLC holds the single download slot; other downloads wait in a loop
    /// until it is cleared.
    /// </summary>
    private static ConfDlcItem loading_dlc = null;

    /// <summary>
    /// Content items scanned in list order by the Find methods; while it is null they return null,
    /// so every path is loaded from Resources.
    /// </summary>
    public static List<ConfDlcItem> conf_dlc = null;

    public static readonly uint CONF_ID = Configs.ID("@config/assets");

    /// <summary>
    /// Substrings that IsAsync matches anywhere in a path, not only at its start.
    /// </summary>
    private static List<string> force_async_prefixes = new List<string>() {
        "visuals_anim",
        "ground"
    };

    /// <summary>
    /// Payload handed to LoadCb. status is one of the three constants below; idx,
    /// download_progress, dlc_info and dlc_cached carry real values only in the LOADING reports
    /// made during a bundle download, and the other reports pass zeros and null.
    /// </summary>
    public struct LoadStatus {
        public const int LOADING = 0;
        public const int ERROR = 1;
        public const int DONE = 2;

        public int status;
        public string error;
        public int idx;
        public float download_progress;
        public ConfDlcItem dlc_info;
        public bool dlc_cached;
        public LoadStatus(int status, string error, int idx, float download_progress, ConfDlcItem dlc_info, bool dlc_cached) {
            this.status = status;
            this.error = error;
            this.idx = idx;
            this.download_progress = download_progress;
            this.dlc_info = dlc_info;
            this.dlc_cached = dlc_cached;
        }
    }
    public delegate void LoadCb(LoadStatus status);
    
    public static string R(string asset) {
        return asset;
    }

    public static void Init() {
        Caching.expirationDelay = EXPIRATION_TTL_SEC;
    }

    public static void CleanCache() {
        Caching.CleanCache();
    }

    /// <summary>
    /// Used by the ForResource helpers to list a resource's prefabs.
    /// </summary>
    public static ConfAssets GetConfig() {
        return G.conf.Get<ConfAssets>(CONF_ID);
    }

    /// <summary>
    /// Matches the content name as a whole path prefix. Example: with dlc "units", "units" and
    /// "units/orc" match, but "unitsX/a" does not.
    /// </summary>
    public static ConfDlcItem FindAssetDLCInfo(string name) {
        if (conf_dlc == null) {
            return null;
        }

        for (int i = 0; i < conf_dlc.Count; ++i) {
            ConfDlcItem dlc_info = conf_dlc[i];
            // Index 0 means the name starts with the content name. The first matching item in list
            // order wins, so if "units" is listed before "units/orc", "units/orc/a" resolves to
            // "units".
            int idx = name.IndexOf(dlc_info.dlc);
            if (idx != 0) {
                continue;
            } else {
                // The equal-length test comes first so the character index on the next check stays
                // inside the name.
                if (dlc_info.dlc.Length == name.Length) {
                    return dlc_info;
                }
                if (name[dlc_info.dlc.Length] == '/') {
                    return dlc_info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Exact-name match, unlike FindAssetDLCInfo; returns null when nothing matches or conf_dlc is
    /// null.
    /// </summary>
    public static ConfDlcItem FindDLCInfo(string dlc) {
        if (conf_dlc == null) {
            return null;
        }
        for (int i = 0; i < conf_dlc.Count; ++i) {
            ConfDlcItem dlc_info = conf_dlc[i];
            if (dlc_info.dlc == dlc) return dlc_info;
        }
        return null;
    }

    /// <summary>
    /// Adds a hold only if the bundle is already loaded. A null result tells the caller to download
    /// the bundle and create the entry with NewRefBundle.
    /// </summary>
    static AssetBundleRef TryRefBundle(ConfDlcItem dlc_info) {
        AssetBundleRef abref;
        if (brefs.TryGetValue(dlc_info, out abref)) {
            abref.refs++;
            return abref;
        }
        return null;
    }

    static void TryUnrefBundle(ConfDlcItem dlc_info, bool force = false) {
        AssetBundleRef abref;
        if (brefs.TryGetValue(dlc_info, out abref)) {
            TryUnrefBundle(abref, force);
        }
    }

    /// <summary>
    /// force zeroes the count, so the bundle is unloaded even while other loads still reference it.
    /// </summary>
    static void TryUnrefBundle(AssetBundleRef abref, bool force = false) {
        if (abref == null) {
            return;
        }

        if (force) {
            abref.refs = 0;
        } else {
            abref.refs--;
        }

        // After removal, the next TryRefBundle for this item misses, so the bundle has to be
        // obtained again.
        if (abref.refs == 0) {
            abref.Reset();
            brefs.Remove(abref.dlc_info);
        }
    }

    /// <summary>
    /// Dictionary.Add throws if the item already has an entry, so this is called only after
    /// TryRefBundle has missed.
    /// </summary>
    static AssetBundleRef NewRefBundle(ConfDlcItem dlc_info, AssetBundle bundle) {
        AssetBundleRef abref = new AssetBundleRef();
        abref.dlc_info = dlc_info;
        abref.bundle = bundle;
        abref.refs = 1;
        brefs.Add(dlc_info, abref);

        return abref;
    }

    /// <summary>
    /// Appends each distinct uncached item the paths need. Paths outside any content item are
    /// skipped, and items already in to_download are not added again. Example: "units/a" and
    /// "units/b" under an uncached "units" add one item.
    /// </summary>
    public static void GetNonCachedAssetsDLCs(IList<string> prefabs, ref List<ConfDlcItem> to_download) {
        for (int i = 0; i < prefabs.Count; i++) {
            string asset = prefabs[i];

            ConfDlcItem dlc = FindAssetDLCInfo(asset);
            if (dlc == null) {
                continue;
            }

            if (IsCached(dlc)) {
                continue;
            }
            if (to_download.Contains(dlc)) {
                continue;
            }

            to_download.Add(dlc);
        }
    }

    public static List<ConfDlcItem> GetNonCachedAssetsDLCs(IList<string> dlcs) {
        List<ConfDlcItem> to_download = new List<ConfDlcItem>();

        GetNonCachedAssetsDLCs(dlcs, ref to_download);

        return to_download;
    }

    /// <summary>
    /// Marking as used first refreshes the cache entry's age, so a bundle only checked still counts
    /// as used against the one-week expiry.
    /// </summary>
    public static bool IsCached(ConfDlcItem conf_dlc) {
        // The URL together with the item's version forms the cache key Unity checks.
        string url = GetAssetURL(conf_dlc);
        Caching.MarkAsUsed(url, conf_dlc.version);
        return Caching.IsVersionCached(url, conf_dlc.version);
    }

    /// <summary>
    /// Coroutine loader. Already-loaded assets only gain a reference. On error, an ERROR status is
    /// reported and every listed asset this call already took is unloaded.
    /// </summary>
    public static IEnumerator Load(
        MonoBehaviour mono,
        LoadCb cb,
        IList<string> assets,
        bool async = false,
        float timeout = 30.0f
        ) {
        string error = null;

        // A single stopwatch covers the whole list, so timeout limits the entire call rather than
        // each asset.
        Stopwatch sw = new Stopwatch();
        sw.Start();

        if (cb != null) {
            // A LOADING report with zero progress is sent before any work starts.
            cb(new LoadStatus(Assets.LoadStatus.LOADING, null, 0, 0, null, false));
        }

        AssetBundleRef abref = null;
        int done = 0;
        for (int i = 0; i < assets.Count; i++) {
            string asset = assets[i];
            // done counts the paths already handled, and each of them took a reference. Cleanup
            // unloads indices 0 to done-1: a failure at index 2 unloads assets 0 and 1, while
            // asset 2 never reached refs.
            done = i;

            // Leaving here on timeout goes on to the ERROR callback and the cleanup at
            // the end.
            if (sw.ElapsedMilliseconds / 1000.0f > timeout) {
                error = "ERR_SE_LOADING_TIMEOUT";
                break;
            }

            if (error != null) {
                if (cb != null) {
                    cb(new LoadStatus(Assets.LoadStatus.ERROR, error, 0, 0, null, false));
                }
                yield break;
            }

            AssetRef asset_ref;
            // An already-loaded path only gains a reference and does not yield, so it costs no
            // frame.
            if (refs.TryGetValue(asset, out asset_ref)) {
                asset_ref.AddRef();
                continue;
            }

            if (from_editor) {
                asset_ref = new AssetRef();
                asset_ref.LoadFromEditor(asset);
                refs.Add(asset, asset_ref);
                continue;
            }

            asset_ref = new AssetRef();

            // A null result means the path belongs to no content item and is read from Resources.
            ConfDlcItem dlc_info = FindAssetDLCInfo(asset);
            if (dlc_info == null) {
                UnityEngine.Object loaded = null;
                if (IsAsync(asset, async)) {
                    // loading_dlc is null on this path, so the wait below is only ended by the
                    // request finishing or the timeout.
                    loading_dlc = dlc_info;
                    var req = Resources.LoadAsync(asset);
                    while (!req.isDone || loading_dlc != null) {
                        if (sw.ElapsedMilliseconds / 1000.0f > timeout) {
                            error = "ERR_SE_LOADING_TIMEOUT";
                            break;
                        }
                        yield return null;
                    }
                    // On timeout the request is abandoned and the new AssetRef is dropped before
                    // it reaches refs.
                    if (error != null) {
                        loading_dlc = null;
                        break;
                    }
                    loaded = req.asset;
                    loading_dlc = null;
                } else {
                    loaded = Resources.Load(asset);
                }
                // A missing resource sets the error and breaks before refs.Add, so no entry is
                // left for this path.
                if (loaded == null) {
                    string msg = string.Format("No such asset {0} in resources", asset);
                    Log.Error("Asset load error: " + msg);
                    error = msg;
                    asset_ref = null;
                    break;
                }
                asset_ref.UseResource(asset, loaded);
            } else {
                // Only one bundle is kept referenced across loop steps. Moving to another bundle
                // releases the previous one.
                AssetBundleRef new_abref = TryRefBundle(dlc_info);
                // The new bundle is referenced before the previous one is released. If both are
                // the same bundle, its count goes up and then down (2 to 3 to 2), so it is never
                // unloaded between two assets from one bundle.
                if (abref != null) {
                    TryUnrefBundle(abref);
                }
                abref = new_abref;

                if (abref == null) {
                    // A reference for the new bundle is created only when the download is done.
                    // LOADING progress is reported with the asset index.
                    yield return mono.StartCoroutine(DownloadDLC(new DownloadDLCCb((_err, www, _cached) => {
                        // The lambda writes into the enclosing error, so the check after the
                        // coroutine sees what the download reported.
                        error = _err;
                        if (!string.IsNullOrEmpty(error)) {
                            return;
                        }

                        if (www.isDone) {
                            abref = NewRefBundle(dlc_info, www.assetBundle);
                            // The download's own hold stays until UnloadDLCs; this adds the loop's hold.
                            abref.refs++;
                        }
                        if (cb != null) {
                            cb(new LoadStatus(Assets.LoadStatus.LOADING, error, i, www.progress, dlc_info, _cached));
                        }
                    }), dlc_info, timeout));

                    // error is checked only after the download coroutine has finished, because the
                    // lambda sets it.
                    if (error != null) {
                        break;
                    }
                }
                // If no bundle entry exists here, the Verify fails with the item name.
                Error.Verify(abref != null, dlc_info.dlc);

                // Checking Contains first gives a readable error instead of a null load result.
                if (!abref.bundle.Contains(asset)) {
                    string msg = string.Format("No such asset {0} in bundle {1}", asset, dlc_info.dlc);
                    Log.Error("Asset load error: " + msg);
                    error = msg;
                    asset_ref = null;
                    break;
                }

                // The timeout is checked after each frame spent waiting for the bundle load.
                AssetBundleRequest req = abref.bundle.LoadAssetAsync(asset);
                while (!req.isDone) {
                    yield return null;
                    if (sw.ElapsedMilliseconds / 1000.0f > timeout) {
                        error = "ERR_SE_LOADING_TIMEOUT";
                        break;
                    }
                }
                if (error != null) {
                    loading_dlc = null;
                    break;
                }
                Error.Verify(req.asset != null);

                // The template is stored inactive; see AssetRef.UseFromBundle.
                asset_ref.UseFromBundle(asset, req.asset);
            }
            // Reached only on success, because every failure above breaks first.
            refs.Add(asset, asset_ref);
        }

        // Drops the loop's hold on the last bundle. The loaded asset itself keeps the prefab.
        TryUnrefBundle(abref);

        // ERROR is reported before the cleanup loop releases earlier assets.
        if (error != null) {
            if (cb != null) {
                cb(new LoadStatus(Assets.LoadStatus.ERROR, error, 0, 0, null, false));
            }

            for (int i = 0; i < done; i++) {
                string asset = assets[i];
                if (refs.ContainsKey(asset)) {
                    Unload(asset);
                }
            }
        }
    }

    /// <summary>
    /// Synchronous loader. Bundles must already be loaded, for example by LoadDLCs, or the Verify
    /// fails. It never downloads.
    /// </summary>
    public static bool LoadSync(IList<string> assets) {
        // Holds at most one bundle at a time, the same way Load does; the hold is released after
        // the loop.
        AssetBundleRef abref = null;
        try {
            for (int i = 0; i < assets.Count; i++) {
                string asset = assets[i];

                AssetRef asset_ref;
                if (refs.TryGetValue(asset, out asset_ref)) {
                    asset_ref.AddRef();
                    continue;
                }

                if (from_editor) {
                    asset_ref = new AssetRef();
                    asset_ref.LoadFromEditor(asset);
                    refs.Add(asset, asset_ref);
                    continue;
                }

                asset_ref = new AssetRef();

                ConfDlcItem dlc_info = FindAssetDLCInfo(asset);
                if (dlc_info == null) {
                    UnityEngine.Object loaded = Resources.Load(asset);
                    if (loaded == null) {
                        string msg = string.Format("No such asset {0} in resources", asset);
                        Log.Error("Asset load error: " + msg);
                        return false;
                    }
                    asset_ref.UseResource(asset, loaded);
                } else {
                    // The reference-then-release order matches Load, so consecutive assets from
                    // one bundle keep it loaded.
                    AssetBundleRef new_abref = TryRefBundle(dlc_info);
                    if (abref != null) {
                        TryUnrefBundle(abref);
                    }
                    abref = new_abref;
                    Error.Verify(abref != null, dlc_info.dlc);

                    if (!abref.bundle.Contains(asset)) {
                        string msg = string.Format("No such asset {0} in bundle {1}", asset, dlc_info.dlc);
                        Log.Error("Asset load error: " + msg);
                        return false;
                    }
                    // Loads from the bundle synchronously, in the same frame.
                    UnityEngine.Object loaded = abref.bundle.Load(asset);
                    Error.Verify(loaded != null);

                    asset_ref.UseFromBundle(asset, loaded);
                }
                refs.Add(asset, asset_ref);
                continue;
            }
        } finally {

        }
        TryUnrefBundle(abref);
        return true;
    }

    /// <summary>
    /// Every path must already be loaded; an unknown path fails the Verify.
    /// </summary>
    static void AddRefs(IList<string> assets) {
        for (int i = 0; i < assets.Count; i++) {
            string asset = assets[i];

            AssetRef asset_ref;
            if (refs.TryGetValue(asset, out asset_ref)) {
                asset_ref.AddRef();
            } else {
                Error.Verify(false, asset);
            }
        }
    }

    /// <summary>
    /// Each named content item either gains a reference or is downloaded, one at a time, with a
    /// reference of 1.
    /// </summary>
    public static IEnumerator LoadDLCs(MonoBehaviour mono, List<string> dlcs, float timeout = 30.0f) {
        if (from_editor) {
            yield break;
        }

        for (int i = 0; i < dlcs.Count; i++) {
            ConfDlcItem dlc_info = FindDLCInfo(dlcs[i]);
            // An already-loaded item just gains a hold, and no download happens.
            AssetBundleRef abref = TryRefBundle(dlc_info);
            if (abref != null) {
                continue;
            }

            // Each download is awaited before the next item, so items are fetched one after
            // another.
            yield return mono.StartCoroutine(
                DownloadDLC(new DownloadDLCCb((_err, www, _cached) => {
                if (!string.IsNullOrEmpty(_err)) {
                    Error.Verify(false, _err);
                }

                if (www.isDone) {
                    // The new entry starts at 1, which is the hold UnloadDLCs later drops.
                    NewRefBundle(dlc_info, www.assetBundle);
                }
            }), dlc_info, timeout));
        }
    }

    /// <summary>
    /// Drops one hold per named item; with force, the bundle is unloaded whatever its count.
    /// </summary>
    public static void UnloadDLCs(List<string> dlcs, bool force = false) {
        if (from_editor) {
            return;
        }

        for (int i = 0; i < dlcs.Count; i++) {
            ConfDlcItem dlc_info = FindDLCInfo(dlcs[i]);
            TryUnrefBundle(dlc_info, force);
        }
    }

    /// <summary>
    /// Progress is measured in bytes over all items. Example: sizes 100 and 300 with the second
    /// item half done give (100+150)/400 = 0.625.
    /// </summary>
    public static IEnumerator DownloadDLCs(MonoBehaviour mono, DownloadDLCsCb cb, List<ConfDlcItem> dlcs, float timeout = 30.0f) {
        // Set by the lambda and checked after each download to stop the sequence.
        string error = null;

        // Sizes are summed as uint to give the denominator for progress.
        uint total_size = 0;
        for (int i = 0; i < dlcs.Count; i++) {
            total_size += dlcs[i].size;
        }

        uint downloaded = 0;
        for (int i = 0; i < dlcs.Count; i++) {
            ConfDlcItem dlc_info = dlcs[i];

            // Only fills Unity's cache; no brefs entry is created here, so loading still goes
            // through Load or LoadDLCs.
            yield return mono.StartCoroutine(DownloadDLC(new DownloadDLCCb((_err, www, _cached) => {
                error = _err;
                if (!string.IsNullOrEmpty(error)) {
                    cb(error, i, 0);
                    return;
                }

                uint downloaded_by_this = downloaded + (uint)((float)dlc_info.size * www.progress);
                float total_progress = (float)downloaded_by_this / (float)total_size;
                if (www.isDone) {
                    // The last item's completion reports exactly 1.0, covering any shortfall from
                    // the uint truncation above.
                    if (i == dlcs.Count - 1) {
                        total_progress = 1.0f;
                    }

                    // A finished download that is not in the cache is reported as an error and
                    // ends the sequence.
                    if (!IsCached(dlc_info)) {
                        error = "IOError: failed to write cache file";
                        cb(error, i, total_progress);
                        return;
                    }
                }
                cb(_err, i, total_progress);
            }), dlc_info, timeout));

            // Stops at the first error, leaving the remaining items undownloaded.
            if (error != null) {
                yield break;
            }
            // Bytes are credited only after an item succeeds, so progress for the next item starts
            // from here.
            downloaded += dlc_info.size;
        }
    }

    /// <summary>
    /// These helpers share the static assets_list: it is cleared, filled with the resource's
    /// prefabs from the config, then loaded, referenced or unloaded.
    /// </summary>
    public static void LoadSyncForResource(uint res_id) {
        assets_list.Clear();
        GameExtensions.GetPrefabs(GetConfig(), res_id, ref assets_list);
        LoadSync(assets_list);
    }

    public static void AddRefsForResource(uint res_id) {
        assets_list.Clear();
        GameExtensions.GetPrefabs(GetConfig(), res_id, ref assets_list);
        AddRefs(assets_list);
    }

    public static void UnloadForResource(uint res_id) {
        assets_list.Clear();
        GameExtensions.GetPrefabs(GetConfig(), res_id, ref assets_list);
        Unload(assets_list);
    }

    /// <summary>
    /// Sums the sizes of the distinct uncached items the paths need, counting each item once.
    /// </summary>
    public static uint CalcTotalDownloadSize(IList<string> assets) {
        uint size = 0;
        List<ConfDlcItem> list = GetNonCachedAssetsDLCs(assets);
        for (int i = 0; i < list.Count; i++) {
            size += list[i].size;
        }
        return size;
    }

    static string GetAssetURL(ConfDlcItem dlc_info) {
        return Settings.DLC_HTTP_ROOT + Platform.BundlePrefix + "/" + dlc_info.path;
    }

    /// <summary>
    /// Downloads are serialised through loading_dlc: a second caller waits until the current one
    /// clears it.
    /// </summary>
    static IEnumerator DownloadDLC(DownloadDLCCb cb, ConfDlcItem dlc_info, float timeout) {
        string url = GetAssetURL(dlc_info);

        // Waits frame by frame until no other download holds the slot.
        while (loading_dlc != null) {
            yield return null;
        }

        string error = null;
        loading_dlc = dlc_info;
        while (true) {
            // Returns the cached copy when this version is already cached; otherwise downloads it
            // and stores it in the cache.
            WWW www = WWW.LoadFromCacheOrDownload(url, dlc_info.version);
            // Unscaled time keeps the timeout running even when Time.timeScale is changed.
            float time_started = Time.unscaledTime;
            while (!www.isDone) {
                if (Time.unscaledTime - time_started > timeout) {
                    error = "ERR_SE_DOWNLOAD_TIMEOUT";
                    // The caller is told about the timeout before the request finishes. The
                    // request is still awaited and its bundle unloaded, because nothing will hold
                    // it.
                    cb(error, www, false);

                    // memory leak work around
                    while (!www.isDone) {
                        yield return null;
                    }
                    if (www.assetBundle != null) {
                        www.assetBundle.Unload(true);
                    }
                    // The slot is released on every exit path, so waiting downloads can proceed.
                    loading_dlc = null;
                    yield break;

                }
                yield return null;
            }

            // A finished download that did not reach the cache is treated as a failure.
            if (!IsCached(dlc_info)) {
                if (error == null) {
                    error = "ERR_SE_FAILED_TO_WRITE_CACHE";
                }
                cb(error, www, false);

                // memory leak work around
                if (www.assetBundle != null) {
                    www.assetBundle.Unload(true);
                }
                loading_dlc = null;
                yield break;
            }

            // Success passes a null error and the finished request, from which the caller reads
            // assetBundle. The cached flag is false in every call made here.
            cb(error, www, false);
            loading_dlc = null;
            yield break;
        }
    }

    public static void Unload(IList<string> assets) {
        for (int i = 0; i < assets.Count; i++) {
            string asset = assets[i];
            Unload(asset);
        }
    }

    /// <summary>
    /// Assets still counted in loading only lose a loading mark. Only otherwise is the loaded
    /// reference released.
    /// </summary>
    public static void Unload(string asset) {
        // Pending-load marks are consumed before loaded references. A path found in neither
        // dictionary fails the Verify.
        AssetRef asset_ref;
        int loading_refs = 0;
        if (loading.TryGetValue(asset, out loading_refs)) {
            loading_refs--;
            if (loading_refs == 0) {
                loading.Remove(asset);
            } else {
                loading[asset] = loading_refs;
            }
        } else if (refs.TryGetValue(asset, out asset_ref)) {
            if (asset_ref.Release()) {
                refs.Remove(asset);
            }
        } else {
            Error.Verify(false, asset);
        }
    }

    /// <summary>
    /// For a missing key TryGetValue leaves n at 0, so the first mark stores 1.
    /// </summary>
    static void MarkAssetLoading(string asset) {
        int n;
        loading.TryGetValue(asset, out n);
        loading[asset] = ++n;
    }

    /// <summary>
    /// When no loading mark is left, the asset is treated as loaded and released instead.
    /// </summary>
    static void UnmarkAssetLoading(string asset) {
        int n;
        if (!loading.TryGetValue(asset, out n)) {
            Unload(asset);
            return;
        }

        n--;
        if (n == 0) {
            loading.Remove(asset);
        } else {
            loading[asset] = n;
        }
    }

    /// <summary>
    /// Get fails the Verify for an unknown path, while Find returns null.
    /// </summary>
    public static AssetRef Get(string asset) {
        AssetRef asset_ref = Find(asset);
        if (asset_ref == null) {
            Error.Verify(false, "Bundle not found: {0}", asset);
        }
        return asset_ref;
    }

    public static AssetRef Find(string asset) {
        AssetRef asset_ref;
        if (refs.TryGetValue(asset, out asset_ref)) {
            return asset_ref;
        }
        return null;
    }

    /// <summary>
    /// Scratch list shared by the ForResource helpers and cleared by each of them before use.
    /// </summary>
    static List<string> assets_list = new List<string>();

    /// <summary>
    /// Assets whose path contains any of the prefixes always load asynchronously, whatever the
    /// caller asks.
    /// </summary>
    static bool IsAsync(string asset, bool async) {
        // Example: with async false, "ground_tiles/x" contains "ground" and still loads
        // asynchronously.
        if (async) return true;
        for (int i = 0; i < force_async_prefixes.Count; ++i) {
            if (asset.IndexOf(force_async_prefixes[i]) != -1) return true;
        }
        return false;
    }
}

}
