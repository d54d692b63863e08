// Stand-in for the Facebook Unity SDK (FB, FBResult): no outside call; sign-in answers with a local test user, whose friends a test or the host may list in FB.friends.
using System.Collections.Generic;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public enum HttpMethod { GET, POST, DELETE }
}

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text, string error = null) { Text = text; Error = error; }
	public string Text { get; }
	public string Error { get; }
}

public static class FB
{
	public const string TestUserId = "100000000000001";
	static int s_requests;
	// The test user's friends ({id, first_name}), empty unless a test fills it.
	public static List<string[]> friends = new List<string[]>();
	static string Person(string id, string name) => "{\"id\":\"" + id + "\",\"first_name\":\"" + name + "\",\"picture\":{\"data\":{\"url\":\"http://127.0.0.1/avatar/" + id + ".png\"}}}";
	internal static void Reset() { IsInitialized = IsLoggedIn = false; friends = new List<string[]>(); }
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string AppId => "0";
	public static string UserId => IsLoggedIn ? TestUserId : "";
	public static string AccessToken => IsLoggedIn ? "local-test-token" : "";
	/// <summary>
	/// The init callback runs inside this call and onHideUnity is ignored, while the real SDK
	/// finishes later.
	/// </summary>
	public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null, string authResponse = null) { IsInitialized = true; onInitComplete?.Invoke(); }
	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		// Sign-in always succeeds without a dialog and ignores the scope, unlike the real SDK.
		IsLoggedIn = true;
		callback?.Invoke(new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + TestUserId + "\",\"access_token\":\"local-test-token\"}"));
	}
	public static void Logout() { IsLoggedIn = false; }
	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		if (callback == null) return;
		if (!IsLoggedIn) { callback(new FBResult("{\"error\":{\"code\":102,\"message\":\"not logged in\"}}", "not logged in")); return; }
		// Only me and me/friends are answered, ignoring method and form data; the real SDK sends
		// any Graph API request.
		var path = query.Split('?')[0].Trim('/');
		if (path == "me") callback(new FBResult(Person(TestUserId, "Tester")));
		else if (path == "me/friends") callback(new FBResult("{\"data\":[" + string.Join(",", friends.ConvertAll(f => Person(f[0], f[1]))) + "]}"));
		else callback(new FBResult("{\"error\":{\"code\":100,\"message\":\"unsupported request\"}}", "unsupported request"));
	}
	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
	{
		callback?.Invoke(IsLoggedIn ? new FBResult("{\"id\":\"" + TestUserId + "_" + ++s_requests + "\"}") : new FBResult("{\"cancelled\":true}"));
	}
	public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		callback?.Invoke(IsLoggedIn ? new FBResult("{\"request\":\"" + ++s_requests + "\",\"to\":[]}") : new FBResult("{\"cancelled\":true}"));
	}
}
