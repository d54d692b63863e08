using System;
using System.Collections.Generic;
using System.Text;

namespace game
{
	/// <summary>
	/// Logging, localisation and polymorphic values for the records.
	/// </summary>
	public static class MetaHelper
	{
		/// <summary>Where LogError and LogWarn print; the game may point it at its own log.</summary>
		public static Action<string> Output = Console.Error.WriteLine;

		/// <summary>
		/// Translates one localisation key. The localisation (class L) lives with the running
		/// game, which sets this hook; until then a key stands for itself.
		/// </summary>
		public static Func<string, string> Translate = key => key;

		public static void LogError(string msg)
		{
			Output("meta error: " + msg);
		}

		public static void LogWarn(string msg)
		{
			Output("meta warning: " + msg);
		}

		public static string L_T(string key)
		{
			return Translate(key);
		}

		/// <summary>Text built from parts: each part translated, then joined.</summary>
		public static string L_FromList(List<string> parts)
		{
			var sb = new StringBuilder();
			for(int i = 0; parts != null && i < parts.Count; ++i)
				sb.Append(Translate(parts[i]));
			return sb.ToString();
		}

		/// <summary>
		/// Writes a value whose concrete type is kept: one array [u32 class id, record].
		/// </summary>
		public static MetaIoError writeGeneric(IDataWriter writer, IMetaStruct value)
		{
			if(value == null)
			{
				LogError("writeGeneric of null");
				return MetaIoError.OTHER;
			}
			MetaIoError err;
			if((err = writer.BeginArray(2)) != MetaIoError.SUCCESS) return err;
			if((err = writer.WriteU32(value.CLASS_ID())) != MetaIoError.SUCCESS) return err;
			if((err = value.write(writer)) != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		/// <summary>
		/// Reads what writeGeneric wrote, creating the record by its class id. Returns null with
		/// the error on failure.
		/// </summary>
		public static IMetaStruct readGeneric(IDataReader reader, ref MetaIoError err)
		{
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS) return null;
			uint class_id = 0;
			if((err = reader.ReadU32(ref class_id)) != MetaIoError.SUCCESS) return null;
			var value = AutogenBundle.createById((int)class_id);
			if(value == null)
			{
				LogError("readGeneric: unknown class id " + class_id);
				err = MetaIoError.OTHER;
				return null;
			}
			if((err = value.read(reader)) != MetaIoError.SUCCESS) return null;
			if((err = reader.EndArray()) != MetaIoError.SUCCESS) return null;
			return value;
		}

		/// <summary>The `out` form of readGeneric; the unused parameter only tells it from the `ref` form.</summary>
		public static IMetaStruct readGeneric(IDataReader reader, out MetaIoError err, bool unused = false)
		{
			err = MetaIoError.SUCCESS;
			return readGeneric(reader, ref err);
		}

		/// <summary>readGeneric for a value that must be a T; another type is an error.</summary>
		public static T readGeneric<T>(IDataReader reader, ref MetaIoError err) where T : class, IMetaStruct
		{
			var value = readGeneric(reader, ref err);
			if(value != null && !(value is T))
			{
				LogError("readGeneric: " + value.CLASS_NAME() + " is not a " + typeof(T).Name);
				err = MetaIoError.OTHER;
			}
			return value as T;
		}
	}
}
