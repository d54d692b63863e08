using System;
using System.Collections.Generic;
using UnityEngine;

namespace game {
	/// <summary>
	/// Helpers on the game's data: config ids, time stamps, unit flags, ranges, item lists, limits.
	/// Time stamps are seconds since TIME_ZERO (1970-01-01 UTC).
	/// </summary>
	public static class GameExtensions {
		public static readonly DateTime TIME_ZERO = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		// Config ids.
		public static T AsConf<T>(this uint id) where T : ConfBase {
			return G.conf.Get<T>(id);
		}

		public static T FindConf<T>(this uint id) where T : ConfBase {
			return G.conf.Find<T>(id);
		}

		public static ProtoStock AsConf(this EnumStock stock) {
			return G.conf.Get<ProtoStock>((uint)stock);
		}

		public static LimitId AsId(this EnumLimit limit, uint arg) {
			return LimitId.Make((uint)limit, arg);
		}

		public static LimitId AsId(this uint arg, EnumLimit limit) {
			return LimitId.Make((uint)limit, arg);
		}

		public static bool isOK(MetaIoError err) {
			return err == MetaIoError.SUCCESS;
		}

		/// <summary>
		/// The prefabs a resource needs: those of the first library naming it, else the default
		/// library's, each an index into the pool of prefab names.
		/// </summary>
		public static void GetPrefabs(ConfAssets conf, uint res_id, ref List<string> prefabs) {
			ConfAssetLib lib = conf.by_default;
			for (int i = 0; i < conf.by_resource.Count; ++i) {
				if (conf.by_resource[i].resource.Contains(res_id)) {
					lib = conf.by_resource[i];
					break;
				}
			}
			for (int i = 0; i < lib.indices.Count; ++i)
				prefabs.Add(conf.pool[(int)lib.indices[i]]);
		}

		// Time stamps.
		/// <summary>
		/// A stamp as local time.
		/// </summary>
		public static DateTime ToDate(this double stamp) {
			return TIME_ZERO.AddSeconds(stamp).ToLocalTime();
		}

		public static DateTime ToDate(this uint stamp) {
			return ToDate((double)stamp);
		}

		public static DateTime ToDateTime(this uint stamp) {
			return ToDate((double)stamp);
		}

		/// <summary>
		/// A stamp that holds a local clock reading (not UTC) as that local time.
		/// </summary>
		public static DateTime LocalOffsetToDate(this uint stamp) {
			return DateTime.SpecifyKind(TIME_ZERO.AddSeconds(stamp), DateTimeKind.Local);
		}

		public static double ToStamp(this DateTime date) {
			return Math.Floor((date.ToUniversalTime() - TIME_ZERO).TotalSeconds);
		}

		// Unit flags: -1 unset, 0 off, above 0 on.
		public static bool Yes(this int flag) {
			return flag > 0;
		}

		public static bool No(this int flag) {
			return flag == 0;
		}

		public static int Int(this int flag) {
			return flag > 0 ? 1 : 0;
		}

		// Ranges.
		public static float Center(this ConfRange r) {
			return (r.min + r.max) * 0.5f;
		}

		public static float Random(this ConfRange r) {
			return UnityEngine.Random.Range(r.min, r.max);
		}

		public static ConfRange Multiply(this ConfRange r, float k) {
			r.min *= k;
			r.max *= k;
			return r;
		}

		public static ConfRange Add(this ConfRange r, ConfRange other) {
			r.min += other.min;
			r.max += other.max;
			return r;
		}

		public static ConfRange Add(this ConfRange r, float v) {
			r.min += v;
			r.max += v;
			return r;
		}

		/// <summary>
		/// True with the given chance, 0 to 1.
		/// </summary>
		public static bool RollRandom(this float chance) {
			return UnityEngine.Random.value < chance;
		}

		public static bool IsEmpty(this ConfVarName var) {
			return var == null || (var.n == 0 && string.IsNullOrEmpty(var.s));
		}

		public static Vector4 ToVector4(this ConfVec3 v) {
			return new Vector4(v.x, v.y, v.z, 0);
		}

		public static int ToBit(this EnumNavTag tag) {
			return 1 << (int)tag;
		}

		public static string Fmt(this string format, params object[] args) {
			return string.Format(format, args);
		}

		public static ConfReward DeepClone(this ConfReward reward) {
			var clone = new ConfReward();
			clone.copyFrom(reward);
			return clone;
		}

		// Item lists (DataItem.list).
		public static bool IsInEquipment(this uint list) {
			return list == (uint)Equipment.LIST;
		}

		public static bool IsInAbilities(this uint list) {
			switch ((EnumItemList)list) {
			case EnumItemList.CHARACHTER_ABILITIES:
			case EnumItemList.CHARACHTER_ABILITIES_RANGED:
			case EnumItemList.CHARACHTER_ABILITIES_MAGIC:
			case EnumItemList.UNIT_MELEE_ABILITIES:
			case EnumItemList.UNIT_RANGED_ABILITIES:
			case EnumItemList.UNIT_MAGIC_ABILITIES:
			case EnumItemList.ability_melee:
			case EnumItemList.ability_archer:
			case EnumItemList.ability:
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shows or hides the object's renderers, leaving it active.
		/// </summary>
		public static void SetVisible(GameObject go, bool visible) {
			Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
			for (int i = 0; i < renderers.Length; ++i)
				renderers[i].enabled = visible;
		}

		public static string GetSocId(this DataPlayer p) {
			if (!string.IsNullOrEmpty(p.fb_id))
				return p.fb_id;
			if (!string.IsNullOrEmpty(p.vk_id))
				return p.vk_id;
			return string.Empty;
		}

		/// <summary>
		/// How much more a pack gives than its base: 1 plus the profit share.
		/// </summary>
		public static float GetMultiplier(this ConfBillingItem item) {
			return 1f + item.profit_percent / 100f;
		}

		public static float Megabytes(this uint bytes) {
			return bytes / (1024f * 1024f);
		}

		public static uint GetTotalSize(this List<ConfDlcItem> dlcs) {
			uint total = 0;
			for (int i = 0; i < dlcs.Count; ++i)
				total += dlcs[i].size;
			return total;
		}
	}
}
