/*
 * An options window with two tabs: general settings (sound, music, language, player ID, error
 * report) and social network accounts. Opening it saves G.time_scale and sets it to 0; OnRelease
 * puts the old value back. Its tweens are switched to real time. Sound and music toggles apply at
 * once through user settings. Account buttons disable themselves and start a login or logout whose
 * callback is static: it finds the open window with UI.Find and redraws the buttons after a short
 * delay. HandleLanguageChange picks which of two social panels is shown and redraws every label.
 */
using System;
using UnityEngine;
using SocNet;
using System.Runtime.InteropServices;

namespace game {
    public class OptionsUI : UIWindow<OptionsUI>
    {
        public static readonly string[] PREFABS = new [] {"options_new_windows"};

        /// <summary>
        /// HandleLanguageChange sets this from the top-priority social network. It decides whether
        /// the social or the social_vk panel is the content of tab 1.
        /// </summary>
        private bool for_vk;

        private bool sound_was;
        private bool music_was;

        private GameObject facebook_btn;
        private GameObject google_btn;
        private GameObject vk_btn;

        private TabMgr<GameObject> tabs;
        private VkGroupJoinHandler join_handler_;

        /// <summary>
        /// Created on first use, with UpdateSocText as its callback.
        /// </summary>
        private VkGroupJoinHandler join_handler {
            get {
                if (join_handler_ == null) {
                    join_handler_ = new VkGroupJoinHandler(UpdateSocText);
                }
                return join_handler_;
            }
        }

        void Start () {
            UI.MarkAsFloater(this);
            UI.MarkExclusive(this);

            // Both social panels start hidden; the tab manager then shows only the active tab's
            // content through SelectTab.
            GetChild("social").SetActive(false);
            GetChild("social_vk").SetActive(false);

            MakeButton("close_btn", CloseSelf);
            MakeButton("social/join_community_btn", JoinCommunityFB);
            MakeButton("social_vk/join_community_btn", JoinCommunityFB);
            MakeButton("social_vk/join_community_vk_btn", JoinCommunityVK);
            MakeButton("social_vk/join_group_vk_btn", JoinCatalogVK);
            MakeButton("options/report_error_btn", ReportError);

            tabs = new TabMgr<GameObject>(this, gameObject, SelectTab);
    		tabs.MakeTab("tab_options", L.T("Options"), GetChild("options"));
            // for_vk is still false here, so the social tab starts with the social panel.
            // HandleLanguageChange at the end of Start swaps in the right one.
            tabs.MakeTab("tab_social", L.T("Social networks"), GetSocTabContent());
            GetChild("tab_notifications").SetActive(false);

            tabs.ActivateTab(0);

            // NGUI tweens with ignoreTimeScale run on real time, whatever the time scale.
            gameObject.ForeachComponentR<UITweener>(c => {
                ((UITweener)c).ignoreTimeScale = true;
            });

            // The values at opening are kept so that RevertAndClose can restore them.
            sound_was = GetPref(EnumUserSetting.SOUNDS);
            var sounds             = GetChild("options/sounds_switch").GetComponent<GameUISwitch>();
            sounds.SetState(sound_was);
            sounds.onSwitch       += SwitchSound;

            music_was = GetPref(EnumUserSetting.MUSIC);
            var music              = GetChild("options/music_switch").GetComponent<GameUISwitch>();
            music.SetState(music_was);
            music.onSwitch += SwitchMusic;

            MakeButton("options/lang_right_btn", ChangeLanguage);
            MakeButton("options/lang_left_btn", ChangeLanguageBack);

            // The previous scale is saved before pausing, and OnRelease restores it.
            old_timescale = G.time_scale;
            G.time_scale = 0f;
            // This must come after tabs is created, because HandleLanguageChange writes into tab
            // 1.
            HandleLanguageChange();
        }

        private void SelectTab(TabMgr<GameObject>.Tab tab, bool is_active) {
            tab.content.SetActive(is_active);
        }

        private GameObject GetSocTabContent() {
            if (for_vk) {
                return GetChild("social_vk");
            }
            return GetChild("social");
        }

        private bool CheckIfForVk() {
            return G.self.all_soc_nets.GetTopPriorityNetwork() == EnumSocialNetwork.VK;
        }

        void ChangeLanguage(GameObject go) {
            L.SwitchToNextLanguage();
            UI.HandleLanguageChange();
        }

        void ChangeLanguageBack(GameObject go) {
            L.SwitchToPreviousLanguage();
            UI.HandleLanguageChange();
        }

        /// <summary>
        /// The button fields are rebound on every call because the connect and game-service buttons
        /// exist in both panels, and only the shown panel's copies are used. vk_btn always comes
        /// from social_vk. RefreshText at the end needs these fields set.
        /// </summary>
        public override void HandleLanguageChange() {
            for_vk = CheckIfForVk();
            tabs.SetContent(1, GetSocTabContent());

            if (for_vk) {
                facebook_btn = MakeButton("social_vk/connect_btn", ToggleFB);
                google_btn = MakeButton("social_vk/google_btn", ToggleGoogle);
            } else {
                facebook_btn = MakeButton("social/connect_btn", ToggleFB);
                google_btn = MakeButton("social/google_btn", ToggleGoogle);
            }
            vk_btn = MakeButton("social_vk/vk_btn", ToggleVK);

            GetChild("txt_title").SetText(L.T("Options"));
            tabs.SetTitle(0, L.T("Options"));
            tabs.SetTitle(1, L.T("Social networks"));

            GetChild("options/report_error_btn/txt_report_error").GetComponent<UILabel>().text = L.T("Report error");
            GetChild("options/txt_sounds").GetComponent<UILabel>().text = L.T("Sounds");
            GetChild("options/txt_music").GetComponent<UILabel>().text  = L.T("Music");

            GetChild("options/txt_id").SetText(string.Format(L.T("Your ID: {0}"), G.self.PLAYER_ID));

    		GetChild("options/lang_btn/txt_lang").SetText(L.GetLanguageName());
            var flag = GetChild("options/lang_btn/language_icon").GetComponent<UISprite>();
            // The sprite name is built from the enum name; for example, EnumLanguage.RU gives
            // language_icon_RU.
            flag.spriteName = "language_icon_" + ((EnumLanguage)L.language).ToString();
            GetChild("options/txt_language").SetText(L.T("Language"));

            GetChild("social/join_community_btn/txt_join_community").SetText(L.T("Join community"));
            GetChild("social_vk/join_community_btn/txt_join_community").SetText(L.T("Join community"));
            GetChild("social_vk/join_community_vk_btn/txt_join_community").SetText(L.T("Guild Of Heroes"));
            GetChild("social_vk/join_group_vk_btn/txt_join_community").SetText(L.T("VKontakte Games"));

            GetChild("social/txt_facebook_description").SetText(L.T("Sign in with your Facebook account to hire friends in the Tavern"));
            GetChild("social/txt_facebook_page_description").SetText(L.T("Join community on Facebook to stay in touch with recent game news"));

            GetChild("social_vk/txt_vk").SetText(L.T("VKontakte"));

            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                GetChild("social_vk/txt_google").SetText(L.T("Game Center"));
                GetChild("social/txt_google").SetText(L.T("Game Center"));
                GetChild("social_vk/txt_google_description").SetText(L.T("Sign in with your Game Center account to safeguard your progress."));
                GetChild("social/txt_google_description").SetText(L.T("Sign in with your Game Center account to safeguard your progress."));
            } else {
                GetChild("social_vk/txt_google_description").SetText(L.T("Sign in with your Google account to safeguard your progress."));
                GetChild("social/txt_google_description").SetText(L.T("Sign in with your Google account to safeguard your progress."));
            }

            RefreshText();
        }

        /// <summary>
        /// When connected, the button shows the google_btn sprite with Disconnect; otherwise it
        /// shows error_btn with Connect. The button is re-enabled here after ToggleFB, ToggleVK or
        /// ToggleGoogle disabled it. If a reward variable is named, a pmemory value above 0 means
        /// the login reward was already given, so the gem and price are hidden. Otherwise the label
        /// is replaced by Get.
        /// </summary>
        void RefreshBtn(GameObject btn, bool connected, [Optional] VarName rwd_var)
        {
            btn.Enable(true);
            btn.GetComponent<UISprite>().spriteName = !connected ? "error_btn" : "google_btn";
            var txt = btn.GetChild("txt_connect");
            txt.SetText(!connected ? L.T("Connect") : L.T("Disconnect"));

            if (string.IsNullOrEmpty(rwd_var.s))
                return;

            if ((int)G.self.pmemory.GetOr(rwd_var, (DynVal)0) > 0) {
                btn.GetChild("gem_icon").SetActive(false);
                btn.GetChild("txt_price").SetActive(false);
            } else {
                txt.SetText(L.T("Get"));
            }
        }

        /// <summary>
        /// The label reads Connected rather than Disconnect because ToggleGoogle offers no
        /// disconnect on iPhone. The Apple icon replaces the Google one.
        /// </summary>
        void RefreshGameCenterBtn(GameObject btn, bool connected) {
          btn.Enable(true);
          btn.GetComponent<UISprite>().spriteName = "error_btn";
          var txt = btn.GetChild("txt_connect");
          txt.SetText(!connected ? L.T("Connect") : L.T("Connected"));
          var google_icon = btn.GetChild("google_icon");
          google_icon.SetActive(false);
          var apple_icon = btn.GetChild("apple_icon");
          apple_icon.SetActive(true);
        }

        /// <summary>
        /// Each call re-enables all three buttons.
        /// </summary>
        void RefreshText()
        {
            RefreshBtn(facebook_btn, G.self.socnet.IsFBLoggedIn(), G.FB_LOGIN_REWARD_GIVEN);
            RefreshBtn(vk_btn, G.self.socnet.IsVkLoggedIn(), G.VK_LOGIN_REWARD_GIVEN);
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                RefreshGameCenterBtn(google_btn, G.self.socnet.IsGameServiceConnected());
            } else {
                RefreshBtn(google_btn, G.self.socnet.IsGameServiceConnected());
            }
        }

        /// <summary>
        /// This runs on the window, so Unity stops it if the window is destroyed during the 0.25 s
        /// wait.
        /// </summary>
        System.Collections.IEnumerator RefreshTextDelayed()
        {
            yield return StartCoroutine(G.WaitForRealSeconds(0.25f));
            RefreshText();
        }

        /// <summary>
        /// This is static so the network callbacks can use it. When no OptionsUI is open, UI.Find
        /// gives nothing and the redraw is skipped.
        /// </summary>
        static void RefreshExistingInstance()
        {
            OptionsUI options = UI.Find<OptionsUI>();
            if (options)
                options.StartCoroutine(options.RefreshTextDelayed());
        }

        /// <summary>
        /// The result is ignored, and every outcome redraws the buttons. The default value lets
        /// OnApplicationPause call it with no argument.
        /// </summary>
        static void UpdateSocText(SocNetResult res = SocNetResult.SUCCESS)
        {
            RefreshExistingInstance();
        }

        /// <summary>
        /// Success is judged by polling IsGameServiceConnected rather than by a result value. If it
        /// is still disconnected, the failure is logged remotely and an error dialog with
        /// platform-specific text is shown. Otherwise achievements are checked and a unique service
        /// ID is ensured.
        /// </summary>
        static void OnGameServiceConnected() {
            RefreshExistingInstance();
            var fail_message = Application.platform == RuntimePlatform.IPhonePlayer
                ? L.T("Failed to sign in. Check network connection and Game Center account in device's settings and try again.")
                : L.T("Failed to sign in. Check network connection and try again.");
            if (!G.self.socnet.IsGameServiceConnected()) {
                G.self.StartCoroutine(G.self.LogRemote("err:game service"));
                UI.ShowError(L.T("Error"), fail_message);
            } else {
                Migration.CheckAchievements();
                G.self.EnsureSocnetServiceUniqueId();
            }

        }

        static void OnGameServiceDisconnected() {
            RefreshExistingInstance();
        }

        /// <summary>
        /// Settings are keyed by the enum's numeric value cast to UInt32.
        /// </summary>
        void SetPref (EnumUserSetting id, bool state) {
            G.self.user_settings.SetBool((UInt32) id, state);
        }

        private bool GetPref (EnumUserSetting id) {
            return (G.self.user_settings.GetBool((UInt32) (id)));
        }

        /// <summary>
        /// The change is applied at once, not on close; sound_was keeps the old value for
        /// RevertAndClose.
        /// </summary>
        void SwitchSound (bool state) {
            SetPref(EnumUserSetting.SOUNDS, state);
            G.self.ApplySoundSettings();
        }

        void SwitchMusic (bool state) {
            SetPref (EnumUserSetting.MUSIC, state);
            G.self.ApplySoundSettings();
        }

        void RevertAndClose (GameObject go) {
            SetPref (EnumUserSetting.SOUNDS, sound_was);
            SetPref (EnumUserSetting.MUSIC, music_was);

            G.self.ApplySoundSettings();

            CloseSelf(go);
        }

        /// <summary>
        /// The button stays disabled until the redraw after the login callback re-enables it, which
        /// blocks repeated taps in the meantime.
        /// </summary>
        void ToggleFB(GameObject go)
        {
            facebook_btn.Enable(false);
            if (G.self.socnet.IsFBLoggedIn())
                G.self.socnet.FbLogout(UpdateSocText);
            else
                G.self.socnet.FbLogin(UpdateSocText);
        }

        void ToggleVK(GameObject go) {
            vk_btn.Enable(false);
            if (G.self.socnet.IsVkLoggedIn()) {
                G.self.socnet.VkLogout(UpdateSocText);
            } else {
                G.self.socnet.VkLogin(UpdateSocText);
            }
        }

        /// <summary>
        /// On iPhone a connected service cannot be disconnected from here. A message is shown and
        /// the button is re-enabled at once, because no callback will redraw it.
        /// </summary>
        void ToggleGoogle(GameObject go)
        {
            google_btn.Enable(false);
            if (!G.self.socnet.IsGameServiceConnected()) {
                G.self.socnet.GameServiceConnect(OnGameServiceConnected);
            } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                UI.ShowError(L.T("Game Center"),  L.T("You are already connected to Game Center"));
                google_btn.Enable(true);
            } else {
                G.self.socnet.GameServiceDisconnect(OnGameServiceDisconnected);
            }
        }

        /// <summary>
        /// The default of 1 means OnRelease sets a normal scale even if Start never ran.
        /// </summary>
        private float old_timescale = 1f;
        public override void OnRelease () {
            base.OnRelease();
            G.time_scale = old_timescale;
        }

        /// <summary>
        /// Russian uses the RU page; every other language uses the EN page.
        /// </summary>
        private void JoinCommunityFB(GameObject go = null)
        {
            string community_url = Settings.FACEBOOK_COMMUNITY_URL_EN;
            if (L.language == EnumLanguage.RU) {
                community_url = Settings.FACEBOOK_COMMUNITY_URL_RU;
            }
            Application.OpenURL(community_url);
        }

        private void JoinCommunityVK(GameObject go = null)
        {
            join_handler.JoinCommunity(Settings.VK_COMMUNITY_URL,
                    Settings.VK_COMMUNITY_PAGE_ID,
                    L.T("Guild Of Heroes Official Community"));
        }

        /// <summary>
        /// The page address and ID are fixed here rather than taken from Settings.
        /// </summary>
        private void JoinCatalogVK(GameObject go = null)
        {
            join_handler.JoinCommunity("https://vk.com/vkgames",
                    "78616012",
                    L.T("VKontakte Games Community"));
        }

        private void ReportError(GameObject go = null)
        {
            UI.Open<ReportErrorUI>();
            CloseSelf(go);
        }

        /// <summary>
        /// Unity calls this on pause and on resume. On resume on iPhone, the social buttons are
        /// redrawn to show any change made while the app was in the background.
        /// </summary>
        public void OnApplicationPause (bool paused) {
            if (!paused) {
                if (Application.platform == RuntimePlatform.IPhonePlayer) {
                    UpdateSocText();
                }
            }
        }
    }
}
