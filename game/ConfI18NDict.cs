/*
 * Holds a language string and a list of ConfI18NMsg entries on top of the ConfBase fields, and
 * serializes them as one array. writeFields emits the base fields, then lang, then msgs as a
 * nested array whose elements write themselves; readFields consumes the same order after reset
 * clears the object. read and write only wrap this in BeginArray and EndArray, and any non-SUCCESS
 * result stops the walk and is returned. copyFrom builds new ConfI18NMsg objects instead of
 * sharing the source's.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 1591
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace game
{
public class ConfI18NDict : ConfBase, IMetaStruct
{
	public string lang = string.Empty;
	public List<ConfI18NMsg> msgs = new List<ConfI18NMsg>();
	public ConfI18NDict()
	{
	}
	public static uint STATIC_CLASS_ID = 45591344;
	public uint CLASS_ID() { return 45591344; }
	public string CLASS_NAME() { return "ConfI18NDict"; }
	/// <summary>
	/// Recreates msgs if it was set to null, so readFields and copyFrom can always Add to it
	/// afterwards.
	/// </summary>
	public void reset()
	{
		base.reset() ;
		lang = string.Empty;
		if (msgs == null)
		{
			msgs = new List<ConfI18NMsg>();
		}
		msgs.Clear();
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

		if ((ret = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		if ((ret = writer.WriteString(lang)) != MetaIoError.SUCCESS)
		{
			return ret;
		}
			// A null msgs is written as an empty array with count 0, and the loop condition skips
			// it, so the output stays readable.
			if ((ret = writer.BeginArray(msgs == null ? 0 : msgs.Count)) != MetaIoError.SUCCESS)
			{
				return ret;
			}
			for (int i = 0; msgs != null && i < msgs.Count; i++)
			{
					if ((ret = msgs[i].write(writer)) != MetaIoError.SUCCESS)
					{
						return ret;
					}
			} // foreach msgs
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
			// Base fields come first, matching writeFields; a base failure is passed up without a
			// log line of its own.
			MetaIoError err = base.readFields(reader);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				return ret;
			}
		}

		{
			MetaIoError err = reader.ReadString(ref lang);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfI18NDict.lang', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.BeginArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfI18NDict.msgs.BeginArray', " + ret);
				return ret;
			}

			int array_size = 0;
			// Zero or a negative size skips both the capacity change and the loop, leaving msgs
			// empty.
			ret = reader.GetArraySize(ref array_size);
			if (ret!=MetaIoError.SUCCESS)
			{
				return ret;
			}

			// Pre-sizing avoids repeated growth; for example, 50 incoming messages raise a
			// capacity of 0 to 50 once.
			if (msgs.Capacity < array_size)
			{
				msgs.Capacity = array_size;
			}
			while (array_size>0)
			{
				--array_size;
				ConfI18NMsg val = new ConfI18NMsg();
				{
					MetaIoError err2 = val.read(reader);
					ret = err2;
					if (err2 != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'ConfI18NDict.msgs.[]', " + ret);
						return ret;
					}
				}

				msgs.Add(val);
			} // read msgs value

			err = reader.EndArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfI18NDict.msgs.EndArray', " + ret);
				return ret;
			}
		}


		return ret;
	}
	public int getFieldsCount()
	{
   		// write uses this as the outer header count; this class's own writeFields adds lang and
   		// msgs after base.writeFields.
   		return 4;
	}
	public void copyFrom(ConfI18NDict other)
	{
		reset(); // for safe
		
		base.copyFrom(other);
		lang = other.lang;
		// lang shares the string reference, which is enough since strings are immutable; each
		// message gets its own ConfI18NMsg filled through copyFrom.
		for(int i=0; other.msgs!= null && i< other.msgs.Count; i++)
		{
			 ConfI18NMsg val = new ConfI18NMsg();
			 val.copyFrom(other.msgs[i]);
			msgs.Add(val);
		}
	}
};
} // end of namespace game
