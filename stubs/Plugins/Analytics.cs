// Stand-in for the Amplitude, Adjust and Tapjoy analytics SDKs: events are kept in memory and printed; nothing is sent.
using System.Collections.Generic;

public class Amplitude
{
	static Amplitude s_instance;
	public static Amplitude Instance => s_instance ??= new Amplitude();
	internal static void Reset() { s_instance = null; Adjust.tracked.Clear(); TapjoyUnity.Tapjoy.tracked.Clear(); }
	public bool logging;
	public string apiKey, userId;
	public bool inSession;
	public readonly List<KeyValuePair<string, IDictionary<string, object>>> events = new List<KeyValuePair<string, IDictionary<string, object>>>();
	public IDictionary<string, object> userProperties = new Dictionary<string, object>();
	public double revenue;
	public void init(string apiKey) { this.apiKey = apiKey; }
	public void startSession() { inSession = true; }
	public void endSession() { inSession = false; }
	public void setUserId(string id) { userId = id; }
	public void setUserProperties(IDictionary<string, object> properties) { foreach (var kv in properties) userProperties[kv.Key] = kv.Value; }
	public void logEvent(string name) => logEvent(name, null);
	public void logEvent(string name, IDictionary<string, object> properties)
	{
		events.Add(new KeyValuePair<string, IDictionary<string, object>>(name, properties));
		if (logging) UnityEngine.Debug.Log("[amplitude] " + name);
	}
	public void logRevenue(double amount) { revenue += amount; }
}

public static class AdjustEvent { public const string TUTORIAL_COMPLETE = "tutorial_complete"; }
public static class Adjust
{
	public static readonly List<string> tracked = new List<string>();
	/// <summary>
	/// Only the token is kept; the parameters are dropped, unlike the real SDK.
	/// </summary>
	public static void trackEvent(string eventToken, Dictionary<string, string> parameters = null) => tracked.Add(eventToken);
}

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static readonly List<string> tracked = new List<string>();
		/// <summary>
		/// Each overload keeps only the name, prefixed by any category; values and parameters are
		/// dropped, unlike the real SDK.
		/// </summary>
		public static void TrackEvent(string name, long value) => tracked.Add(name);
		public static void TrackEvent(string category, string name, long value) => tracked.Add(category + "/" + name);
		public static void TrackEvent(string category, string name, string parameter1, string parameter2, string value1Name, long value1, string value2Name, long value2, string value3Name, long value3) => tracked.Add(category + "/" + name);
	}
}
