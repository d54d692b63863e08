/*
 * Defines ConfPromoEvent, which holds an int tag, and four subclasses that add a region and a
 * ConfModifier, or a ConfReward list plus a region and flag byte, a limit enum or an activity
 * mask. Each subclass's writeFields calls the base writeFields first, so the tag is written inline
 * at the front of the subclass's array, then writes its own fields. readFields follows the
 * identical order after reset. Every class relists IMetaStruct and hides the base members with
 * new, so interface calls reach the most derived implementation, while calls through a
 * ConfPromoEvent reference run only the tag logic.
 */
using System.Collections.Generic;

namespace game
{
// =============  ConfPromoEvent  =============
public class ConfPromoEvent : IMetaStruct
{
	/// <summary>
	/// The tag is written as a signed 32-bit value and sits first in every subclass's array.
	/// </summary>
	public int	tag;

	public ConfPromoEvent() {}

	/// <summary>
	/// CLASS_ID returns this same value; each subclass hides both with its own pair, which must
	/// also match.
	/// </summary>
	public static readonly uint	STATIC_CLASS_ID = 233233139U;

	public uint CLASS_ID() { return 233233139U; }
	public string CLASS_NAME() { return "ConfPromoEvent"; }

	public void	reset() {
		this.tag = 0;
	}

	public MetaIoError	write(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		res = writer.BeginArray(getFieldsCount());
		if (res != MetaIoError.SUCCESS) return res;

		res = writeFields(writer);
		if (res != MetaIoError.SUCCESS) return res;

		return writer.EndArray();
	}  //	public MetaIoError	write(IDataWriter writer)

	public MetaIoError	writeFields(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		if ((res = writer.WriteI32(tag)) != MetaIoError.SUCCESS) return res;
		return res;
	}  //	public MetaIoError	writeFields(IDataWriter writer)

	public MetaIoError	read(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;

		res = reader.BeginArray();
		if (res != MetaIoError.SUCCESS) return res;

		res = readFields(reader);
		if (res != MetaIoError.SUCCESS) return res;

		res = reader.EndArray();
		if (res != MetaIoError.SUCCESS) return res;

		return res;
	}  //	public MetaIoError	read(IDataReader reader)

	public MetaIoError	readFields(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;
		// When a subclass calls base.readFields, this reset is the ConfPromoEvent one and clears
		// only tag. The subclass has already reset its own fields before that call.
		reset();

		MetaIoError e_fld_tag = reader.ReadI32(ref tag);
		res = e_fld_tag;
		if (e_fld_tag != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfPromoEvent.tag', " + res);
			return res;
		}


		return res;
	}  //	public MetaIoError	readFields(IDataReader reader)

	/// <summary>
	/// One entry, the tag; each subclass count is this one plus its own fields.
	/// </summary>
	public int getFieldsCount() { return 1; }

	/// <summary>
	/// Copies only tag. Subclasses call this through base.copyFrom before copying their own fields.
	/// </summary>
	public void copyFrom(ConfPromoEvent other) {
		this.reset();
				tag = other.tag;
	}
}  // public class ConfPromoEvent : IMetaStruct


// =============  ConfPromoRegionModifier  =============
public class ConfPromoRegionModifier : ConfPromoEvent, IMetaStruct
{
	public uint	region;
	/// <summary>
	/// The modifier is serialised as its own nested array through its write and read, unlike the
	/// tag, which sits inline.
	/// </summary>
	public ConfModifier	modifier = new ConfModifier();

	public new static readonly uint	STATIC_CLASS_ID = 73763712U;

	new public uint CLASS_ID() { return 73763712U; }
	new public string CLASS_NAME() { return "ConfPromoRegionModifier"; }

	new public void	reset() {
		base.reset();
		this.region = 0U;
		// A new ConfModifier is created on every reset instead of reusing the old one, so an
		// outside reference to the previous modifier is not altered. The following reset call then
		// sets the new instance's defaults.
		this.modifier = new ConfModifier();
		modifier.reset();
	}

	/// <summary>
	/// This array frames the whole record; the tag goes inside it through writeFields rather than
	/// in a separate array.
	/// </summary>
	new public MetaIoError	write(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		res = writer.BeginArray(getFieldsCount());
		if (res != MetaIoError.SUCCESS) return res;

		res = writeFields(writer);
		if (res != MetaIoError.SUCCESS) return res;

		return writer.EndArray();
	}  //	public MetaIoError	write(IDataWriter writer)

	new public MetaIoError	writeFields(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		if ((res = base.writeFields(writer)) != MetaIoError.SUCCESS) return res;
		if ((res = writer.WriteU32(region)) != MetaIoError.SUCCESS) return res;
		if ((res = modifier.write(writer)) != MetaIoError.SUCCESS) return res;
		return res;
	}  //	public MetaIoError	writeFields(IDataWriter writer)

	new public MetaIoError	read(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;

		res = reader.BeginArray();
		if (res != MetaIoError.SUCCESS) return res;

		res = readFields(reader);
		if (res != MetaIoError.SUCCESS) return res;

		res = reader.EndArray();
		if (res != MetaIoError.SUCCESS) return res;

		return res;
	}  //	public MetaIoError	read(IDataReader reader)

	new public MetaIoError	readFields(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;
		// This reset installs a fresh modifier, so the modifier.read below fills a new instance.
		reset();

		// base.readFields consumes the tag. A failure there is returned without a log line from
		// this class.
		MetaIoError e_fld_base = base.readFields(reader);
		res = e_fld_base;
		if (e_fld_base != MetaIoError.SUCCESS) return res;

		MetaIoError e_fld_region = reader.ReadU32(ref region);
		res = e_fld_region;
		if (e_fld_region != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfPromoRegionModifier.region', " + res);
			return res;
		}

		MetaIoError e_fld_modifier = modifier.read(reader);
		res = e_fld_modifier;
		if (e_fld_modifier != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfPromoRegionModifier.modifier', " + res);
			return res;
		}


		return res;
	}  //	public MetaIoError	readFields(IDataReader reader)

	/// <summary>
	/// Three entries: tag, region and modifier, where the modifier counts as one because it is a
	/// nested array.
	/// </summary>
	new public int getFieldsCount() { return 3; }

	/// <summary>
	/// reset installs a fresh modifier, which copyFrom then fills from other.modifier, so the two
	/// objects never share a modifier instance.
	/// </summary>
	public void copyFrom(ConfPromoRegionModifier other) {
		this.reset();
		base.copyFrom(other);
				region = other.region;
		this.modifier.copyFrom(other.modifier);
	}
}  // public class ConfPromoRegionModifier : ConfPromoEvent


// =============  ConfPromoChestReward  =============
public class ConfPromoChestReward : ConfPromoEvent, IMetaStruct
{
	/// <summary>
	/// On the wire the order is tag, reward array, region, then for_friend_chest, and readFields
	/// must keep that order.
	/// </summary>
	public List<ConfReward>	reward = new List<ConfReward>();
	public uint	region;
	public byte	for_friend_chest;

	public new static readonly uint	STATIC_CLASS_ID = 22731439U;

	new public uint CLASS_ID() { return 22731439U; }
	new public string CLASS_NAME() { return "ConfPromoChestReward"; }

	new public void	reset() {
		base.reset();
		// A null list is recreated before clearing, so readFields can read its Capacity.
		if (this.reward == null) this.reward = new List<ConfReward>();
		this.reward.Clear();
		this.region = 0U;
		this.for_friend_chest = 0;
	}

	new public MetaIoError	write(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		res = writer.BeginArray(getFieldsCount());
		if (res != MetaIoError.SUCCESS) return res;

		res = writeFields(writer);
		if (res != MetaIoError.SUCCESS) return res;

		return writer.EndArray();
	}  //	public MetaIoError	write(IDataWriter writer)

	new public MetaIoError	writeFields(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		if ((res = base.writeFields(writer)) != MetaIoError.SUCCESS) return res;
		// A null reward list is written as an empty array, so the reader still finds a header.
		if ((res = writer.BeginArray(this.reward != null ? this.reward.Count : 0)) != MetaIoError.SUCCESS) return res;
		for (int i = 0; this.reward != null && i < this.reward.Count; ++i) {
			if ((res = reward[i].write(writer)) != MetaIoError.SUCCESS) return res;
		}
		if ((res = writer.EndArray()) != MetaIoError.SUCCESS) return res;

		if ((res = writer.WriteU32(region)) != MetaIoError.SUCCESS) return res;
		// for_friend_chest is written with WriteU8 and read with ReadU8, so its whole byte range
		// from 0 to 255 survives a round trip.
		if ((res = writer.WriteU8(for_friend_chest)) != MetaIoError.SUCCESS) return res;
		return res;
	}  //	public MetaIoError	writeFields(IDataWriter writer)

	new public MetaIoError	read(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;

		res = reader.BeginArray();
		if (res != MetaIoError.SUCCESS) return res;

		res = readFields(reader);
		if (res != MetaIoError.SUCCESS) return res;

		res = reader.EndArray();
		if (res != MetaIoError.SUCCESS) return res;

		return res;
	}  //	public MetaIoError	read(IDataReader reader)

	new public MetaIoError	readFields(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;
		reset();

		MetaIoError e_fld_base = base.readFields(reader);
		res = e_fld_base;
		if (e_fld_base != MetaIoError.SUCCESS) return res;

		// read 'reward' as array
		MetaIoError e_fld_reward_BeginArray = reader.BeginArray();
		res = e_fld_reward_BeginArray;
		if (e_fld_reward_BeginArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfPromoChestReward.reward.BeginArray', " + res);
			return res;
		}

		int arr_cnt_reward = 0;
		res = reader.GetArraySize(ref arr_cnt_reward);
		if (res != MetaIoError.SUCCESS) return res;
		// Grows Capacity once to the announced count. A zero or negative count skips this and the
		// loop, leaving reward empty.
		if (arr_cnt_reward > this.reward.Capacity)
		{
			this.reward.Capacity = arr_cnt_reward;
		}

		while(arr_cnt_reward > 0)
		{
			arr_cnt_reward--;
			// Each element is read into a fresh ConfReward. On failure, reward keeps the elements
			// added so far.
			game.ConfReward item_reward = new game.ConfReward();
			MetaIoError e_arr_reward = item_reward.read(reader);
			res = e_arr_reward;
			if (e_arr_reward != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'ConfPromoChestReward.reward.[]', " + res);
				return res;
			}
			reward.Add(item_reward);
		}

		MetaIoError e_fld_reward_EndArray = reader.EndArray();
		res = e_fld_reward_EndArray;
		if (e_fld_reward_EndArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfPromoChestReward.reward.EndArray', " + res);
			return res;
		}

		MetaIoError e_fld_region = reader.ReadU32(ref region);
		res = e_fld_region;
		if (e_fld_region != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfPromoChestReward.region', " + res);
			return res;
		}

		MetaIoError e_fld_for_friend_chest = reader.ReadU8(ref for_friend_chest);
		res = e_fld_for_friend_chest;
		if (e_fld_for_friend_chest != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfPromoChestReward.for_friend_chest', " + res);
			return res;
		}


		return res;
	}  //	public MetaIoError	readFields(IDataReader reader)

	/// <summary>
	/// Four entries: tag, reward, region and for_friend_chest.
	/// </summary>
	new public int getFieldsCount() { return 4; }

	public void copyFrom(ConfPromoChestReward other) {
		this.reset();
		base.copyFrom(other);
		// Rewards are deep-copied through new ConfReward instances, and a null list in other adds
		// nothing.
		for (int i = 0; other.reward != null && i < other.reward.Count; ++i) {
			var new_reward = new ConfReward(); new_reward.copyFrom(other.reward[i]);
			this.reward.Add(new_reward);
		};
				region = other.region;
				for_friend_chest = other.for_friend_chest;
	}
}  // public class ConfPromoChestReward : ConfPromoEvent


// =============  ConfPromoPeriodicReward  =============
public class ConfPromoPeriodicReward : ConfPromoEvent, IMetaStruct
{
	/// <summary>
	/// On the wire this is tag, reward array, then limit_id as a signed 32-bit value.
	/// </summary>
	public List<ConfReward>	reward = new List<ConfReward>();
	public EnumLimit	limit_id;

	public new static readonly uint	STATIC_CLASS_ID = 238026931U;

	new public uint CLASS_ID() { return 238026931U; }
	new public string CLASS_NAME() { return "ConfPromoPeriodicReward"; }

	new public void	reset() {
		base.reset();
		if (this.reward == null) this.reward = new List<ConfReward>();
		this.reward.Clear();
		this.limit_id = EnumLimit.dummy;
	}

	new public MetaIoError	write(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		res = writer.BeginArray(getFieldsCount());
		if (res != MetaIoError.SUCCESS) return res;

		res = writeFields(writer);
		if (res != MetaIoError.SUCCESS) return res;

		return writer.EndArray();
	}  //	public MetaIoError	write(IDataWriter writer)

	new public MetaIoError	writeFields(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		if ((res = base.writeFields(writer)) != MetaIoError.SUCCESS) return res;
		if ((res = writer.BeginArray(this.reward != null ? this.reward.Count : 0)) != MetaIoError.SUCCESS) return res;
		for (int i = 0; this.reward != null && i < this.reward.Count; ++i) {
			if ((res = reward[i].write(writer)) != MetaIoError.SUCCESS) return res;
		}
		if ((res = writer.EndArray()) != MetaIoError.SUCCESS) return res;

		// limit_id is written as its underlying int, so the stored number depends on the EnumLimit
		// member values.
		if ((res = writer.WriteI32((int)limit_id)) != MetaIoError.SUCCESS) return res;
		return res;
	}  //	public MetaIoError	writeFields(IDataWriter writer)

	new public MetaIoError	read(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;

		res = reader.BeginArray();
		if (res != MetaIoError.SUCCESS) return res;

		res = readFields(reader);
		if (res != MetaIoError.SUCCESS) return res;

		res = reader.EndArray();
		if (res != MetaIoError.SUCCESS) return res;

		return res;
	}  //	public MetaIoError	read(IDataReader reader)

	new public MetaIoError	readFields(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;
		reset();

		MetaIoError e_fld_base = base.readFields(reader);
		res = e_fld_base;
		if (e_fld_base != MetaIoError.SUCCESS) return res;

		// read 'reward' as array
		MetaIoError e_fld_reward_BeginArray = reader.BeginArray();
		res = e_fld_reward_BeginArray;
		if (e_fld_reward_BeginArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfPromoPeriodicReward.reward.BeginArray', " + res);
			return res;
		}

		int arr_cnt_reward = 0;
		res = reader.GetArraySize(ref arr_cnt_reward);
		if (res != MetaIoError.SUCCESS) return res;
		if (arr_cnt_reward > this.reward.Capacity)
		{
			this.reward.Capacity = arr_cnt_reward;
		}

		while(arr_cnt_reward > 0)
		{
			arr_cnt_reward--;
			game.ConfReward item_reward = new game.ConfReward();
			MetaIoError e_arr_reward = item_reward.read(reader);
			res = e_arr_reward;
			if (e_arr_reward != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'ConfPromoPeriodicReward.reward.[]', " + res);
				return res;
			}
			reward.Add(item_reward);
		}

		MetaIoError e_fld_reward_EndArray = reader.EndArray();
		res = e_fld_reward_EndArray;
		if (e_fld_reward_EndArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfPromoPeriodicReward.reward.EndArray', " + res);
			return res;
		}

		// The value is read into an int and then cast. The cast accepts any int, including one
		// with no named EnumLimit member.
		int tmp_limit_id = 0;
		MetaIoError e_fld_limit_id = reader.ReadI32(ref tmp_limit_id);
		res = e_fld_limit_id;
		if (e_fld_limit_id != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfPromoPeriodicReward.limit_id', " + res);
			return res;
		}
		// limit_id is assigned only after a successful read; otherwise it stays at EnumLimit.dummy
		// from reset.
		limit_id = (EnumLimit)tmp_limit_id;


		return res;
	}  //	public MetaIoError	readFields(IDataReader reader)

	/// <summary>
	/// Three entries: tag, reward and limit_id.
	/// </summary>
	new public int getFieldsCount() { return 3; }

	public void copyFrom(ConfPromoPeriodicReward other) {
		this.reset();
		base.copyFrom(other);
		// Each ConfReward is deep-copied, and limit_id is then copied as a plain value.
		for (int i = 0; other.reward != null && i < other.reward.Count; ++i) {
			var new_reward = new ConfReward(); new_reward.copyFrom(other.reward[i]);
			this.reward.Add(new_reward);
		};
				limit_id = other.limit_id;
	}
}  // public class ConfPromoPeriodicReward : ConfPromoEvent


// =============  ConfPromoActivityReward  =============
public class ConfPromoActivityReward : ConfPromoEvent, IMetaStruct
{
	public List<ConfReward>	reward = new List<ConfReward>();
	/// <summary>
	/// activity_mask is written and read as a signed 32-bit value after the reward array.
	/// </summary>
	public int	activity_mask;

	public new static readonly uint	STATIC_CLASS_ID = 78712219U;

	new public uint CLASS_ID() { return 78712219U; }
	new public string CLASS_NAME() { return "ConfPromoActivityReward"; }

	new public void	reset() {
		base.reset();
		if (this.reward == null) this.reward = new List<ConfReward>();
		this.reward.Clear();
		this.activity_mask = 0;
	}

	new public MetaIoError	write(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		res = writer.BeginArray(getFieldsCount());
		if (res != MetaIoError.SUCCESS) return res;

		res = writeFields(writer);
		if (res != MetaIoError.SUCCESS) return res;

		return writer.EndArray();
	}  //	public MetaIoError	write(IDataWriter writer)

	new public MetaIoError	writeFields(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		if ((res = base.writeFields(writer)) != MetaIoError.SUCCESS) return res;
		if ((res = writer.BeginArray(this.reward != null ? this.reward.Count : 0)) != MetaIoError.SUCCESS) return res;
		for (int i = 0; this.reward != null && i < this.reward.Count; ++i) {
			if ((res = reward[i].write(writer)) != MetaIoError.SUCCESS) return res;
		}
		if ((res = writer.EndArray()) != MetaIoError.SUCCESS) return res;

		if ((res = writer.WriteI32(activity_mask)) != MetaIoError.SUCCESS) return res;
		return res;
	}  //	public MetaIoError	writeFields(IDataWriter writer)

	new public MetaIoError	read(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;

		res = reader.BeginArray();
		if (res != MetaIoError.SUCCESS) return res;

		res = readFields(reader);
		if (res != MetaIoError.SUCCESS) return res;

		res = reader.EndArray();
		if (res != MetaIoError.SUCCESS) return res;

		return res;
	}  //	public MetaIoError	read(IDataReader reader)

	new public MetaIoError	readFields(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;
		reset();

		MetaIoError e_fld_base = base.readFields(reader);
		res = e_fld_base;
		if (e_fld_base != MetaIoError.SUCCESS) return res;

		// read 'reward' as array
		MetaIoError e_fld_reward_BeginArray = reader.BeginArray();
		res = e_fld_reward_BeginArray;
		if (e_fld_reward_BeginArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfPromoActivityReward.reward.BeginArray', " + res);
			return res;
		}

		int arr_cnt_reward = 0;
		res = reader.GetArraySize(ref arr_cnt_reward);
		if (res != MetaIoError.SUCCESS) return res;
		// Grows Capacity once for the announced count. A zero or negative count leaves reward
		// empty and reads no elements.
		if (arr_cnt_reward > this.reward.Capacity)
		{
			this.reward.Capacity = arr_cnt_reward;
		}

		while(arr_cnt_reward > 0)
		{
			arr_cnt_reward--;
			// A fresh ConfReward per element keeps entries independent. A failed element read
			// returns with the elements added so far still in the list.
			game.ConfReward item_reward = new game.ConfReward();
			MetaIoError e_arr_reward = item_reward.read(reader);
			res = e_arr_reward;
			if (e_arr_reward != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'ConfPromoActivityReward.reward.[]', " + res);
				return res;
			}
			reward.Add(item_reward);
		}

		MetaIoError e_fld_reward_EndArray = reader.EndArray();
		res = e_fld_reward_EndArray;
		if (e_fld_reward_EndArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfPromoActivityReward.reward.EndArray', " + res);
			return res;
		}

		MetaIoError e_fld_activity_mask = reader.ReadI32(ref activity_mask);
		res = e_fld_activity_mask;
		if (e_fld_activity_mask != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfPromoActivityReward.activity_mask', " + res);
			return res;
		}


		return res;
	}  //	public MetaIoError	readFields(IDataReader reader)

	/// <summary>
	/// Three entries: tag, reward and activity_mask.
	/// </summary>
	new public int getFieldsCount() { return 3; }

	/// <summary>
	/// reset clears the list first, the rewards are then deep-copied, and activity_mask is copied
	/// as a plain value.
	/// </summary>
	public void copyFrom(ConfPromoActivityReward other) {
		this.reset();
		base.copyFrom(other);
		for (int i = 0; other.reward != null && i < other.reward.Count; ++i) {
			var new_reward = new ConfReward(); new_reward.copyFrom(other.reward[i]);
			this.reward.Add(new_reward);
		};
				activity_mask = other.activity_mask;
	}
}  // public class ConfPromoActivityReward : ConfPromoEvent


} // namespace game
