/*
 * Shows the player's friend list for the main social network (VK or Facebook), with connect,
 * join-community and invite buttons, a popup menu per friend, and hire-cooldown timers. Start
 * wires the buttons, draws the current list and calls GetFriends, which starts a FriendsAPI
 * coroutine; OnFriends stores the result in players and redraws. RefreshFriends sorts players and
 * rebuilds one slot per entry, tagging slots and photos with an IdRef index into players, so those
 * indices hold only until players changes again. Each frame, Update toggles timer and stats
 * visibility and requests avatars for photos inside the clip panel. VkGroupJoinHandler joins the
 * VK community and can report a login back to the window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game {

/// <summary>
/// Joins the VK community and, if the user was logged out when the join began, tells the window
/// through on_login that a login happened.
/// </summary>
internal class VkGroupJoinHandler {
	/// <summary>
	/// Set on every JoinCommunity call and cleared after each OnVkJoin, so one join's state never
	/// leaks into the next.
	/// </summary>
	bool call_on_login_after_join;
	SocNet.SocNetCallback on_login;

	public VkGroupJoinHandler(SocNet.SocNetCallback on_login) {
		this.on_login = on_login;
	}

 	private	void OnVkJoin(SocNetResult res) {
		if( res == SocNetResult.SUCCESS ) {
			UI.ShowError( L.T("Success"), L.T("You have joined a community"), null, null, true);
		}
		else if( res == SocNetResult.ERROR ) {
			UI.ShowError( L.T("Error"), L.T("Failed to join community"), null, null, true);
		}

		// Any result other than ERROR is passed on as SUCCESS, so FriendsUI.OnLogin goes on to
		// fetch friends.
		if( on_login != null && call_on_login_after_join && res != SocNetResult.ERROR ) {
			on_login( SocNetResult.SUCCESS );
		}
		call_on_login_after_join = false;
	}

	public void JoinCommunity(string community_url, string community_id, string community_title) {
		// Sampled before VkJoinGroup so that OnVkJoin knows whether the user was logged out when
		// the join started.
		call_on_login_after_join = !G.self.socnet.IsVkLoggedIn();
		G.self.socnet.VkJoinGroup( OnVkJoin, community_url, community_id, community_title );
	}

}
//=========================================================================================
//=========================================================================================
public class FriendsUI : UIWindow< FriendsUI > {
		public static readonly string[] PREFABS = { "friends_window" };

		/// <summary>
		/// Picks the description text in SetState; CONNECTED_WITH_FRIENDS has no text and falls to
		/// the empty default.
		/// </summary>
		enum State {
			NOT_CONNECTED,
			CONNECTING,
			GETTING_FRIENDS,
			FAILED_TO_GET_FRIENDS,
			CONNECTED_NO_FRIENDS,
			CONNECTED_WITH_FRIENDS

		};

		/// <summary>
		/// One cloned slot per players entry, in the same order; Update pairs slots[i] with
		/// players[i].
		/// </summary>
		List<UnityEngine.GameObject> slots = new List<UnityEngine.GameObject> () ;
		/// <summary>
		/// Photos still waiting for an avatar; Update removes each one once its request is made.
		/// </summary>
		List<UnityEngine.GameObject> photos = new List<UnityEngine.GameObject>() ;

		EnumSocialNetwork main_soc_net;

		/// <summary>
		/// Menu height with all four buttons; ShowMenu resets to it and then shrinks it per hidden
		/// button.
		/// </summary>
		int original_height_menu;
		/// <summary>
		/// Set by CheckSocButtons to the button pair of the main network.
		/// </summary>
		UnityEngine.GameObject connect_btn;
		UnityEngine.GameObject community_btn;
		UnityEngine.GameObject scroll_view;
		UnityEngine.GameObject scrollbar;
		UnityEngine.GameObject invite_btn;
		UnityEngine.GameObject banner;
		UnityEngine.GameObject txt_description;
		UnityEngine.GameObject menu;

		/// <summary>
		/// Created on the first VK join and reused afterwards.
		/// </summary>
		VkGroupJoinHandler join_handler;
		UIPanel clip_panel;

		void Start () {
			UI.MarkAsFloater( this );
			UI.MarkExclusive( this );

			MakeButton("close_btn", CloseSelf);

			GetChild( "txt_title" ).GetComponent<UILabel>().text = L.T("The Tavern Friends");

			// Must be read before CheckSocButtons, which compares each network against it.
			main_soc_net = G.self.all_soc_nets.GetMainNetwork();

			// Each call shows its pair only for the main network and stores that pair; the other
			// network's buttons stay hidden.
			CheckSocButtons( GetChild("connect_btn"),  GetChild("facebook_btn"), EnumSocialNetwork.Facebook);		
			CheckSocButtons( GetChild("vk_btn"), GetChild("vk_community_btn"), EnumSocialNetwork.VK);		

			scroll_view = GetChild("scroll_view");
			scrollbar = GetChild("scrollbar");
			invite_btn = GetChild("invite_btn");
			banner = GetChild("banner");
			txt_description = GetChild("txt_description");
			menu = GetChild("menu");
			menu.SetActive( false );
			// Scrolling moves the slots, so the menu placed beside a slot is hidden instead of
			// left behind.
			EventDelegate.Add( scrollbar.GetComponent<UIScrollBar>().onChange, OnChangedScrollbar );

			connect_btn.GetChild(0).SetText(L.T("Connect"));
			MakeButton( connect_btn, ConnectToSocNet );

			community_btn.GetChild(0).SetText(L.T("Join community"));
			MakeButton( community_btn, JoinCommunity );

			invite_btn.GetChild("txt_invite_btn").SetText( L.T("Invite friends") );
			MakeButton( invite_btn, InviteFriends );

			clip_panel = scroll_view.GetComponent<UIPanel>();

			// players is still null here, so this only clears old slots and hides the template
			// before GetFriends shows the loading state.
			RefreshFriends();
			GetFriends();

			// Opens NameUI until the OpenedFriendWindow limit is reached.
			if (Limits.IncIfNotReached(EnumLimit.OpenedFriendWindow))
				UI.Open<NameUI>();

			original_height_menu = menu.GetComponent<UISprite>().height;
		}

		void CheckSocButtons( UnityEngine.GameObject connect, UnityEngine.GameObject join, EnumSocialNetwork cur_net ) {
			var is_cur_net = (cur_net == main_soc_net);
			connect.SetActive(is_cur_net);
			join.SetActive(is_cur_net);

			if( is_cur_net ) {
				connect_btn = connect;
				community_btn = join;
			}

		}

		void OnChangedScrollbar() {
			menu.SetActive(false);
		}

		/// <summary>
		/// The friend index comes from the IdRef that ShowMenu put on the menu.
		/// </summary>
		void OnShow(UnityEngine.GameObject go) {
			menu.SetActive( false );
			var idx = (int)menu.GetComponent<IdRef>().id;
			var p = players[ idx ];
			FriendInfoUI.Show(p);
		}

		void OnHire(UnityEngine.GameObject go) {
			menu.SetActive( false );
			var idx = (int)menu.GetComponent<IdRef>().id;
			var p = players[ idx ];
			FriendCtlUI.Hire( p, OnActuallyHired );
		}

		/// <summary>
		/// Does nothing if the window was closed before the hire finished.
		/// </summary>
		void OnActuallyHired() {
			if( UI.Find<FriendsUI>() == null )
				return;

			RefreshFriends();
		}


		// ------------------------------------------------------------------------

		void OnUnfriend(UnityEngine.GameObject go) {
			menu.SetActive( false );
			// Remembered so that OnActuallyUnfriended removes the same entry.
			pending_unfriend_idx = (int)menu.GetIndex();
			var p = players[ pending_unfriend_idx ];
			FriendCtlUI.Unfriend( p, OnActuallyUnfriended );
		}

		void OnChat(UnityEngine.GameObject go) {
			menu.SetActive( false );

			int idx = menu.GetIndex();
			var friend_info = players [idx];
			UI.Open<ChatUI>( x => x.InitPrivate(friend_info.player_id, friend_info.name) );
		}

		/// <summary>
		/// Called from the per-slot Kick Out button shown on banned rows; the index was set with
		/// SetIndex in RefreshFriends.
		/// </summary>
		void OnUnfriendBanned(UnityEngine.GameObject go) {
			pending_unfriend_idx = go.GetIndex();
			var p = players[ pending_unfriend_idx ];
			FriendCtlUI.Unfriend( p, OnActuallyUnfriended );
		}

		//.............................................................................		

		int pending_unfriend_idx = -1;

		void OnActuallyUnfriended() {
			if( UI.Find<FriendsUI>() == null )
				return;

			if( pending_unfriend_idx >= 0 ) {
				// Removing an entry shifts the later indices, which is why every slot and its
				// IdRef is rebuilt next.
				players.RemoveAt( pending_unfriend_idx );
			}

			RefreshFriends();
		}


		// ------------------------------------------------------------------------


		void ShowMenu(UnityEngine.GameObject go) {
			var menu_sprite = menu.GetComponent<UISprite>();
			// Reset before measuring, so the bounds below are for the full-height menu.
			menu_sprite.height = original_height_menu;

			var idx = (int)go.GetComponent<IdRef>().id;
			var p = players[ idx ];
			if( p.is_me ) {
				menu.SetActive( false );
				return;
			}

			var cur_idx = menu.GetComponent<IdRef>();
			if( menu.activeSelf && cur_idx != null && (int)cur_idx.id == idx ) {
				menu.SetActive( false );
				return;
			}
			menu.SetActive( true );
			menu.AddComponentOnce<IdRef>().id = (uint)idx;

			var go_bounds = NGUIMath.CalculateRelativeWidgetBounds( go.transform );
			var menu_bounds = NGUIMath.CalculateRelativeWidgetBounds( menu.transform );
			// Takes the slot's position in the menu parent's space, then shifts right by 65% of
			// the slot's width.
			var coord = menu.transform.parent.InverseTransformPoint( go.transform.position );

			coord += new Vector3(go_bounds.size.x * 0.65f, 0);

			var parent_pos = transform.localPosition;
			var bottom_coord = UI.MakeRestrictionCoord( -0.5f*Screen.height, 0 );
			// Lowest local y at which the menu's bottom edge still sits on the limit; e.g. limit
			// -360, parent y 0 and menu min y -200 give -160, so a coord.y of -250 is raised to
			// -160.
			var extra_y = bottom_coord - parent_pos.y - menu_bounds.min.y;
			if( coord.y < extra_y ) {
				coord.y = extra_y;
			}

			menu.transform.localPosition = coord;
			menu.GetChild("txt_name").GetComponent<UILabel>().text = UIExtensions.UnescapeName(p.name);

			var grid = menu.GetChild("grid");
			var grid_comp = grid.GetComponent<UIGrid>();
			InitMenuButtonsOnce();
			
			// Grid children are addressed by position, so this relies on the grid's child order.
			var btn_hire = grid.transform.GetChild(1).gameObject;
			var limit_id = GameExtensions.AsId(EnumLimit.HireFriend, p.player_id); 
			// Hire is enabled only if this friend's hire limit isn't reached, the friend isn't
			// hired already, and isn't banned.
			btn_hire.Enable( !Limits.Reached(limit_id) && FriendCharacter.IsHired(p.player_id) == false && p.is_banned == false);

			var btn_chat = grid.transform.GetChild(2).gameObject;
			btn_chat.SetActive( true );
			var btn_vk = grid.transform.GetChild(3).gameObject;
			btn_vk.SetActive( p.from_game );

			grid_comp.Reposition();

			// Counts hidden buttons; e.g. height 200, cellHeight 40 and one hidden button give
			// 160.
			uint offsed = 0;
			if( btn_chat.activeInHierarchy == false)
				offsed += 1;

			if( btn_vk.activeInHierarchy == false)
				offsed += 1;

			menu_sprite.height = (int)(original_height_menu - (float)offsed*grid_comp.cellHeight);
		}

		/// <summary>
		/// The grid starts with one template button; after three clones it has four children, so
		/// later calls skip this.
		/// </summary>
		void InitMenuButtonsOnce() {
			var grid = menu.GetChild("grid");
			if( grid.transform.childCount != 4 ) {
				var btn_show = grid.GetChild("menu_btn");
				btn_show.GetChild("txt_label").GetComponent<UILabel>().text = L.T("Show");
				MakeButton( btn_show, OnShow );

				var btn_hire = CloneTpl( btn_show );
				btn_hire.GetChild("txt_label").GetComponent<UILabel>().text = L.T("Hire");
				MakeButton( btn_hire, OnHire );

				var btn_chat = CloneTpl( btn_show );
				btn_chat.GetChild("txt_label").GetComponent<UILabel>().text = L.T("Chat");
				MakeButton( btn_chat, OnChat );

				var btn_unfr = CloneTpl( btn_show );
				btn_unfr.GetChild("txt_label").GetComponent<UILabel>().text = L.T("Kick Out");
				MakeButton( btn_unfr, OnUnfriend );
			}
		}


		string GetStateDescription( State s ) {
			switch( s ) {
				case State.NOT_CONNECTED:
					if( main_soc_net == EnumSocialNetwork.VK )
						return L.T("Connect to VK to play \"Guild of Heroes\" with your friends!");
					else
						return L.T("Connect to Facebook to play \"Guild of Heroes\" with your friends!") ;
				case State.CONNECTING:
					if( main_soc_net == EnumSocialNetwork.VK )
						return L.T("Connecting to VK...");
					else
						return L.T("Connecting to Facebook...") ;
				case State.GETTING_FRIENDS:
					return L.T("Retrieving a list of friends...") ;
				case State.CONNECTED_NO_FRIENDS:
					return L.T("None of your friends are playing \"Guild of Heroes\" yet!\n Invite them to join you in battle!") ;
				case State.FAILED_TO_GET_FRIENDS:
					// A remote log coroutine starts every time this text is requested.
					G.self.StartCoroutine(G.self.LogRemote("err:load friends"));
					return L.T("Failed to get a list of friends. Check network connection and try again.");
				default:
					return string.Empty;
			}
		}

		void SetState( State s ) {
			// Callbacks can reach here after the window is destroyed or before Start has assigned
			// the fields; `this == null` uses Unity's destroyed-object comparison.
			if( this == null || banner == null || scroll_view == null || scrollbar == null || txt_description == null || connect_btn == null || invite_btn == null )
				return;

			// A list with a single entry is shown like an empty one, with the banner and no scroll
			// view.
			banner.SetActive( players == null || players.Count == 1 );
			scroll_view.SetActive( players != null && players.Count > 1 );
			scrollbar.SetActive( players != null && players.Count > 1 );
			// The description also shows while loading, even over a list still displayed.
			txt_description.SetActive( players == null || players.Count == 1 || s == State.GETTING_FRIENDS );

			txt_description.GetComponent<UILabel>().text = GetStateDescription(s);
			// Connect and invite buttons swap on login state, whatever state was passed.
			bool logged = G.self.all_soc_nets.IsLoggedTo( main_soc_net );
			connect_btn.SetActive( !logged );
			invite_btn.SetActive( logged );
		}

		void RefreshFriends() {
			for( int i = 0; i < slots.Count; i++ )
				Destroy( slots[i] );

			slots.Clear();
			photos.Clear();
			
			// The template stays in the grid. It is turned on so its clones start active, and it
			// is turned off again at the end.
			var tpl_slot = scroll_view.GetChild("grid/string");
			
			if (players != null && players.Count > 1) {
				tpl_slot.SetActive (true);
				
				// Banned players sort last. Others go by rating, highest first, then by higher
				// player_id; e.g. ratings 120 and 90 give 90-120 = -30, so the 120 player comes
				// first. Banned players are ordered among themselves by player_id alone.
				players.Sort ( (p1,p2) =>
                {
                    if (p2.is_banned && p1.is_banned)
                        return (int) (p2.player_id - p1.player_id);

				    if( p2.is_banned && !p1.is_banned )
                        return -1;

				    if( !p2.is_banned && p1.is_banned )
                        return 1;


                    return (int)( p2.rating != p1.rating ? p2.rating - p1.rating : p2.player_id - p1.player_id ) ;
                });

				for (int i = 0; i < players.Count; i++) {
					var player = players [i];
					var slot = CloneTpl (tpl_slot);
					var img_facebook = slot.GetChild( "facebook_label"  );
					// The badge is hidden for from_game players; otherwise it shows the VK or
					// Facebook sprite based on from_vk.
					img_facebook.SetActive( !player.from_game );
					img_facebook.GetComponent<UISprite>().spriteName = player.from_vk ? "vk_label" : "facebook_label" ;

					slot.GetChild( "txt_rating" ).GetComponent<UILabel>().text = player.rating.ToString();
					slot.GetChild( "params/txt_attack").GetComponent<UILabel>().text = player.attack.ToString();
					slot.GetChild( "params/txt_defence").GetComponent<UILabel>().text = player.armor.ToString();

					var name = player.name;

					if( player.soc_name != null && player.soc_name.Length > 0 ) {
						name = name + "(" + player.soc_name + ")";
					}

					// This local is the slot's Kick Out button, not the window's invite_btn field;
					// its index sends OnUnfriendBanned to players[i].
					var invite_btn = MakeButton("btn_unfriend", OnUnfriendBanned, slot);
					invite_btn.SetIndex( i );
					invite_btn.GetChild("txt_unfriend").SetText(L.T("Kick Out"));

					// Three display cases: hired (rating only), banned (banned label and Kick
					// Out), or normal.
					if (FriendCharacter.IsHired (player.player_id)) {
						slot.GetChild ("hired_label").SetActive (true);
						slot.GetChild ("txt_hired").SetActive (true);
						slot.GetChild ("txt_hired").GetComponent<UILabel> ().text = L.T ("Hired");
						slot.GetChild ("txt_rating").SetActive (true);
						slot.GetChild ("params").SetActive (false);
						slot.GetChild ("banned_label").SetActive (false);
						slot.GetChild ("txt_banned").SetActive (false);
						invite_btn.SetActive (false);
					} else if (player.is_banned) {
						slot.GetChild ("params").SetActive (false);
						slot.GetChild ("banned_label").SetActive (true);
						slot.GetChild ("txt_banned").SetActive (true);
						slot.GetChild("txt_banned").SetText(L.T("BANNED"));
						invite_btn.SetActive( true );
					} else {
						slot.GetChild ("banned_label").SetActive (false);
						slot.GetChild ("txt_banned").SetActive (false);
						slot.GetChild ("hired_label").SetActive (false);
						slot.GetChild ("txt_hired").SetActive (false);
						invite_btn.SetActive( false );
					}
					
					slot.GetChild ("txt_name").GetComponent<UILabel> ().text = name;
					// Place is the 1-based position after sorting.
					slot.GetChild ("txt_place").GetComponent<UILabel> ().text = (i + 1).ToString();
					
					
					var txt_level = slot.GetChild( "txt_level" );
					txt_level.SetActive( !player.is_banned );
					if( !player.is_banned ) {
						slot.GetChild("txt_level").SetText(string.Format(L.T("Lvl {0}"), player.level));
					}
					var bg = slot.GetChild( "bgr" ).GetComponent<UISprite>();
					if( player.is_me ) {
						bg.spriteName = "bgr_3";
					}
					else if( player.is_banned )
					{
						bg.spriteName = "bgr_4";
					}
					else {
						bg.spriteName = "bgr_1";
					}
					// ShowMenu reads this index back to find the player.
					slot.AddComponentOnce<IdRef> ().id = (uint)i;
					MakeButton(slot, ShowMenu);

					var ph = slot.GetChild( "photo" );
					ph.AddComponentOnce<IdRef>().id = (uint)i;
					photos.Add( ph );
					
					slot.GetChild( "hire_timer/txt_hire_again" ).SetText(L.T("Hire again in"));

					// For friends not hired, the timer shows seconds left on the HireFriend limit
					// for the player_id stored in the label's IdRef.
					if( !FriendCharacter.IsHired(player.player_id) ) {
						var timer_ui = slot.GetChild( "hire_timer/txt_time" );
						timer_ui.AddComponentOnce<IdRef>().id = player.player_id;
						
						var timer = timer_ui.AddComponentOnce<TimerView>();
						timer.Init(self =>  {
							var pid = self.GetComponent<IdRef>().id;
							var id = GameExtensions.AsId(EnumLimit.HireFriend, pid);
							var seconds = Limits.GetSecondsBeforeExpired(id);
							return seconds;
						}, UInt32.MaxValue );
					}

					slots.Add( slot );
				}
			}

			// Hidden whether or not any slots were built.
			tpl_slot.SetActive (false);
			// Destroyed slots remain until the frame ends, so the grid waits before repositioning.
			StartCoroutine( RepositionGrid() );

			// Run at once so the new slots get correct visibility before the next frame.
			Update();

		}

		IEnumerator RepositionGrid() {
			yield return new WaitForEndOfFrame();
			var grid_comp = scroll_view.GetChild("grid").GetComponent<UIGrid>();
			grid_comp.Reposition();
			var sv = scroll_view.GetComponent<UIScrollView>();
			sv.ResetPosition();
		}

		void Update () {
			for( int i = 0; i < slots.Count; i++ ) {
				var slot = slots[i];
				if( players[i].is_me) {
					slot.GetChild("hire_timer").SetActive( false );
					slot.GetChild("params").SetActive( true );
				}
				else {
					var hired = FriendCharacter.IsHired(players[i].player_id);
					var limit_id = GameExtensions.AsId(EnumLimit.HireFriend, players[i].player_id); 
					var reached = Limits.Reached(limit_id);
					var banned = players[i].is_banned;
					// The timer shows only for friends who aren't hired but have hit the hire
					// limit; stats show only when none of hired, limit reached or banned applies.
					slot.GetChild("hire_timer").SetActive( hired ? false : reached);
					slot.GetChild("params").SetActive( hired == false && reached == false && banned == false );
				}
			}

			// Runs backwards because entries are removed while looping.
			for( int i = photos.Count - 1; i >= 0; i-- ) {
				var photo = photos[i];
				var idx = (int)photo.GetComponent<IdRef>().id;
				// No social id means no avatar to fetch; the photo stays in the list and is
				// checked again each frame.
				if( players[idx].soc_id.Length == 0 ) {
					continue;
				}

				var uit = photo.GetComponent<UITexture>();
				// Requests only photos visible in the clip panel and drops each one after its
				// request, so each photo is requested once.
				if( uit.mainTexture == null && clip_panel.IsVisible( photo.transform.position ) ) {
					AvatarCache.Request(players[idx].soc_id, texture => {
						// The slot may have been destroyed by a rebuild or a close before the
						// texture arrives.
						if( photo == null || uit == null )
							return;

						uit.mainTexture = texture;
						photo.GetComponent<UISprite>().enabled = false;
					});
					photos.RemoveAt( i );
				}
			}

		}
			
		/// <summary>
		/// null means not loaded or failed; a single entry counts as no friends.
		/// </summary>
		List<FriendInfo> players;

		State DecideState()
		{
			// Login is checked first, so a logged-out user never sees the failure state.
			if( !G.self.all_soc_nets.IsLoggedTo( main_soc_net ) )
				return State.NOT_CONNECTED;

			if( players == null)
				return State.FAILED_TO_GET_FRIENDS;

			if( players.Count > 1 ) {
				return State.CONNECTED_WITH_FRIENDS;
			}

			return State.CONNECTED_NO_FRIENDS;
		}


		void RefreshState()
		{
			SetState( DecideState() );
		}


		//-------------------------------------------------------------------------------------------
		private void OnFriends(List<FriendInfo> friends, int errors_count)
		{
			// Writes into whichever FriendsUI is open, and does nothing if none is.
			var window = UI.Find<FriendsUI>();
			if( window == null )
				return;

			// Errors with at most one entry count as a failure; errors with more entries still
			// show the list.
			if( friends == null || (errors_count > 0 && friends.Count <= 1) )
				window.players = null;
			else
				window.players = friends;

			window.RefreshState();
			window.RefreshFriends();
		}


		//-------------------------------------------------------------------------------------------
		private void OnLogin(SocNetResult res)
		{
			if( UI.Find< FriendsUI >() ==  null )
				return;

			// On success it fetches friends; otherwise it redraws the state, replacing CONNECTING.
			if( res == SocNetResult.SUCCESS )
				GetFriends();
			else
				RefreshState();
		}


		//-------------------------------------------------------------------------------------------
		private void OnInvite(SocNetResult res)
		{
			menu.SetActive( false );
			G.AndroidMakeImmersive();
			// Counts the invite event only on SUCCESS.
			if( res == SocNetResult.SUCCESS )
				NStats.Event("facebook/invite_friend", 1);
		}
		
		//------------------------------------------------------
		// buttons
		
		private void ConnectToSocNet(GameObject go = null)
		{
			menu.SetActive( false );
			// CONNECTING stays shown until OnLogin arrives.
			SetState( State.CONNECTING );
			if( main_soc_net == EnumSocialNetwork.VK )
				G.self.socnet.VkLogin(OnLogin);
			else
				G.self.socnet.FbLogin(OnLogin);
		}


		private void GetFriends()
		{
			menu.SetActive( false );
			SetState(State.GETTING_FRIENDS);
			// Runs on G.self rather than this window, so it continues if the window closes;
			// OnFriends checks for that case.
			G.self.StartCoroutine( FriendsAPI.RequestFriends(OnFriends) );
		}


		private void InviteFriends(GameObject go = null)
		{
			if( main_soc_net == EnumSocialNetwork.VK )
				VkInviteUI.Show();
			else
				G.self.socnet.ShowInviteDialog(L.T("Join The Good Fight!"), L.T("I want You for the Guild of Heroes! Together against the Armies of Darkness!"), OnInvite);
		}

		void JoinCommunity(GameObject go = null)
		{
			menu.SetActive( false );
			if( main_soc_net == EnumSocialNetwork.VK ) {
				if( join_handler == null ) {
					join_handler = new VkGroupJoinHandler( OnLogin );
				}
				// The handler gets OnLogin, so a join that logs the user in then loads friends.
				join_handler.JoinCommunity(Settings.VK_COMMUNITY_URL, Settings.VK_COMMUNITY_PAGE_ID, L.T("Guild Of Heroes Official Community"));
			}
			else {
				string url = Settings.FACEBOOK_COMMUNITY_URL_EN;
				// Russian gets the RU page and every other language gets the EN page.
				if (L.language == EnumLanguage.ru)
					url = Settings.FACEBOOK_COMMUNITY_URL_RU;
				Application.OpenURL( url );
			}
		}

		/// <summary>
		/// Linear search; returns false while players is null.
		/// </summary>
		public bool IsInList( uint player_id )
		{
			if( players == null )
				return false;
			
			for( int i = 0; i < players.Count; i++ ) {
				if( players[i].player_id == player_id )
					return true;
			}
			
			return false;
		}
}
}
