// Stand-in for the VK Unity plugin (com.playGenesis.VkUnityPlugin): no outside call; sign-in answers with a local test user, API calls answer for that user and the friends a test or the host may list in VkApi.friends.
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.playGenesis.VkUnityPlugin
{
	public class VKToken { public string user_id, access_token; public int expires_in; }
	public class Error { public string error_code, error_msg; }
	public class ErrorInfo : EventArgs { public string errorcode, errorMessage; }
	public class VkResponseRaw { public string text; public Error ei; }

	public class VkApi
	{
		public const string TestUserId = "1";
		static VkApi s_instance;
		public static VkApi VkApiInstance => s_instance ??= new VkApi();
		internal static void Reset() { s_instance = null; currentToken = null; friends = new List<(string, string, string, bool)>(); }
		// The test user's friends: those who play the game (app users) and those who may be invited; empty unless a test or the host fills it.
		public static List<(string id, string first_name, string last_name, bool app_user)> friends = new List<(string, string, string, bool)>();
		static string Person((string id, string first_name, string last_name, bool app_user) f) => "{\"id\":" + f.id + ",\"first_name\":\"" + f.first_name + "\",\"last_name\":\"" + f.last_name + "\",\"photo_50\":\"\"}";
		public static VKToken currentToken { get; private set; }
		public bool isUserLoggedIn => currentToken != null;
		public event Action LoggedIn, LoggedOut;
		public event EventHandler<ErrorInfo> AccessDenied;
		public void Login()
		{
			currentToken = new VKToken { user_id = TestUserId, access_token = "local-test-token", expires_in = 86400 };
			LoggedIn?.Invoke();
		}
		public void Logout() { currentToken = null; LoggedOut?.Invoke(); }
		public void Call(string request, Action<VkResponseRaw, object[]> callback, object[] args)
		{
			callback?.Invoke(Answer(request), args);
		}
		static VkResponseRaw Fail(string code, string msg) => new VkResponseRaw { text = "{\"error\":{\"error_code\":" + code + ",\"error_msg\":\"" + msg + "\"}}", ei = new Error { error_code = code, error_msg = msg } };
		VkResponseRaw Answer(string request)
		{
			if (!isUserLoggedIn) return Fail("5", "User authorization failed");
			var parts = request.Split(new[] { '?' }, 2);
			var query = parts.Length > 1 ? parts[1].Split('&').Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "") : new Dictionary<string, string>();
			switch (parts[0])
			{
				case "users.get":
					var ids = query.TryGetValue("user_ids", out var s) ? s.Split(',') : new[] { TestUserId };
					var known = friends.Prepend((id: TestUserId, first_name: "Tester", last_name: "Local", app_user: true)).Where(f => ids.Contains(f.id));
					return new VkResponseRaw { text = "{\"response\":[" + string.Join(",", known.Select(Person)) + "]}" };
				case "friends.getAppUsers": return new VkResponseRaw { text = "{\"response\":[" + string.Join(",", friends.Where(f => f.app_user).Select(f => f.id)) + "]}" };
				case "friends.get": case "apps.getFriendsList":
					// apps.getFriendsList lists by type: "invite" (the default) those who don't play, "request" those who do.
					var listed = friends.Where(f => parts[0] == "friends.get" || f.app_user == (query.GetValueOrDefault("type") == "request")).ToList();
					var page = listed.Skip(int.Parse(query.GetValueOrDefault("offset", "0"))).Take(int.Parse(query.GetValueOrDefault("count", "5000")));
					return new VkResponseRaw { text = "{\"response\":{\"count\":" + listed.Count + ",\"items\":[" + string.Join(",", page.Select(Person)) + "]}}" };
				case "groups.isMember": return new VkResponseRaw { text = "{\"response\":0}" };
				case "groups.join": case "apps.sendRequest": return new VkResponseRaw { text = "{\"response\":1}" };
				default: return Fail("3", "Unknown method passed");
			}
		}
	}
}
