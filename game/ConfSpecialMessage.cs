/*
 * Holds a configuration record made of raw title and text strings, a list of ConfReward entries
 * and two string lists, and moves it through an IDataWriter and an IDataReader. write opens an
 * array sized by getFieldsCount and lets writeFields emit the ConfBase fields first, then this
 * class's own fields in declaration order, before closing the array. read and readFields walk
 * exactly the same order, so a field added on one side has to be added on the other at the same
 * position. The title and text properties prefer the raw string and use the list only when the
 * string is empty.
 */
using System.Collections.Generic;

namespace game
{
// =============  ConfSpecialMessage  =============
public class ConfSpecialMessage : ConfBase, IMetaStruct
{
	public string	_title = string.Empty;
	public string	_text = string.Empty;
	public List<ConfReward>	rewards = new List<ConfReward>();
	/// <summary>
	/// __title and __text are consulted by the title and text getters only while _title or _text is
	/// empty; they are serialised after rewards as counted string arrays.
	/// </summary>
	public List<string>	__title = new List<string>();
	public List<string>	__text = new List<string>();

	public string	title
	{
		get
		{
			// A non-empty _title goes to MetaHelper.L_T; an empty one hands __title to
			// MetaHelper.L_FromList instead. _title must not be null here, because its Length is
			// read.
			return _title.Length != 0 ? MetaHelper.L_T(_title) : MetaHelper.L_FromList(__title);
		}
		// Only _title is replaced and __title is left as it was, so assigning an empty string
		// makes the getter fall back to the list again.
		set
		{
			_title = value;
		}
	}
	public string	text
	{
		get
		{
			return _text.Length != 0 ? MetaHelper.L_T(_text) : MetaHelper.L_FromList(__text);
		}
		set
		{
			_text = value;
		}
	}

	/// <summary>
	/// CLASS_ID returns this same value, so the static and instance identifiers must be changed
	/// together.
	/// </summary>
	new public static readonly uint	STATIC_CLASS_ID = 116083838U;

	new public uint CLASS_ID() { return 116083838U; }
	new public string CLASS_NAME() { return "ConfSpecialMessage"; }

	/// <summary>
	/// Lists that are null are recreated, and all lists are then emptied rather than replaced, so
	/// readFields can read their Capacity without a null check. Any outside reference to the same
	/// list sees it emptied too.
	/// </summary>
	new public void	reset() {
		base.reset();
		this._title = string.Empty;
		this._text = string.Empty;
		if (this.rewards == null) this.rewards = new List<ConfReward>();
		this.rewards.Clear();
		if (this.__title == null) this.__title = new List<string>();
		this.__title.Clear();
		if (this.__text == null) this.__text = new List<string>();
		this.__text.Clear();
	}

	/// <summary>
	/// Declared with new, these members hide the ConfBase versions. A call through a ConfBase-typed
	/// reference runs the base method, while calls through IMetaStruct reach these because the
	/// class relists that interface.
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
		if ((res = writer.WriteString(_title)) != MetaIoError.SUCCESS) return res;
		if ((res = writer.WriteString(_text)) != MetaIoError.SUCCESS) return res;
		// A null list is written as an empty array with count 0, so the reader still finds the
		// array header it expects. Each reward writes itself as its own nested array.
		if ((res = writer.BeginArray(this.rewards != null ? this.rewards.Count : 0)) != MetaIoError.SUCCESS) return res;
		for (int i = 0; this.rewards != null && i < this.rewards.Count; ++i) {
			if ((res = rewards[i].write(writer)) != MetaIoError.SUCCESS) return res;
		}
		if ((res = writer.EndArray()) != MetaIoError.SUCCESS) return res;

		if ((res = writer.BeginArray(this.__title != null ? this.__title.Count : 0)) != MetaIoError.SUCCESS) return res;
		for (int i = 0; this.__title != null && i < this.__title.Count; ++i) {
			if ((res = writer.WriteString(__title[i])) != MetaIoError.SUCCESS) return res;
		}
		if ((res = writer.EndArray()) != MetaIoError.SUCCESS) return res;

		if ((res = writer.BeginArray(this.__text != null ? this.__text.Count : 0)) != MetaIoError.SUCCESS) return res;
		for (int i = 0; this.__text != null && i < this.__text.Count; ++i) {
			if ((res = writer.WriteString(__text[i])) != MetaIoError.SUCCESS) return res;
		}
		if ((res = writer.EndArray()) != MetaIoError.SUCCESS) return res;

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
		// reset runs first so that the reads below append to empty lists. On any failure the
		// method returns at once, and the object keeps whatever was read up to that point.
		reset();

		MetaIoError e_fld_base = base.readFields(reader);
		res = e_fld_base;
		// A failure inside base.readFields is returned without a log line from this class.
		if (e_fld_base != MetaIoError.SUCCESS) return res;

		MetaIoError e_fld__title = reader.ReadString(ref _title);
		res = e_fld__title;
		if (e_fld__title != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfSpecialMessage._title', " + res);
			return res;
		}

		MetaIoError e_fld__text = reader.ReadString(ref _text);
		res = e_fld__text;
		if (e_fld__text != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfSpecialMessage._text', " + res);
			return res;
		}

		// read 'rewards' as array
		MetaIoError e_fld_rewards_BeginArray = reader.BeginArray();
		res = e_fld_rewards_BeginArray;
		if (e_fld_rewards_BeginArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfSpecialMessage.rewards.BeginArray', " + res);
			return res;
		}

		int arr_cnt_rewards = 0;
		res = reader.GetArraySize(ref arr_cnt_rewards);
		if (res != MetaIoError.SUCCESS) return res;
		// Raising Capacity once to the announced count avoids repeated reallocation while adding.
		// A zero or negative count skips both this step and the loop, leaving the list empty.
		if (arr_cnt_rewards > this.rewards.Capacity)
		{
			this.rewards.Capacity = arr_cnt_rewards;
		}

		while(arr_cnt_rewards > 0)
		{
			arr_cnt_rewards--;
			// Each element is read into a fresh ConfReward, so no two entries share an instance.
			game.ConfReward item_rewards = new game.ConfReward();
			MetaIoError e_arr_rewards = item_rewards.read(reader);
			res = e_arr_rewards;
			if (e_arr_rewards != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'ConfSpecialMessage.rewards.[]', " + res);
				return res;
			}
			rewards.Add(item_rewards);
		}

		MetaIoError e_fld_rewards_EndArray = reader.EndArray();
		res = e_fld_rewards_EndArray;
		if (e_fld_rewards_EndArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfSpecialMessage.rewards.EndArray', " + res);
			return res;
		}

		// read '__title' as array
		MetaIoError e_fld___title_BeginArray = reader.BeginArray();
		res = e_fld___title_BeginArray;
		if (e_fld___title_BeginArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfSpecialMessage.__title.BeginArray', " + res);
			return res;
		}

		int arr_cnt___title = 0;
		res = reader.GetArraySize(ref arr_cnt___title);
		if (res != MetaIoError.SUCCESS) return res;
		if (arr_cnt___title > this.__title.Capacity)
		{
			this.__title.Capacity = arr_cnt___title;
		}

		while(arr_cnt___title > 0)
		{
			arr_cnt___title--;
			string item___title = string.Empty;
			MetaIoError e_arr___title = reader.ReadString(ref item___title);
			res = e_arr___title;
			if (e_arr___title != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'ConfSpecialMessage.__title.[]', " + res);
				return res;
			}
			__title.Add(item___title);
		}

		MetaIoError e_fld___title_EndArray = reader.EndArray();
		res = e_fld___title_EndArray;
		if (e_fld___title_EndArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfSpecialMessage.__title.EndArray', " + res);
			return res;
		}

		// read '__text' as array
		MetaIoError e_fld___text_BeginArray = reader.BeginArray();
		res = e_fld___text_BeginArray;
		if (e_fld___text_BeginArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfSpecialMessage.__text.BeginArray', " + res);
			return res;
		}

		int arr_cnt___text = 0;
		res = reader.GetArraySize(ref arr_cnt___text);
		if (res != MetaIoError.SUCCESS) return res;
		if (arr_cnt___text > this.__text.Capacity)
		{
			this.__text.Capacity = arr_cnt___text;
		}

		while(arr_cnt___text > 0)
		{
			arr_cnt___text--;
			string item___text = string.Empty;
			MetaIoError e_arr___text = reader.ReadString(ref item___text);
			res = e_arr___text;
			if (e_arr___text != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'ConfSpecialMessage.__text.[]', " + res);
				return res;
			}
			__text.Add(item___text);
		}

		MetaIoError e_fld___text_EndArray = reader.EndArray();
		res = e_fld___text_EndArray;
		if (e_fld___text_EndArray != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfSpecialMessage.__text.EndArray', " + res);
			return res;
		}


		return res;
	}  //	public MetaIoError	readFields(IDataReader reader)

	/// <summary>
	/// Seven is the array header count that write emits. Five of those values come from this
	/// class's own fields, so the remaining two have to match what base.writeFields emits.
	/// </summary>
	new public int getFieldsCount() { return 7; }

	/// <summary>
	/// reset runs before base.copyFrom so the lists start empty. ConfReward entries are deep-copied
	/// through new instances and copyFrom, while the strings are shared, and a null list in other
	/// adds nothing.
	/// </summary>
	public void copyFrom(ConfSpecialMessage other) {
		this.reset();
		base.copyFrom(other);
		_title = other._title;
		_text = other._text;
		for (int i = 0; other.rewards != null && i < other.rewards.Count; ++i) {
			var new_rewards = new ConfReward(); new_rewards.copyFrom(other.rewards[i]);
			this.rewards.Add(new_rewards);
		};
		for (int i = 0; other.__title != null && i < other.__title.Count; ++i) {
			__title.Add(other.__title[i]);
		}
		for (int i = 0; other.__text != null && i < other.__text.Count; ++i) {
			__text.Add(other.__text[i]);
		}
	}
}  // public class ConfSpecialMessage : ConfBase


} // namespace game
