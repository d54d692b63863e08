/*
 * Answers world-map questions from config plus saved state: which region and location, dungeon or
 * gate an id belongs to, what is unlocked, and how many stars are earned. AutoOpenSpots adds
 * missing auto-open regions, dungeons, treasure dungeons and gates to the G.self lists, then fills
 * dungeons_order, which RecommendDungeon depends on. GameCompletionInfo holds the star totals and
 * the entry rules. Those rules call back into WorldNavigator lookups such as
 * PreviousDungeonComplete and FindDungeon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	/// <summary>
	/// Result of GetInfo: the region plus at most one of location, dungeon or gate. The default
	/// value counts as empty.
	/// </summary>
	public struct WorldSpot
	{
		public WorldRegion region;
		public ProtoLocation location;
		public BaseDungeon dungeon;
		public RegionGate gate;

		public bool IsEmpty()
		{
			// A spot whose dungeon or gate lookup returned null is also empty, even though a
			// region was found.
			return region == null || (gate == null && location == null && dungeon == null);
		}
	}

	public struct GameCompletionInfo
	{
		public int stars_collected;
		public int stars_total;
		public int locations_unlocked;

		public bool CanEnter(ProtoDungeon pd)
		{
			return CanEnter(pd, stars_collected);
		}

		/// <summary>
		/// A Dungeon opens once any difficulty is done, or when both the star and previous-location
		/// rules pass; types other than Dungeon and TreasureSearchDungeon are always enterable.
		/// </summary>
		public bool CanEnter(BaseDungeon d)
		{
		    var td = d as TreasureSearchDungeon;
		    if (td != null)
		    {
		        // A treasure dungeon opens when it has no prerequisite (0), or when its
		        // prerequisite has at least one difficulty done. The prerequisite must exist in
		        // G.self.dungeons; a prerequisite missing from it counts as not done.
		        return td.proto.availible_after == 0 || (WorldNavigator.FindDungeon(td.proto.availible_after)?.GetDifficultiesDone() ?? 0u) != 0u;
            }

			var d2 = d as Dungeon;
			if (d2 != null)
				return d2.difficults_done > 0 || CanEnter(d2.proto, stars_collected);

			return true;
		}

		/// <summary>
		/// Both rules must hold. For example, 12 stars collected against stars_required 10 still
		/// fails if the previous location isn't complete.
		/// </summary>
		static bool CanEnter(ProtoDungeon pd, int stars_collected)
		{
			return stars_collected >= pd.stars_required && WorldNavigator.PreviousDungeonComplete(pd);
		}

		static bool CanEnter(Dungeon d, int stars_collected)
		{
			return d.difficults_done > 0 || CanEnter(d.proto, stars_collected);
		}

		/// <summary>
		/// Free opening needs enough stars and the gate's own IsAvailable check.
		/// </summary>
		public bool CanOpenForFree(RegionGate g)
		{
			return stars_collected >= g.proto.stars_required && g.IsAvailable();
		}
	}

	public static class WorldNavigator
	{
		static ConfWorld config;

        /// <summary>
        /// Added straight into stars_collected by CalculateCompletion, so a nonzero value unlocks
        /// content beyond the stars earned.
        /// </summary>
        public static int dbg_stars = 0;
		/// <summary>
		/// Looked up first by GetCurrentDungeon.
		/// </summary>
		public static uint last_dungeon = 0;

		/// <summary>
		/// ProtoDungeon ids in world-config region order, then location order within each region.
		/// </summary>
		static List<uint> dungeons_order = new List<uint>(64);

		public static ConfWorld GetConfig()
		{
			if (config == null)
				config = G.conf.Get<ConfWorld>("@config/world");
			return config;
		}

		public static WorldSpot GetInfo(Location curr_loc)
		{
			return GetInfo(curr_loc.proto.id);
		}

		public static WorldRegion FindRegion(uint id)
		{
			for (int i = 0; i < G.self.regions.Count; i++)
				if (G.self.regions[i].proto.id == id)
					return G.self.regions[i];
			return null;
		}

		public static RegionGate FindGate(uint id)
		{
			for (int i = 0; i < G.self.gates.Count; i++)
				if (G.self.gates[i].proto.id == id)
					return G.self.gates[i];
			return null;
		}

        /// <summary>
        /// Returns the first treasure dungeon listed in the region, or null if the region, such a
        /// location, or its G.self.dungeons entry is missing.
        /// </summary>
        public static TreasureSearchDungeon FindTreasureSearchDungeonForRegion(uint region_id)
        {
		    var region = FindRegion(region_id);
		    if (region == null) return null;

		    for (int i = 0; i < region.proto.locations.Count; i++)
		    {
		        var proto = G.conf.Get<ProtoBaseLocation>(region.proto.locations[i]);

                if (proto is ProtoTreasureSearchDungeon)
                {
                    return FindDungeon(proto.id) as TreasureSearchDungeon;
                }
            }

		    return null;
        }

		public static void AutoOpenSpots()
		{
            G.conf.Foreach(ConfigCb);

		    void ConfigCb(ConfEntry ce)
		    {
		        if (ce.class_type != typeof(ProtoWorldRegion))
		            return;

		        var proto = G.conf.Get<ProtoWorldRegion>(ce.id);

		        // Regions only need auto_open nonzero, dungeons and treasure dungeons need
		        // auto_open exactly 1, and gates are added whenever missing.
		        if (proto.auto_open != 0)
		        {
		            if (FindRegion(proto.id) == null)
		            {
		                var data = new DataRegion();
		                data.id = proto.id;
		                var wr = new WorldRegion();
		                wr.Load(data);
		                G.self.regions.Add(wr);
		            }

		            for (int i = 0; i < proto.locations.Count; i++)
		            {
		                var bp = proto.locations[i].AsConf<ConfBase>();

		                if (bp is ProtoDungeon pd && FindDungeon(pd.id) == null && pd.auto_open == 1)
		                {
		                    var dd = new DataDungeon();
		                    dd.id = pd.id;
		                    var d = new Dungeon();
		                    d.Load(dd);
		                    G.self.dungeons.Add(d);
                        }
                        else if (bp is ProtoGate pg && FindGate(pg.id) == null)
		                {
		                    var dg = new DataGate();
		                    dg.id = pg.id;
		                    var g = new RegionGate();
		                    g.Load(dg);
		                    G.self.gates.Add(g);
		                }
		                else if (bp is ProtoTreasureSearchDungeon ptsd && FindDungeon(ptsd.id) == null && ptsd.auto_open == 1)
		                {
		                    var dd = new DataTreasureSearchDungeon();
		                    // The new treasure data is reset before its id is set, so the reset
		                    // cannot overwrite the id.
		                    dd.reset();
		                    dd.id = ptsd.id;
		                    var d = new TreasureSearchDungeon();
		                    d.Load(dd);
		                    G.self.dungeons.Add(d);
		                }
		            }
		        }
		    }

            BuildDungeonsOrder();
        }

		/// <summary>
		/// Find returns null for non-dungeon entries, so gates and plain locations are left out of
		/// the order.
		/// </summary>
		static void BuildDungeonsOrder()
		{
			ConfWorld cw = GetConfig();
			for (int i = 0; i < cw.regions.Count; i++)
			{
				ProtoWorldRegion proto_region = G.conf.Get<ProtoWorldRegion>(cw.regions[i]);
				for (int j = 0; j < proto_region.locations.Count; j++)
				{
				    var proto = G.conf.Find<ProtoDungeon>(proto_region.locations[j]);
				    if (proto != null)
				    {
						dungeons_order.Add(proto.id);
					}
				}
			}
		}

		// Location id *CAN BE* located inside dungeon region, but is not dungeon suitable.
		// Example is arena locations of S&D.
		public static WorldSpot GetInfo(uint loc_id)
		{
			// Scans regions and their locations in order and returns the first match. A dungeon
			// also matches when loc_id is one of its levels, which is how arena locations inside a
			// dungeon map to it.
			for (int i = 0; i < G.self.regions.Count; i++)
			{
				WorldRegion reg = G.self.regions[i];
				for (int j = 0; j < reg.proto.locations.Count; j++)
				{
					var bpr = G.conf.Get<ProtoBaseLocation>(reg.proto.locations[j]);
					if (bpr is ProtoLocation)
					{
						ProtoLocation pl = bpr as ProtoLocation;

						if (loc_id == pl.id)
							return new WorldSpot { region = reg, location = pl };
					}
					else if (bpr is ProtoDungeon || bpr is ProtoTreasureSearchDungeon)
					{
						if (bpr.id == loc_id)
						{
							// dungeon is null when the matching dungeon is not in G.self.dungeons,
							// which makes the spot empty.
							return new WorldSpot { region = reg, dungeon = FindDungeon(loc_id) };
						}
						else
						{// check for locations which require dungeons
						    var bd = FindDungeon(bpr.id);
						    if (bd != null && bd.GetLevels().IndexOf(loc_id) != -1)
							{
								return new WorldSpot { region = reg, dungeon = bd };
							}
						}
					}
					else if (bpr is ProtoGate && loc_id == bpr.id)
					{
						return new WorldSpot { region = reg, gate = FindGate(loc_id) };
					}
				}
			}
			return default(WorldSpot);
		}

		public static BaseDungeon FindDungeon(uint id)
		{
			for (int i = 0; i < G.self.dungeons.Count; i++)
			{
				BaseDungeon d = G.self.dungeons[i];
				if (d.GetProtoId() == id)
					return d;
			}
			return null;
		}

		public static BaseDungeon FindDungeonForLocation(uint loc_id)
		{
			for (int i = 0; i < G.self.dungeons.Count; i++)
			{
				BaseDungeon d = G.self.dungeons[i];
				if (d.IsContainsLocation (loc_id))
					return d;
			}
			return null;
		}

		/// <summary>
		/// Outside a Dungeon or TreasureSearchDungeon this returns 0. Each CurrentDungeon call
		/// rescans all regions.
		/// </summary>
		public static uint GetCurrentLocationLevel()
		{
		    if (CurrentDungeon() is Dungeon di)
		    {
		        return di.GetDifficultyConf().level;
		    }

		    if (CurrentDungeon() is TreasureSearchDungeon td)
		    {
		        return td.GetDifficultyConf().level;
		    }

		    return 0;
		}

		// training level not inside dungeon, so use CurrentDungeon if u need current dungeon in more general case
		public static BaseDungeon CurrentDungeon()
		{
			if (G.self.curr_loc == null)
				return null;
			WorldSpot info = GetInfo(G.self.curr_loc);
			return info.dungeon;
		}

		/// <summary>
		/// After counting stars, every gate rechecks its availability.
		/// </summary>
		public static GameCompletionInfo CalculateCompletion()
		{
			GameCompletionInfo info = CalculateCompletion(G.self.dungeons);
			for (int i = 0; i < G.self.gates.Count; i++)
				G.self.gates[i].CheckAvailability();
			return info;
		}

		public static GameCompletionInfo CalculateCompletion(IList<BaseDungeon> dungeons)
		{
			GameCompletionInfo info;
			info = new GameCompletionInfo();
			// calc stars
			for (int i = 0; i < dungeons.Count; i++)
			{
			    var d = dungeons[i] as Dungeon;
                if (d == null)
                {
                    continue;
                }

			    // Hidden, never-shown and map-less dungeons count as k = 0 in both totals. For
			    // example, with MAX_STARS 3, five difficulties and four done give a total of 3 and
			    // 3 collected.
			    var k = d.proto.hidden > 0 || d.proto.never_show > 0 || d.proto.map_id.Length == 0 ? 0 : 1;

                var dungeonTotalStars = k * Math.Min (d.proto.difficulty.Count, Dungeon.MAX_STARS);
                info.stars_total += dungeonTotalStars;
                
                var dungeonTotalStarsCollected = k * Math.Min (dungeonTotalStars, d.difficults_done);
                info.stars_collected += dungeonTotalStarsCollected;
			}

			//dbg
			info.stars_collected += dbg_stars;

			// This second pass needs the finished stars_collected, because CanEnter reads it.
			// never_show dungeons still count as unlocked here.
			for (int i = 0; i < dungeons.Count; i++)
			{
				Dungeon d = dungeons[i] as Dungeon;
				if (d != null && d.proto.hidden == 0 && info.CanEnter(d))
					info.locations_unlocked++;
			}
			return info;
		}

		// location difficulty relative :)
		private static float GetRelDifficulty(Dungeon d)
		{
			// Returns the absolute difficulty of the dungeon's current difficulty index; it is
			// used only to compare dungeons.
			float max_ld = d.proto.difficulty[d.difficulty].difficulty;
			return max_ld;
		}

		// which location user enters
		public static BaseDungeon GetCurrentDungeon()
		{
			// Falls back to the first dungeon whose current level index is past 0.
			BaseDungeon d = FindDungeon(last_dungeon);
			if (d != null)
				return d;
			// old check, prev versions
			for (int i = 0; i < G.self.dungeons.Count; i++)
			{
				d = G.self.dungeons[i];
				if (d.GetCurrentLevelIndex() > 0)
					return d;
			}
			return null;
		}

		/// <summary>
		/// An in-progress Dungeon wins unless ignore_current is set; treasure dungeons are never
		/// returned by that step. Otherwise the last enterable visible dungeon in order is chosen.
		/// With find_easiest, fully starred ones are skipped and the lowest difficulty wins, with
		/// the earliest kept on ties.
		/// </summary>
		public static BaseDungeon RecommendDungeon(bool ignore_current = false, bool find_easiest = false)
		{			
			GameCompletionInfo gci = CalculateCompletion();
			if (!ignore_current)
			{// check current
				BaseDungeon current = GetCurrentDungeon();
				if (current != null && current is Dungeon)
					return current;
			}
			Dungeon recommended = null;
			for (int i = 0; i < dungeons_order.Count; i++)
			{// find next unlocked
				Dungeon d = FindDungeon(dungeons_order[i]) as Dungeon;
				if (d==null || d.IsHidden() || !gci.CanEnter(d))
					continue;
				if (find_easiest)
				{
					if (d.difficults_done >= Dungeon.MAX_STARS)
						continue;
					if (recommended == null || GetRelDifficulty(d) < GetRelDifficulty(recommended))
						recommended = d;
				}
				else
				{
					recommended = d;
				}
			}

			if (recommended == null)
				return FindDungeon(dungeons_order[0]);
			return recommended;
		}

		public static RegionGate RecommendGate()
		{
			// Returns the first gate, in list order, that is still closed but available.
			for (int i = 0; i < G.self.gates.Count; i++)
			{
				RegionGate g = G.self.gates[i];
				if (!g.opened && g.IsAvailable())
					return g;
			}

			return null;
		}
		
		/// <summary>
		/// The first location of a region depends on the region's locked_by_gate, where 0 means no
		/// gate. Any later location needs the one before it to be a dungeon with a difficulty done
		/// or an opened gate. For example, with [gate 5, dungeon 7], dungeon 7 needs gate 5 opened.
		/// A plain location before it gives false.
		/// </summary>
		public static bool PreviousDungeonComplete(ProtoBaseLocation proto)
		{
			WorldSpot spot = GetInfo(proto.id);
			if (spot.IsEmpty() || spot.region == null)
				return false;
			int i = spot.region.proto.locations.IndexOf(proto.id);
			if (i < 0)
				return false;
			if (i == 0)
			{
				uint gid = spot.region.proto.locked_by_gate;
				return gid == 0 || FindGate(gid).opened;
			}
			uint pid = spot.region.proto.locations[i - 1];
			Dungeon pd = FindDungeon(pid) as Dungeon;
			if (pd != null)
				return pd.GetDifficultiesDone() != 0;
			RegionGate pg = FindGate(pid);		
			return pg != null && pg.opened;
		}
	}
}
