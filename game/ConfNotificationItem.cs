/*
 * Holds one notification entry: a language, a notification type, a title and a list of text
 * strings. writeFields sends the two enums as 32-bit signed ints, then the title, then texts as a
 * nested array; readFields reads that order back after reset and casts the ints into the enum
 * types. read and write wrap this in BeginArray and EndArray and return the first non-SUCCESS
 * MetaIoError. copyFrom copies the enums and title and rebuilds texts element by element.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 1591
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace game
{
public class ConfNotificationItem : IMetaStruct
{
	/// <summary>
	/// Both enums travel on the wire as their int value, not as names.
	/// </summary>
	public EnumLanguage lang = default(EnumLanguage);
	public EnumNotificationType id = default(EnumNotificationType);
	public string title = string.Empty;
	public List<string> texts = new List<string>();
	public ConfNotificationItem()
	{
	}
	public static uint STATIC_CLASS_ID = 260626105;
	public uint CLASS_ID() { return 260626105; }
	public string CLASS_NAME() { return "ConfNotificationItem"; }
	public void reset()
	{
		lang = default(EnumLanguage);
		// id is reset to the named UNKNOWN member, while lang goes to default(EnumLanguage), the
		// zero value.
		id = EnumNotificationType.UNKNOWN;
		title = string.Empty;
		if (texts == null)
		{
			texts = new List<string>();
		}
		texts.Clear();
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

		// The enum is cast to int so it can use WriteI32; readFields casts it back the same way.
		if ((ret = writer.WriteI32((int)lang)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		if ((ret = writer.WriteI32((int)id)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		if ((ret = writer.WriteString(title)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

			// A null texts is written as an empty array, and each string is written directly with
			// no per-element wrapper.
			if ((ret = writer.BeginArray(texts == null ? 0 : texts.Count)) != MetaIoError.SUCCESS)
			{
				return ret;
			}
			for (int i = 0; texts != null && i < texts.Count; i++)
			{
					if ((ret = writer.WriteString(texts[i])) != MetaIoError.SUCCESS)
					{
						return ret;
					}
			} // foreach texts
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
		reset(); // for safe

		{
			// A temporary int is needed because ReadI32 takes a ref int, and an enum field cannot
			// be passed as one.
			int _tmp = 0;
			MetaIoError err = reader.ReadI32(ref _tmp);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNotificationItem.lang', " + ret);
				return ret;
			}

			// The cast does not check the range, so a number with no named member is kept as an
			// unnamed EnumLanguage value.
			lang = (EnumLanguage)_tmp;
		}
		{
			int _tmp = 0;
			MetaIoError err = reader.ReadI32(ref _tmp);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNotificationItem.id', " + ret);
				return ret;
			}

			id = (EnumNotificationType)_tmp;
		}
		{
			MetaIoError err = reader.ReadString(ref title);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNotificationItem.title', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.BeginArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNotificationItem.texts.BeginArray', " + ret);
				return ret;
			}

			int array_size = 0;
			ret = reader.GetArraySize(ref array_size);
			if (ret!=MetaIoError.SUCCESS)
			{
				return ret;
			}

			// Capacity is raised once to the incoming count, and a size of 0 or below leaves texts
			// empty.
			if (texts.Capacity < array_size)
			{
				texts.Capacity = array_size;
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
						MetaHelper.LogError("Failed read 'ConfNotificationItem.texts.[]', " + ret);
						return ret;
					}
				}

				texts.Add(val);
			} // read texts value

			err = reader.EndArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNotificationItem.texts.EndArray', " + ret);
				return ret;
			}
		}


		return ret;
	}
	public int getFieldsCount()
	{
   		// Matches the four values writeFields emits: lang, id, title and texts.
   		return 4;
	}
	public void copyFrom(ConfNotificationItem other)
	{
		reset(); // for safe
		
		lang = other.lang;
		id = other.id;
		title = other.title;
		// Strings are immutable, so copying references gives an independent list of the same
		// texts.
		for(int i=0; other.texts!= null && i< other.texts.Count; i++)
		{
			string val = other.texts[i];
			texts.Add(val);
		}
	}
};
} // end of namespace game
