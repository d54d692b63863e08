using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// The upgrade levels of an item: the weapon, armour or gem level table; other items have one.
	/// </summary>
	public static class ProtoItemExtensions
	{
		static ConfItemLevel GetLevel(ProtoItem p, int level)
		{
			if (level < 0)
				return null;
			var w = p as ProtoWeapon;
			if (w != null && w.levels != null)
				return level < w.levels.Count ? w.levels[level] : null;
			var a = p as ProtoArmor;
			if (a != null)
				return level < a.levels.Count ? a.levels[level] : null;
			var g = p as ProtoGem;
			if (g != null && g.levels != null)
				return level < g.levels.Count ? g.levels[level] : null;
			return null;
		}

		public static int GetLevelsCount(this ProtoItem p)
		{
			int n = 0;
			var w = p as ProtoWeapon;
			var a = p as ProtoArmor;
			var g = p as ProtoGem;
			if (w != null && w.levels != null)
				n = w.levels.Count;
			else if (a != null)
				n = a.levels.Count;
			else if (g != null && g.levels != null)
				n = g.levels.Count;
			return n > 1 ? n : 1;
		}

		// the level's own icon, else the item's
		public static ConfAtlasItem GetLevelIcon(this ProtoItem p, int level)
		{
			ConfItemLevel l = GetLevel(p, level);
			if (l != null && l.icon != null && l.icon.sprite.Length > 0)
				return l.icon;
			return p.icon;
		}
	}
}
