namespace game
{
	/// <summary>
	/// A modifier as the item window shows it: its name and signed value, chances and percents
	/// as percent.
	/// </summary>
	public static class ConfModifierExtensions
	{
		public static string GetDescription(this ConfModifier m)
		{
			string name = m.type.ToString();
			bool percent = name.Contains("percent") || name.Contains("chance") || name.Contains("TWEAK") || m.type == EnumModifier.damage_absorb;
			string text = L.T(name.Replace('_', ' '));
			if (percent)
				return string.Format("{0} {1:+0;-0}%", text, m.value * 100f);
			return string.Format("{0} {1:+0;-0}", text, m.value);
		}
	}
}
