/*
 * Static, lazily created registry of named getter delegates; AmpStats reads their values at event
 * time when it sends user properties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game {
	class StatsPlayerProperty {
		private static List<StatsPlayerProperty> properties;

		public StatsPlayerProperty(string name, PlayerInfoProvider getter) {
			this.name = name;
			this.getter = getter;
		}

		public string name { get; private set; }
		public PlayerInfoProvider getter { get; private set; }

		/// <summary>
		/// Names are not checked for duplicates; a name added twice gives two entries, and the
		/// later one's value wins in AmpStats' arguments.
		/// </summary>
		public static void Add(string name, PlayerInfoProvider getter) {
			if (properties == null) {
				properties = new List<StatsPlayerProperty>();
			}
			properties.Add(new StatsPlayerProperty(name, getter));
		}

		public static List<StatsPlayerProperty> GetAll() {
			if (properties == null) {
				properties = new List<StatsPlayerProperty>();
			}
			return properties;
		}
		public delegate System.Object PlayerInfoProvider();
	}
}
