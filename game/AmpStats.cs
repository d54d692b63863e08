/*
 * Forwards analytics to the Amplitude SDK singleton. Init configures and initializes it,
 * StartSession and EndSession bracket a session, and Event logs a named event with optional
 * arguments and revenue. Before each event, UpdatePlayerInfo sets the user id from NStats and
 * sends the properties registered in StatsPlayerProperty.
 */
using System;

using UnityEngine;

namespace game
{
	public static class AmpStats
	{
		private static readonly bool DEBUG;

		static AmpStats() {
		}
		
		public static void Init() {
			Amplitude amp = Amplitude.Instance;
			amp.logging = DEBUG;
			//API keys redefined in separate file - Settings.cs
			amp.init(Settings.AMPLITUDE_API_KEY);
		}
		
		private static void Msg(string msg) {
		}
		
		public static void StartSession() {
			Msg ("Amplitude Start session");			
			Amplitude.Instance.startSession();
		}
		
		public static void EndSession() {
			Msg ("Amplitude End session");			
			Amplitude.Instance.endSession();
		}
		
		public static void UpdatePlayerInfo() {
			var properties = StatsPlayerProperty.GetAll();
			if (properties == null) { return; }
			Amplitude amp = Amplitude.Instance;
			amp.setUserId (NStats.GetPlayerId ());
			StatArgs args = new StatArgs();
			for(int i = 0; i < properties.Count; i++) {
				string name = properties[i].name;
				System.Object value = properties[i].getter();
				args[name] = value;
				Msg (string.Format("Property '{0}': {1}", name, value));
			}
			amp.setUserProperties (args);
		}
		
		public static void Event(string name, StatArgs args = null, float revenue = 0f) {
			// Properties are refreshed on every event, so each event is attributed to the current
			// user id and current property values.
			UpdatePlayerInfo ();
			Amplitude amp = Amplitude.Instance;
			if (args == null) {
				amp.logEvent(name);
			} else {
				amp.logEvent(name,args);
			}
			// Revenue is logged only when positive; zero or negative revenue sends just the event.
			if (revenue > 0f) {
				amp.logRevenue ((double)revenue);
			}
		}
	}
}
