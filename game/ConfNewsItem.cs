/*
 * Holds one news entry: an id, a one-byte flag, title and text in two forms, a list of ConfReward,
 * two 32-bit stamps, and two string lists. The title and text properties choose between the single
 * string and its list, preferring the string when it is non-empty. writeFields emits nine values
 * in a fixed order, with rewards, __title and __text as nested arrays; readFields reads them back
 * in that order after reset, so the two must stay in step. read and write wrap this in BeginArray
 * and EndArray and stop at the first non-SUCCESS result. copyFrom deep-copies rewards and copies
 * the string lists element by element.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 1591
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace game
{
public class ConfNewsItem : IMetaStruct
{
	public uint id;
	/// <summary>
	/// Stored and sent as one unsigned byte through WriteU8 and ReadU8.
	/// </summary>
	public byte is_fake;
	public string _title = string.Empty;
	public string _text = string.Empty;
	public List<ConfReward> rewards = new List<ConfReward>();
	public uint start_stamp;
	public uint end_stamp;
	/// <summary>
	/// Fallback sources for the title and text properties, used only while _title or _text is
	/// empty.
	/// </summary>
	public List<string> __title = new List<string>();
	public List<string> __text = new List<string>();
	public ConfNewsItem()
	{
	}
	public static uint STATIC_CLASS_ID = 217205947;
	/// <summary>
	/// With _title "abc" the getter returns MetaHelper.L_T("abc"); with _title empty it returns
	/// MetaHelper.L_FromList(__title) instead.
	/// </summary>
	public string title
	{
		get { return _title.Length != 0 ? MetaHelper.L_T(_title) : MetaHelper.L_FromList(__title); }
		// Writes only _title, so assigning an empty string makes the getter fall back to __title;
		// value must not be null, because the getter reads _title.Length.
		set { _title = value; }
	}
	public string text
	{
		get { return _text.Length != 0 ? MetaHelper.L_T(_text) : MetaHelper.L_FromList(__text); }
		set { _text = value; }
	}
	public uint CLASS_ID() { return 217205947; }
	public string CLASS_NAME() { return "ConfNewsItem"; }
	/// <summary>
	/// Every list is recreated if null and then cleared, so readFields and copyFrom can always Add
	/// to rewards, __title and __text.
	/// </summary>
	public void reset()
	{
		id = 0;
		is_fake = 0;
		_title = string.Empty;
		_text = string.Empty;
		if (rewards == null)
		{
			rewards = new List<ConfReward>();
		}
		rewards.Clear();
		start_stamp = 0;
		end_stamp = 0;
		if (__title == null)
		{
			__title = new List<string>();
		}
		__title.Clear();
		if (__text == null)
		{
			__text = new List<string>();
		}
		__text.Clear();
	}
	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError ret = writer.BeginArray(getFieldsCount());
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}
		ret = writeFields(writer);
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}
		return writer.EndArray();
	}
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError ret = MetaIoError.SUCCESS;

		if ((ret = writer.WriteU32(id)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		if ((ret = writer.WriteU8(is_fake)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		if ((ret = writer.WriteString(_title)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		if ((ret = writer.WriteString(_text)) != MetaIoError.SUCCESS)
		{
			return ret;
		}
			// A null list is written as a count of 0; each ConfReward then writes its own
			// sub-array inside this one.
			if ((ret = writer.BeginArray(rewards == null ? 0 : rewards.Count)) != MetaIoError.SUCCESS)
			{
				return ret;
			}
			for (int i = 0; rewards != null && i < rewards.Count; i++)
			{
					if ((ret = rewards[i].write(writer)) != MetaIoError.SUCCESS)
					{
						return ret;
					}
			} // foreach rewards
			if ((ret = writer.EndArray()) != MetaIoError.SUCCESS)
			{
				return ret;
			}

		if ((ret = writer.WriteU32(start_stamp)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		if ((ret = writer.WriteU32(end_stamp)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

			// String lists write each element directly with WriteString, with no per-element
			// array, unlike rewards.
			if ((ret = writer.BeginArray(__title == null ? 0 : __title.Count)) != MetaIoError.SUCCESS)
			{
				return ret;
			}
			for (int i = 0; __title != null && i < __title.Count; i++)
			{
					if ((ret = writer.WriteString(__title[i])) != MetaIoError.SUCCESS)
					{
						return ret;
					}
			} // foreach __title
			if ((ret = writer.EndArray()) != MetaIoError.SUCCESS)
			{
				return ret;
			}

			if ((ret = writer.BeginArray(__text == null ? 0 : __text.Count)) != MetaIoError.SUCCESS)
			{
				return ret;
			}
			for (int i = 0; __text != null && i < __text.Count; i++)
			{
					if ((ret = writer.WriteString(__text[i])) != MetaIoError.SUCCESS)
					{
						return ret;
					}
			} // foreach __text
			if ((ret = writer.EndArray()) != MetaIoError.SUCCESS)
			{
				return ret;
			}

		return ret;
	}
	public MetaIoError read(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;

		ret = reader.BeginArray();
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}

		ret = readFields(reader);
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}

		ret = reader.EndArray();
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}


		return ret;
	}
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;
		// If a read fails partway, fields already read keep their new values and later ones stay
		// at their reset defaults.
		reset(); // for safe

		{
			MetaIoError err = reader.ReadU32(ref id);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.id', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.ReadU8(ref is_fake);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.is_fake', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.ReadString(ref _title);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem._title', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.ReadString(ref _text);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem._text', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.BeginArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.rewards.BeginArray', " + ret);
				return ret;
			}

			int array_size = 0;
			ret = reader.GetArraySize(ref array_size);
			if (ret!=MetaIoError.SUCCESS)
			{
				return ret;
			}

			// Capacity is set once from the incoming count, e.g. 3 rewards set it to 3; a count of
			// 0 or below skips this and the loop.
			if (rewards.Capacity < array_size)
			{
				rewards.Capacity = array_size;
			}
			while (array_size>0)
			{
				--array_size;
				ConfReward val = new ConfReward();
				{
					// val.read consumes the element's own BeginArray and EndArray, matching
					// rewards[i].write on the writer side.
					MetaIoError err2 = val.read(reader);
					ret = err2;
					if (err2 != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'ConfNewsItem.rewards.[]', " + ret);
						return ret;
					}
				}

				rewards.Add(val);
			} // read rewards value

			err = reader.EndArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.rewards.EndArray', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.ReadU32(ref start_stamp);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.start_stamp', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.ReadU32(ref end_stamp);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.end_stamp', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.BeginArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.__title.BeginArray', " + ret);
				return ret;
			}

			int array_size = 0;
			ret = reader.GetArraySize(ref array_size);
			if (ret!=MetaIoError.SUCCESS)
			{
				return ret;
			}

			if (__title.Capacity < array_size)
			{
				__title.Capacity = array_size;
			}
			// array_size counts down to 0, so exactly that many strings are read before EndArray
			// is expected.
			while (array_size>0)
			{
				--array_size;
				string val = string.Empty;
				{
					MetaIoError err2 = reader.ReadString(ref val);
					ret = err2;
					if (err2 != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'ConfNewsItem.__title.[]', " + ret);
						return ret;
					}
				}

				__title.Add(val);
			} // read __title value

			err = reader.EndArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.__title.EndArray', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.BeginArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.__text.BeginArray', " + ret);
				return ret;
			}

			int array_size = 0;
			ret = reader.GetArraySize(ref array_size);
			if (ret!=MetaIoError.SUCCESS)
			{
				return ret;
			}

			if (__text.Capacity < array_size)
			{
				__text.Capacity = array_size;
			}
			while (array_size>0)
			{
				--array_size;
				string val = string.Empty;
				{
					MetaIoError err2 = reader.ReadString(ref val);
					ret = err2;
					if (err2 != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'ConfNewsItem.__text.[]', " + ret);
						return ret;
					}
				}

				__text.Add(val);
			} // read __text value

			err = reader.EndArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNewsItem.__text.EndArray', " + ret);
				return ret;
			}
		}


		return ret;
	}
	public int getFieldsCount()
	{
   		// Counts id, is_fake, _title, _text, rewards, start_stamp, end_stamp, __title and __text,
   		// the nine values writeFields emits.
   		return 9;
	}
	public void copyFrom(ConfNewsItem other)
	{
		reset(); // for safe
		
		id = other.id;
		is_fake = other.is_fake;
		_title = other._title;
		_text = other._text;
		// Rewards get fresh ConfReward objects via copyFrom, while the string fields share
		// references, which is enough because strings are immutable.
		for(int i=0; other.rewards!= null && i< other.rewards.Count; i++)
		{
			 ConfReward val = new ConfReward();
			 val.copyFrom(other.rewards[i]);
			rewards.Add(val);
		}
		start_stamp = other.start_stamp;
		end_stamp = other.end_stamp;
		// Element-by-element copying gives this object its own lists, so adding to the source list
		// later does not change this one.
		for(int i=0; other.__title!= null && i< other.__title.Count; i++)
		{
			string val = other.__title[i];
			__title.Add(val);
		}
		for(int i=0; other.__text!= null && i< other.__text.Count; i++)
		{
			string val = other.__text[i];
			__text.Add(val);
		}
	}
};
} // end of namespace game
