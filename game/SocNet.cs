/*
 * Wraps the game's social back ends: Facebook login, invites and friend queries through the FB
 * SDK, VKontakte login, friends, invites and group joining through VkApi, and a platform game
 * service used for achievements. Init has to run first, because it starts the FB SDK, reconnects
 * the game service when a PlayerPrefs flag says the user was connected, and subscribes to VkApi
 * login events. Each asynchronous VK call carries its request code, callback and an extra string
 * in a three-slot object array, which the response handlers unpack with ParseVkArgs. Picture URLs
 * from every friend result are cached in id2pic for GetPictureUrl, and VK ids carry the "vk:"
 * prefix, while any id without it counts as a Facebook id.
 */
using UnityEngine;
using com.playGenesis.VkUnityPlugin;
using System.Collections.Generic;
using System.Collections;

namespace game
{
	public class SocNet
	{	
		/// <summary>
		/// Set only from the FB init callback; IsSocServiceReady needs both this and a non-null
		/// vk_api.
		/// </summary>
		public bool fb_inited = false;
		public delegate void SocNetCallback(SocNetResult result);
		/// <summary>
		/// Fires after every FbLogin outcome, right after the per-call callback, including the
		/// already-logged-in shortcut.
		/// </summary>
		public SocNetCallback ON_LOGIN = null; // ON_LOGIN event
		public SocNetCallback ON_LOGOUT = null; // ON_LOGOUT event
		public delegate void SocNetFriendsCallback(SocNetResult result, List<SocNetFriend> friends, int request_code);
		public delegate void SocNetPagedFriendsCallback(SocNetResult result, List<SocNetFriend> friends, int friends_total, int request_code);
		public delegate void SocNetSingleInviteCallback(SocNetResult result, string user_id);

		/// <summary>
		/// Counted by onFailedToConnect and reset to zero by each GameServiceConnect.
		/// </summary>
		private uint connection_failures = 0;
		public string game_service_id = string.Empty;

		/// <summary>
		/// Callback of the latest GameServiceConnect, replaced on each call; it runs on a connect
		/// with a player, or once failures reach the platform limit, so callers must check
		/// IsGameServiceConnected to tell the two apart.
		/// </summary>
		private System.Action pending_cb;
		private System.Action pending_disconnect_cb;
		/// <summary>
		/// Maps a social id (prefixed for VK) to its picture URL; entries are only added or
		/// overwritten here, by json2person and vkjson2person.
		/// </summary>
		private Dictionary<string, string> id2pic = new Dictionary<string, string>();
		/// <summary>
		/// Static, so repeated Init calls reuse one delegate.
		/// </summary>
		private static Facebook.HideUnityDelegate fb_hide_unity_delegate;

		/// <summary>
		/// PlayerPrefs key set to 1 when a player connects and 0 on disconnect; Init reads it to
		/// decide whether to reconnect.
		/// </summary>
		private static readonly string USER_LOGGED_IN_TO_GAME_SERVICE = "USER_LOGGED_IN_TO_GAME_SERVICE";
		private static readonly string DEFAULT_EMPTY_AVATAR = "https://pp.vk.me/c633130/v633130286/a681/4xAD_zatjV0.jpg";
		public static readonly string VK_ID_PREFIX = "vk:";
		/// <summary>
		/// Used as the type parameter both when listing invitable VK friends and when sending a VK
		/// invite request.
		/// </summary>
		public string INVITE_KIND = "invite";

		public void Init(System.Action cb = null)
		{	
			// Marks FB as ready before the caller's callback, so the callback already sees
			// IsSocServiceReady depend only on VK.
			Facebook.InitDelegate init_delegate = () =>
			{
				fb_inited = true;
				if(cb != null)
					cb();
			};

			if(fb_hide_unity_delegate == null)
			{	
				// The handler ignores the visibility flag it receives.
				fb_hide_unity_delegate = (bool ok) =>
				{
				};
			}

			FB.Init(init_delegate, fb_hide_unity_delegate);

			// The reconnect passes no callback, so its outcome shows up only in PlayerPrefs and
			// game_service_id.
			if(PlayerPrefs.GetInt(USER_LOGGED_IN_TO_GAME_SERVICE) == 1)
			{

				GameServiceConnect();
			}
			// Runs last and unconditionally; until it does vk_api is null, so every VK method
			// except IsVkLoggedIn needs Init first.
			VkInit();
			return;
		}

		public bool IsSocServiceReady()
		{
			return fb_inited && vk_api != null;
		}


		// GameServices
		public bool IsGameServiceConnected()
		{
			return UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED;
		}

		public void GameServiceConnect(System.Action cb = null)
		{
			// Assigning null before += clears every earlier handler, so repeated connects don't
			// stack duplicate handlers.
			UM_GameServiceManager.OnPlayerConnected = null;
			UM_GameServiceManager.OnPlayerConnected += onPlayerConnected;

			UM_GameServiceManager.OnPlayerDisconnected = null;
			// While connecting, a disconnect event counts as a failed attempt rather than a
			// logout.
			UM_GameServiceManager.OnPlayerDisconnected += onFailedToConnect;

			pending_cb = cb;
			connection_failures = 0;

			UM_GameServiceManager.instance.Connect();
		}

		public void GameServiceDisconnect(System.Action cb = null)
		{
			UM_GameServiceManager.OnPlayerDisconnected = null;
			// Switches the disconnect event back to the logout path; the next GameServiceConnect
			// switches it to the failure path again.
			UM_GameServiceManager.OnPlayerDisconnected += onPlayerDisconnected;
			pending_disconnect_cb = cb;
			UM_GameServiceManager.instance.Disconnect();
		}

		public void AchievementUnlock(string strid)
		{
			if (IsGameServiceConnected())
			{
				UM_GameServiceManager.instance.UnlockAchievement(strid);
			}
			return;
		}

		private void onPlayerConnected()
		{
			Log.Info("GAME SERVICE CONNECTED");


			// With no player object, nothing is stored and pending_cb is not called.
			if(UM_GameServiceManager.instance.player != null)
			{
				PlayerPrefs.SetInt(USER_LOGGED_IN_TO_GAME_SERVICE, 1);
				game_service_id = UM_GameServiceManager.instance.player.PlayerId;
				if(pending_cb != null)
					pending_cb();
		
			}
		}

		private void onPlayerDisconnected()
		{
			Log.Info("GAME SERVICE DISCONNECTED");
			PlayerPrefs.SetInt(USER_LOGGED_IN_TO_GAME_SERVICE, 0);
			game_service_id = string.Empty;
			if(pending_disconnect_cb != null)
				pending_disconnect_cb();
		}

		private void onFailedToConnect()
		{
			Log.Info("GAME SERVICE FAILED TO CONNECT");
			// Android tolerates one extra failure: there the first failure leaves the count at 1 <
			// 2 and does nothing, the second reaches 2 and calls pending_cb; elsewhere the first
			// failure does. The counter isn't reset here, so each later failure calls pending_cb
			// again.
			int max_failures = (Application.platform == RuntimePlatform.Android) ? 2 : 1;
			connection_failures++;
			if(connection_failures >= max_failures)
			{
				if (pending_cb != null) {
					pending_cb();
				}
			}
			return;
		}


		// FB
		public void FbLogin(SocNetCallback on_login = null)
		{
			// Already logged in: report success to both callbacks without opening a login dialog.
			if(FB.IsLoggedIn)
			{
				if (on_login != null)
					on_login(SocNetResult.SUCCESS);

				if (ON_LOGIN != null)
					ON_LOGIN(SocNetResult.SUCCESS);

				return;
			}

			// Input stays disabled until the login result arrives.
			UI.input_enabled = false;

			FB.Login("publish_actions,user_friends", result =>
			{
				UI.input_enabled = true;
				JSONObject jsonObj = new JSONObject(result.Text);
				JSONObject logged_in = jsonObj.GetField("is_logged_in");
				// Success needs an is_logged_in field that is true; otherwise a present Error
				// gives ERROR and anything else is taken as CANCELLED.
				var success = logged_in != null && logged_in.b;
				var res = SocNetResult.SUCCESS;
				if (success)
				{
				}
				else if(result.Error != null)
				{
					Log.Error("FB login error: "+result.Error);
					res = SocNetResult.ERROR;
				}
				else
				{
					res = SocNetResult.CANCELLED;
				}

				if (on_login != null)
					on_login(res);

				if (ON_LOGIN != null)
					ON_LOGIN(res);
			});
		}

		/// <summary>
		/// Reports success even when no user was logged in.
		/// </summary>
		public void FbLogout(SocNetCallback on_logout = null)
		{
			if(FB.IsLoggedIn)
				FB.Logout();

			if (on_logout != null)
				on_logout(SocNetResult.SUCCESS);

			if (ON_LOGOUT != null)
				ON_LOGOUT(SocNetResult.SUCCESS);
		}

		public bool IsFBLoggedIn()
		{
			return FB.IsLoggedIn;
		}

		public void FbPost()
		{
			FB.Feed(
				string.Empty,
				"http://apps.facebook.com/"+FB.AppId,
				"Checkout my Friend Smash greatness!",
				"I just smashed 50 friends! Can you beat it?",
				string.Empty,
				"http://www.friendsmash.com/images/logo_large.jpg",
				string.Empty, string.Empty, string.Empty, string.Empty,
				null, null);
		}
	
		/// <summary>
		/// Maps an app-request result: null or Error gives ERROR, a "cancelled" field gives
		/// CANCELLED, a "request" field gives SUCCESS; a response with neither field invokes no
		/// callback at all.
		/// </summary>
		private void processResult(FBResult result, SocNetCallback cb)
		{
			if(result == null) {
				if (cb != null)
					cb(SocNetResult.ERROR);
				return;
			}

			if(result.Error != null)
			{
				if (cb != null)
					cb(SocNetResult.ERROR);
				return;
			}
							
			JSONObject jsonObj = new JSONObject(result.Text);
			if(jsonObj.GetField("cancelled") != null)
			{
				if (cb != null)
					cb(SocNetResult.CANCELLED);
			}
			else if(jsonObj.GetField("request") != null)
			{
				if (cb != null)
					cb(SocNetResult.SUCCESS);
			}	
			return;
		}


		public void ShowInviteDialog(string title, string text, SocNetCallback on_invite = null)
		{
			UI.input_enabled = false;
			FB.AppRequest(
				text,
				null,
				null,
				null,
				null,
				string.Empty,
				title,
				res =>
				{
					// Input is re-enabled before the result is processed, whatever the outcome.
					UI.input_enabled = true;
					processResult(res, on_invite);
				}
			);
		}

		/// <summary>
		/// Returns the parsed body, or null for a null result, a transport error, or a body with an
		/// "error" object, whose code and message are logged first.
		/// </summary>
		private JSONObject validateResponse(FBResult result)
		{
			if(result == null) {
				return null;
			}

			if(result.Error != null)
			{
				return null;
			}

			JSONObject json = new JSONObject(result.Text);
			JSONObject json_error = json.GetField("error");
			if(json_error != null)
			{
				Log.Error(string.Format("Facebook error {0:0}: {1}", json_error.GetField("code").n, json_error.GetField("message").str));
				return null;
			}
			return json;
		}

		/// <summary>
		/// Expects id, picture.data.url and first_name fields, and caches the picture under the
		/// plain Facebook id.
		/// </summary>
		private SocNetFriend json2person(JSONObject o)
		{
			string id = o.GetField("id").str;
			string pic = o.GetField("picture").GetField("data").GetField("url").str;
			id2pic[id] = pic;
			SocNetFriend f = new SocNetFriend {id=id, name=o.GetField("first_name").str, picture=pic};
			return f;
		}

		public void GetFriends(SocNetFriendsCallback on_friends, int request_code = 0)
		{
			// on_friends is called without a null check on every path, so it must be non-null;
			// failures pass ERROR with a null list, and success needs "data" to be an array.
			FB.API("me/friends?fields=id,first_name,picture", 
				Facebook.HttpMethod.GET,
				(FBResult result) => {
				JSONObject o = validateResponse(result);
				if(o == null)
				{
						on_friends(SocNetResult.ERROR, null, request_code);
					return;
				}
				JSONObject f = o.GetField("data");
				if(f == null || f.type != JSONObject.Type.ARRAY)
				{
						on_friends(SocNetResult.ERROR, null, request_code);
					return;
				}
					List<SocNetFriend> val = new List<SocNetFriend>(f.Count);
				for(int i = 0;i < f.Count;i++) {
					val.Add(json2person(f.list[i]));
				}
					on_friends(SocNetResult.SUCCESS, val, request_code);
			},
			null);
		}

		public void GetMe(SocNetFriendsCallback on_me, int request_code = 0)
		{
			// Wraps the single user in a one-element list so it shares the friends callback type.
			FB.API("me?fields=id,first_name,picture", 
				Facebook.HttpMethod.GET,
				(FBResult result) => {
				JSONObject o = validateResponse(result);
				if(o == null)
				{
						on_me(SocNetResult.ERROR, null, request_code);
					return;
				}
					SocNetFriend val = json2person(o);
					on_me(SocNetResult.SUCCESS, new List<SocNetFriend>{val}, request_code);
			},
			null);
		}

		public static bool IsVKId(string soc_id)
		{
			// Matches the prefix anywhere in the string, not only at the start.
			return soc_id.Contains(VK_ID_PREFIX);
		}
		
		public static bool IsFBId(string soc_id)
		{
			return !IsVKId(soc_id);
		}

		public static bool IsDefaultEmptyPic(string pic_url)
		{
			return pic_url == DEFAULT_EMPTY_AVATAR;
		}

		/// <summary>
		/// Lookup order is cache, then the Facebook graph picture URL, then the default avatar: an
		/// uncached "456" gets the graph URL, an uncached "vk:123" gets the default.
		/// </summary>
		public string GetPictureUrl(string soc_id)
		{
			if (id2pic.ContainsKey(soc_id))
			{
				return id2pic[soc_id];
			}

			if(IsFBId(soc_id))
			{
				return string.Format("http://graph.facebook.com/{0}/picture", soc_id);
			}

			return DEFAULT_EMPTY_AVATAR;
		}

		private string MakeVkId(string raw_id)
		{
			return VK_ID_PREFIX+raw_id;
		}

		/// <summary>
		/// Null unless VK is logged in with a token; otherwise "vk:" plus the token's user id.
		/// </summary>
		public string vk_id
		{
			get
			{
				if(IsVkLoggedIn() && VkApi.currentToken != null)
				{
					return MakeVkId(VkApi.currentToken.user_id);
				}
				return null;
			}
		}

		private VkApi vk_api;
		public SocNetCallback vk_on_login;
		public SocNetCallback vk_on_logout;
		/// <summary>
		/// Holds the callback from the latest VkLogin or VkLogout; the next login, logout or login
		/// failure event removes it from the multicast after firing, so it runs once while other
		/// subscribers stay.
		/// </summary>
		private SocNetCallback vk_on_login_tmp;

		private void VkInit()
		{
			vk_api = VkApi.VkApiInstance;
			vk_api.LoggedIn += VkOnLoggedIn;
			vk_api.LoggedOut += VkOnLoggedOut;
			vk_api.AccessDenied += VkOnFailedToLogin;
		}

		/// <summary>
		/// Mirrors the three-slot args array: [0] request code, [1] callback, [2] user_arg; ToArray
		/// rebuilds the array so the same values can ride on another Call.
		/// </summary>
		private struct VkArgs<T>
		{
			public int request_code;
			public T callback;
			public object user_arg;

			public object[] ToArray()
			{
				return MakeVkArgs(this.request_code, this.callback, this.user_arg);
			}
		}

		private static object[] MakeVkArgs(int request_code, object cb = null, object user_arg = null)
		{
			return new object[3]{
				request_code,
				cb,
				user_arg
			};
		}

		/// <summary>
		/// Slot 0 must hold a boxed int, and slot 1 must be null or of type T, or the casts throw.
		/// </summary>
		private static VkArgs<T> ParseVkArgs<T>(object[] args)
		{
			return new VkArgs<T>(){
				request_code = (int)args[0],
				callback = (T)args[1],
				user_arg = args[2]
			};
		}

		private static VkArgs<object> ParseVkArgs(object[] args)
		{
			return ParseVkArgs<object>(args);
		}

		public void VkLogin(SocNetCallback cb = null)
		{
			// cb is added to the shared vk_on_login multicast and removed again by whichever login
			// event comes next.
			vk_on_login_tmp = cb;
			if(cb != null)
				vk_on_login += cb;
			vk_api.Login();
		}

		public bool IsVkLoggedIn()
		{
			return (vk_api != null) ?vk_api.isUserLoggedIn:false;
		}

		public void VkLogout(SocNetCallback cb = null)
		{
			// Stored in the same temp field as VkLogin's callback, so VkOnLoggedOut removes it
			// from vk_on_logout after firing.
			vk_on_login_tmp = cb;
			if(cb != null)
				vk_on_logout += cb;
			vk_api.Logout();


		}
		private void VkOnLoggedOut()
		{
			if(vk_on_logout != null)
				vk_on_logout(SocNetResult.SUCCESS);

			if (vk_on_login_tmp != null)
				vk_on_logout -= vk_on_login_tmp;
		}

		private void VkOnLoggedIn()
		{
			if(vk_on_login != null)
				vk_on_login(SocNetResult.SUCCESS);
				
			if (vk_on_login_tmp != null)
				vk_on_login -= vk_on_login_tmp;
		}

		private void VkOnFailedToLogin(object sender, ErrorInfo e)
		{
			if(vk_on_login == null)
				return;
			// Error codes starting with "-102" are reported as CANCELLED, all others as ERROR.
			bool canceled = e.errorcode != null && e.errorcode.StartsWith("-102");
			vk_on_login(canceled ? SocNetResult.CANCELLED : SocNetResult.ERROR);

			if (vk_on_login_tmp != null)
				vk_on_login -= vk_on_login_tmp;
		}

		public void VkGetFriends(SocNetFriendsCallback on_friends, int request_code = 0)
		{
			// First step of two: friends.getAppUsers returns ids, then OnVkFriendsIds requests
			// their details with the same args array, so the callback arrives from
			// OnVkFriendsDetails.
			this.vk_api.Call("friends.getAppUsers", OnVkFriendsIds, MakeVkArgs(request_code, on_friends));
		}

		public void VkGetMe(SocNetFriendsCallback on_me, int request_code=0)
		{
			// Skips the id step and requests details for the user's own prefixed id.
			RequestUsersDetails(vk_id, MakeVkArgs(request_code, on_me));
		}

		public void VkGetInvitableFriends(SocNetPagedFriendsCallback on_friends, int count, int offset, int request_code = 0)
		{
			// count and offset page the list; the callback also receives the server's total.
			string req_name = string.Format("apps.getFriendsList?extended=1&type={0}&fields=photo_50&count={1}&offset={2}", INVITE_KIND, count, offset);
			this.vk_api.Call(req_name, OnVkInvitableFriends, MakeVkArgs(request_code, on_friends));
		}

		public void VkInvite(SocNetSingleInviteCallback on_invite, string user_id, string msg)
		{
			// remove vk: prefix
			string vk_user_id_postfix = user_id.Replace(VK_ID_PREFIX, string.Empty);
			// Only the message text and id go into the request; the rest of the query is fixed.
			string req = string.Format("apps.sendRequest?user_id={0}&type={1}&text={2}&name=default_invite&key=default_invite",vk_user_id_postfix, INVITE_KIND, msg);
			// Packs the prefixed id and the full request as
			// "vk:42|apps.sendRequest?user_id=42...", so the redirect path can report the id and
			// resend the same request.
			string user_arg = user_id+"|"+req;
			this.vk_api.Call(req, OnVkInvite, MakeVkArgs(0, on_invite, user_arg));
		}

		private void RequestUsersDetails(string ids, object[] args)
		{
			// remove vk: prefix
			string vk_ids = ids.Replace(VK_ID_PREFIX, string.Empty);
			this.vk_api.Call("users.get?user_ids="+vk_ids+"&fields=id,first_name,photo_50&name_case=Nom", OnVkFriendsDetails, args);
		}

		private bool VkApiCallFailed(VkResponseRaw resp)
		{
			if(string.IsNullOrEmpty(resp.text))
			{
				return true;
			}

			// Any error other than "17" is a failure; a "17" response passes here so OnVkInvite
			// can follow its redirect_uri. Empty text is always a failure.
			if(resp.ei != null && resp.ei.error_code != "17") // 17 - requires redirect
			{
				return true;
			}

			JSONObject o = new JSONObject(resp.text);
			if (o == null)
			{
				return true;
			}
			return false;

		}

		private void InvokeFriendsFailCb(VkArgs<SocNetFriendsCallback> a)
		{
			if (a.callback != null)
			{
				a.callback(SocNetResult.ERROR, null, a.request_code);
			}
		}

		private void InvokeInvitableFriendsFailCb(VkArgs<SocNetPagedFriendsCallback> a)
		{
			if (a.callback != null)
			{
				a.callback(SocNetResult.ERROR, null, 0, a.request_code);
			}
		}

		/// <summary>
		/// Every failure and the empty case end here; otherwise the same args move on to the
		/// details request.
		/// </summary>
		void OnVkFriendsIds(VkResponseRaw resp, object[] args)
		{
			if(VkApiCallFailed(resp))
			{
				InvokeFriendsFailCb(ParseVkArgs<SocNetFriendsCallback>(args));
				return;
			}

			// remove extra characters, we only need numbers
			string ids = resp.text.Replace(" ", string.Empty).
				Replace("{\"response\":[", string.Empty).
				Replace("]}", string.Empty);
			if(string.IsNullOrEmpty(ids))
			{
				VkArgs<SocNetFriendsCallback> a = ParseVkArgs<SocNetFriendsCallback>(args);
				if (a.callback != null)
				{
					a.callback(SocNetResult.SUCCESS, new List<SocNetFriend>(), a.request_code);
				}
				return;
			}
			RequestUsersDetails(ids, args);
		}

		private SocNetFriend vkjson2person(JSONObject o, bool use_full_name)
		{
			// Formats the numeric id without decimals, so 42 becomes "vk:42".
			string id = MakeVkId(o.GetField("id").n.ToString("0"));
			string pic = o.GetField("photo_50").str;
			id2pic[id] = pic;
			SocNetFriend res = default(SocNetFriend);
			res.id = id;
			res.name = o.GetField("first_name").str;
			// Only the invitable-friends list passes true and gets "first last".
			if (use_full_name)
				res.name += " " + o.GetField("last_name").str;
			res.picture = pic;
			return res;
		}

		/// <summary>
		/// Serves both VkGetFriends and VkGetMe; the response must hold an array under "response".
		/// </summary>
		void OnVkFriendsDetails(VkResponseRaw resp, object[] args)
		{
			VkArgs<SocNetFriendsCallback> a = ParseVkArgs<SocNetFriendsCallback>(args);
			if(VkApiCallFailed(resp))
			{
				InvokeFriendsFailCb(a);
				return;
			}

			JSONObject obj = new JSONObject(resp.text);
			obj = obj.GetField("response");
			if (obj == null || obj.type != JSONObject.Type.ARRAY)
			{
				InvokeFriendsFailCb(a);
				return;
			}

			List<JSONObject> arr = obj.list;

			List<SocNetFriend> friends = new List<SocNetFriend>(arr.Count);
			for (int i = 0; i < arr.Count; i++)
			{
				friends.Add(vkjson2person(arr[i], false));
			}

			if (a.callback != null)
			{
				a.callback(SocNetResult.SUCCESS, friends, a.request_code);
			}
		}

		void OnVkInvitableFriends(VkResponseRaw resp, object[] args)
		{
			VkArgs<SocNetPagedFriendsCallback> a = ParseVkArgs<SocNetPagedFriendsCallback>(args);
			if(VkApiCallFailed(resp))
			{
				InvokeInvitableFriendsFailCb(a);
				return;
			}
			JSONObject obj = new JSONObject(resp.text);
			obj = obj.GetField("response");
			if (obj == null)
			{
				InvokeInvitableFriendsFailCb(a);
				return;
			}
			JSONObject c_count = obj.GetField("count");
			JSONObject c_items = obj.GetField("items");

			if (c_count == null || c_items == null || c_items.type != JSONObject.Type.ARRAY)
			{
				InvokeInvitableFriendsFailCb(a);
				return;
			}

			// Total on the server, which can exceed the number of items in this page.
			int count = (int)c_count.n;
			List<JSONObject> arr = c_items.list;

			List<SocNetFriend> results = new List<SocNetFriend>(arr.Count);
			for (int i = 0; i < arr.Count; i++)
			{
				results.Add(vkjson2person(arr[i], true));
			}
			if (a.callback != null)
			{
				a.callback(SocNetResult.SUCCESS, results, count, a.request_code);
			}
		}

		/// <summary>
		/// Confirms a VK request that came back with a redirect: it loads the redirect page, finds
		/// the confirm link that starts with the redirect's "/apps?act=validate_api_request" path
		/// plus "&amp;confirm=1" and ends at the next quote, asks the user, opens that link on
		/// m.vk.com, then resends the original request to OnVkInvite.
		/// </summary>
		private IEnumerator ValidateVkRedirect(string req, string uri, VkArgs<SocNetSingleInviteCallback> a)
		{
			SocNetSingleInviteCallback cb = a.callback;
			string user_id = ((string)a.user_arg).Split('|')[0];
			WWW www = new WWW(uri);
			yield return www;
			if(!www.isSuccess())
			{
				cb(SocNetResult.ERROR, user_id);
				yield break;
			}

			int pattern_idx = uri.IndexOf("/apps?act=validate_api_request");
			string pattern = uri.Substring(pattern_idx) + "&confirm=1";
			int confirm_idx = www.text.IndexOf(pattern);
			if(confirm_idx < 0)
			{
				cb(SocNetResult.ERROR, user_id);
				yield break;
			}
			int confirm_idx_end = www.text.IndexOf("\"", confirm_idx);
			string confirm = www.text.Substring(confirm_idx, confirm_idx_end - confirm_idx);

			// 0 while waiting, 1 for Invite, 2 for Cancel; the loop below polls once per frame
			// until a button sets it.
			int state = 0;
			UI.ShowChoice(
				L.T("Invite this user to play Guild of Heroes?"),
				L.T("Invite"),
				o => { state = 1; },
				L.T("Cancel"),
				o => { state = 2; },
				true,
				true);

			while (state == 0)
			{
				yield return null;
			}

			if(state == 2)
			{
				cb(SocNetResult.CANCELLED, user_id);
				yield break;
			}

			WWW wwwc = new WWW("https://m.vk.com" + confirm);
			yield return wwwc;
			if(!wwwc.isSuccess())
			{
				cb(SocNetResult.ERROR, user_id);
				yield break;
			}

			// A response with no LOCATION header counts as confirmed; with one, it must contain
			// success=1.
			if(wwwc.responseHeaders.ContainsKey("LOCATION"))
			{
				string redirect = wwwc.responseHeaders["LOCATION"];
				if(!redirect.Contains("success=1"))
				{
					cb(SocNetResult.ERROR, user_id);
					yield break;
				}
			}

			// Reuses the original args, so the resent request's result reaches the same callback
			// through OnVkInvite.
			this.vk_api.Call(req, OnVkInvite, a.ToArray());
		}

		void OnVkInvite(VkResponseRaw resp, object[] args)
		{
			VkArgs<SocNetSingleInviteCallback> a = ParseVkArgs<SocNetSingleInviteCallback>(args);
			string[] user_strings = ((string)a.user_arg).Split('|');
			string user_id = user_strings[0];
			if(VkApiCallFailed(resp))
			{
				if (a.callback != null)
				{
					a.callback(SocNetResult.ERROR, user_id);
				}
				return;
			}

			// After VkApiCallFailed, a non-null ei here can only be code "17", the redirect case.
			if(resp.ei == null)
			{
				if (a.callback != null)
				{
					a.callback(SocNetResult.SUCCESS, user_id);
				}
				return;
			}

			string req = user_strings[1];
			JSONObject o = new JSONObject(resp.text);
			// The redirect URI is unescaped before use, and the coroutine is started through
			// G.self's StartCoroutine.
			JSONObject j_redirect = o.GetField("error").GetField("redirect_uri");
			if(j_redirect != null && args != null && args.Length > 0)
			{
				G.self.StartCoroutine(
					ValidateVkRedirect(
						req,
						j_redirect.str.Unescape(), 
						a));
			}
			else
			{
				// Without a redirect this reports ERROR with a null user id, unlike the other
				// paths.
				SocNetSingleInviteCallback cb = a.callback;
				if(cb != null)
					cb(SocNetResult.ERROR, null);
			}


		}

		public void VkJoinGroup(SocNetCallback cb, string group_url, string group_id, string group_name)
		{
			// Packed as id|url|name; OnMembershipChecked reads index 0 as id, 1 as url and 2 as
			// name.
			string user_arg = group_id + "|" + group_url + "|" + group_name;
			object[] args = MakeVkArgs(0, cb, user_arg);
			if(IsVkLoggedIn())
			{
				StartJoinGroup(group_id, args);
			}
			else
			{
				// Logs in first when needed; a cancelled or failed login is reported as ERROR.
				VkLogin(res => {
					if(res == SocNetResult.SUCCESS)
					{
						StartJoinGroup(group_id, args);
					}
					else
					{
						cb(SocNetResult.ERROR);
					}
				});
			}
		}

		// The token is read here, once the user is logged in.
		private void StartJoinGroup(string group_id, object[] args)
		{
			string req = string.Format("groups.isMember?user_id={0}&group_id={1}", VkApi.currentToken.user_id, group_id);
			this.vk_api.Call(req, OnMembershipChecked, args);
		}

		void OnMembershipChecked(VkResponseRaw resp, object[] args)
		{
			VkArgs<SocNetCallback> a = ParseVkArgs<SocNetCallback>(args);
			if(VkApiCallFailed(resp))
			{
				if (a.callback != null)
				{
					a.callback(SocNetResult.ERROR);
				}
				return;
			}
			JSONObject o = new JSONObject(resp.text);
			if (o == null)
			{
				if (a.callback != null)
				{
					a.callback(SocNetResult.ERROR);
				}
				return;
			}
			JSONObject j_resp = o.GetField("response");
			if (j_resp == null)
			{
				if (a.callback != null)
				{
					a.callback(SocNetResult.ERROR);
				}
				return;
			}
			string[] user_strings = ((string)a.user_arg).Split('|');
			// A response of 1 is treated as already joined: the dialog offers to open the page and
			// CANCELLED is reported at once, without waiting for the dialog.
			if(j_resp.n == 1.0)
			{
				string group_url = user_strings[1];
				UI.ShowChoice(
					L.T("You have already joined this community. Open its page?"),
					L.T("Open"),
					go => {
						UnityEngine.Application.OpenURL(group_url);
					},
					string.Empty,
					null,
					true,
					true);

				if (a.callback != null)
				{
					a.callback(SocNetResult.CANCELLED);
				}
				return;
			}

			// Otherwise Join calls groups.join and Cancel reports CANCELLED; the callback stays
			// pending until the user picks one.
			UI.ShowChoice(
				L.T("Do you want to join {0}?", user_strings[2]),
				L.T("Join"),
				go => {
					ActuallyJoinGroup(user_strings[0], a);
				},
				L.T("Cancel"),
				go => {
					if (a.callback != null)
					{
						a.callback(SocNetResult.CANCELLED);
					}
				},
				true,
				true);
		}

		private void ActuallyJoinGroup(string group_id, VkArgs<SocNetCallback> a)
		{
			this.vk_api.Call("groups.join?group_id="+group_id, OnJoined, a.ToArray());
		}

		void OnJoined(VkResponseRaw resp, object[] args)
		{
			VkArgs<SocNetCallback> a = ParseVkArgs<SocNetCallback>(args);
			if (a.callback != null)
			{
				// SUCCESS exactly when VkApiCallFailed is false; the body isn't inspected.
				a.callback(VkApiCallFailed(resp)? SocNetResult.ERROR:SocNetResult.SUCCESS);
			}
		}

		/// <summary>
		/// Sends users.get for the current user only to test the token; args are null because
		/// OnTokenCheck doesn't read them.
		/// </summary>
		public void VkCheckToken()
		{
			if(!IsVkLoggedIn())
				return;
										 
			vk_api.Call(
				"users.get?user_ids="+VkApi.currentToken.user_id,
				OnTokenCheck,
				null);
		}

		void OnTokenCheck(VkResponseRaw resp, object[] args)
		{
			// Only error code "5" is acted on, by showing the sign-out message and calling
			// VkLogout, which fires vk_on_logout subscribers; success and other errors are
			// ignored.
			if(resp.ei != null && resp.ei.error_code == "5")
			{
				UI.ShowError(
					L.T("Signed out"),
					L.T("Signed out of VKontakte account. Please login again."),
					null,
					null,
					true);
					
				VkLogout();
				return;
			}
		}
	}
}
