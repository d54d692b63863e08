/*
 * Shows a loading screen with one rotating hint, a matching banner image and a progress bar fed
 * from G.self.load_info.progress. Start picks the hint, sets its text and starts loading the
 * banner's atlas prefab in the background. Update polls for that prefab each frame; once it is
 * found, InitBanner instantiates it and points the banner sprite at it. UnloadBannersAtlas is
 * hooked to OnClosed and tears the instance down and unloads the prefab.
 */
using System;
using UnityEngine;

namespace game
{
public class ChangeLevelWithInfoUI : UIWindow<ChangeLevelWithInfoUI>
{
    public static readonly string[] PREFABS = new [] {"loading_wizard"};

    /// <summary>
    /// The index is static, so it survives between openings. Each opening advances the hint by one,
    /// cycling through the list.
    /// </summary>
    private static int index = -1;

    private struct Banner
    {
        public string text;
        public string prefab;

        public Banner( string text, string prefab )
        {
            this.text = text;
            this.prefab = prefab;
        }
    }

    /// <summary>
    /// The first call starts from a random slot and still advances once. With 5 banners, a random 4
    /// becomes (4+1)%5 = 0.
    /// </summary>
    private void CalcIndex()
    {
        if (index == -1)
            index = UnityEngine.Random.Range(0, banners.Length);
        index = (index + 1) % banners.Length;
    }

    private void InitBannersList()
    {
        banners = new [] { new Banner( L.T("Upgrade equipment by feeding it Power (helmet icon) from other items"),   Assets.R("loading_banners_Atlas") ),
                           new Banner( L.T("Explore lower dungeon levels to get rare items from Mystery Boxes"),      Assets.R("loading_banner_box_Atlas") ),
                           new Banner( L.T("Hire friends from the tavern to summon them in battle!"),                 Assets.R("loading_banner_friends_Atlas")),
                           new Banner( L.T("Look for items with colored icons! Gray items are Common, Green ones are Uncommon and Blue ones are Rare"), Assets.R("loading_banner_upgrade_Atlas")),
                           new Banner( L.T("Equip an off-hand item to maximize your weapon's effectiveness!"),       Assets.R("loading_banner_weapons_Atlas"))
        };
    }

    private Banner[] banners;

    // Use this for initialization
    private void Start()
    {
        InitBannersList();

        CalcIndex();

        var txt_description = GetChild("description_center/txt_description").GetComponent<UILabel>();
        txt_description.text = banners[index].text;
        GetChild("progress_bar/txt_loading").SetText(L.T("Loading..."));

        // The load runs as a coroutine on G.self, not on this window.
        G.self.StartCoroutine(Assets.Load( G.self, OnBannersLoaded, new [] {banners[index].prefab}, false /* unload_unused */, 30 /*priority*/));

        banners_atlas_prefab = null;
        banners_atlas_go     = null;

        OnClosed += UnloadBannersAtlas;

        banner_sprite = GetChild("info_banner").GetComponent<UISprite>();
        progress_bar = GetChild("progress_bar/progress");
        progress_bar.GetComponent<UISprite>().fillAmount = 0.0f;

        Log.Warning("SetScreen('LoadingScreenHint');");
        GAStats.SetScreen("LoadingScreenHint");
    }

    AssetRef banners_atlas_prefab;
    GameObject banners_atlas_go;
    UISprite banner_sprite;
    GameObject progress_bar;

    // Update is called once per frame
    private void Update()
    {
        // Assets.Find stays null until the load finishes, and InitBanner returns early on null. So
        // this retries every frame until the atlas is ready.
        if (banners_atlas_prefab == null) {
            banners_atlas_prefab = Assets.Find(banners[index].prefab);
            InitBanner();
        }

        progress_bar.GetComponent<UISprite>().fillAmount = G.self.load_info.progress;
    }

    private void InitBanner()
    {
        if (banners_atlas_prefab == null)
            return;

        banners_atlas_go = Entity.NewGameObject(banners_atlas_prefab.asset);
        Error.Verify(banners_atlas_go != null);

        var atlas = banners_atlas_go.GetComponent<UIAtlas>();
        Error.Verify(atlas != null);
        // The atlas's first sprite is used as the banner.
        var sprite_name = atlas.spriteList[0].name;
        banner_sprite.atlas =atlas;
        banner_sprite.spriteName = sprite_name;

        // The layout width is kept and the height comes from the sprite's native aspect. Width 400
        // with a native 800x200 sprite gives a ratio of 4 and a height of 100.
        float w = banner_sprite.width;
        banner_sprite.MakePixelPerfect();

        float ratio = (float)banner_sprite.width / (float)banner_sprite.height;
        banner_sprite.width  = (int)w;
        banner_sprite.height = (int)(w / ratio);
    }

    /// <summary>
    /// The sprite is detached from the atlas before the atlas object is destroyed. The prefab is
    /// unloaded even when no instance was made.
    /// </summary>
    void UnloadBannersAtlas() {
        if (banners_atlas_go != null) {
            banner_sprite.atlas = null;
            banner_sprite.spriteName = string.Empty;
            UnityEngine.Object.Destroy(banners_atlas_go);
            banners_atlas_go = null;
        }
        Assets.Unload(banners[index].prefab);
        banners_atlas_prefab = null;
    }

    private static void OnBannersLoaded (Assets.LoadStatus status) {
    }
}
}
