namespace game
{
	/// <summary>
	/// One gem or affix socket of an item: what sits in it, at which level, and the affix value.
	/// </summary>
	public struct ItemSocket
	{
		public uint proto_id;
		public int level;
		public float value;

		public ItemSocket(uint proto_id_, uint level_, float value_ = 0f)
		{
			proto_id = proto_id_;
			level = (int)level_;
			value = value_;
		}

		public ProtoAffix affix
		{
			get { return proto_id == 0 ? null : G.conf.Find<ProtoAffix>(proto_id); }
		}

		public ProtoGem gem
		{
			get { return proto_id == 0 ? null : G.conf.Find<ProtoGem>(proto_id); }
		}

		/// <summary>
		/// The affix as a modifier, its value scaled from the socket's level to for_level; an empty
		/// socket gives an UNDEFINED modifier.
		/// </summary>
		public ConfModifier AsModifierOf(ProtoItem proto, int for_level)
		{
			var mod = new ConfModifier();
			mod.type = EnumModifier.UNDEFINED;
			ProtoAffix a = affix;
			if (a == null || proto == null)
				return mod;
			mod.type = a.modifier;
			mod.value = AffixValueCalculator.TweakAffixValueForLevel(value, a, proto, level, for_level);
			return mod;
		}

		public bool IsEqual(ItemSocket other)
		{
			return proto_id == other.proto_id && level == other.level && value == other.value;
		}
	}
}
