/*
 * Holds a text that is either one string or a list of strings, and moves both through IDataWriter
 * and IDataReader. The text property decides which of the two goes to MetaHelper. write, read and
 * copyFrom always carry both fields together. write and read wrap the pair in one array whose
 * length comes from getFieldsCount, and readFields and copyFrom call reset first, so old contents
 * never mix with new ones.
 */
using System;
using System.Collections.Generic;

namespace game
{

[MetaReflection]
public class ConfLocalizableString : IMetaStruct
{
	public String _text = string.Empty;
	public List<String> __text = new List<String>();

	public ConfLocalizableString() { }

	/// <summary>
	/// CLASS_ID returns its own literal rather than this field, so the two values have to be kept
	/// equal by hand.
	/// </summary>
	public static UInt32 STATIC_CLASS_ID = 30928298;
	public UInt32 CLASS_ID()
	{
		return 30928298;
	}

	public String CLASS_NAME()
	{
		return "ConfLocalizableString";
	}

	public String text
	{
		get
		{
			// A non-empty _text wins and the list is ignored. Only an empty _text falls back to
			// the list.
			return (this._text.Length > 0)?MetaHelper.L_T(_text):MetaHelper.L_FromList(__text);
		}
		set
		{
			// Only _text changes and the list is left as it was, so setting a non-empty value
			// hides the list from the getter without clearing it.
			this._text = value;
		}
	}

	public virtual void reset()
	{
		_text = string.Empty;
		if (__text == null)
		{
			__text = new List<String>();
		}
		else
		{
			__text.Clear();
		}
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError result = writer.BeginArray(getFieldsCount());
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		result = writeFields(writer);
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		return writer.EndArray();
	}
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		if ((result = writer.WriteString(this._text)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		// A null list is written as an empty array, so the reader still finds the array markers it
		// expects.
		if ((result = writer.BeginArray((__text != null)?__text.Count:0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; __text != null && i < __text.Count; ++i)
		{
			if ((result = writer.WriteString(this.__text[i])) != MetaIoError.SUCCESS)
			{
				return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		return result;
	}
	public MetaIoError read(IDataReader reader)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		result = readFields(reader);
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		return result;
	}
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		// reset clears both fields first, so a read that fails partway leaves only what was read
		// up to that point.
		this.reset();
		if ((result = reader.ReadString(out _text)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfLocalizableString._text', " + result);
			return result;
		}
		if ((result = reader.BeginArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfLocalizableString.__text.BeginArray', " + result);
			return result;
		}
		{
			Int32 arraySize = 0;
			if ((result = reader.GetArraySize(out arraySize)) != MetaIoError.SUCCESS)
			{
				return result;
			}
			// A size of zero or less neither grows the list nor enters the loop, so the list stays
			// empty.
			if (__text.Capacity < arraySize)
			{
				__text.Capacity = arraySize;
			}
			while (arraySize > 0)
			{
				String val = string.Empty;
				if ((result = reader.ReadString(out val)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfLocalizableString.__text.[]', " + result);
					return result;
				}
				__text.Add(val);
				--arraySize;
			}
		}
		if ((result = reader.EndArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfLocalizableString.__text.EndArray', " + result);
			return result;
		}
		return result;
	}
	public Int32 getFieldsCount()
	{
		return 2;
	}

	public void copyFrom(ConfLocalizableString other)
	{
		this.reset();
		this._text = other._text;
		for (Int32 i = 0; other.__text != null && i < other.__text.Count; ++i)
		{
			__text.Add(other.__text[i]);
		}
	}
}

} // namespace game
