/*
 * Carries a notification of five numbers and two strings and serializes it as one seven-element
 * array. write and read frame writeFields and readFields with array begin and end calls, and both
 * walk the fields in the same order: id, payload, start_stamp, duration, arg, title, msg. Unlike
 * the struct records beside it, this is a class, so copies share one instance unless copyFrom is
 * used. The two trailing strings are read as optional.
 */
namespace game {
	public class DataNotification : IMetaStruct {

		public static uint STATIC_CLASS_ID = 19348475;

		/// <summary>
		/// id is signed and goes through WriteI32 and ReadI32; the other numeric fields use the
		/// unsigned calls.
		/// </summary>
		public int	id;
		public uint	payload;
		public uint	start_stamp;
		public uint	duration;
		public uint	arg;
		/// <summary>
		/// Starting the strings as empty means that even a newly constructed instance never hands
		/// null to WriteString.
		/// </summary>
		public string	title = string.Empty;
		public string	msg = string.Empty;
		
		public uint CLASS_ID()
		{
			return 19348475;
		}
		
		public string CLASS_NAME()
		{
			return "DataNotification";
		}
		
		public void reset()
		{
			id = 0;
			payload = 0;
			start_stamp = 0;
			duration = 0;
			arg = 0;
			title = string.Empty;
			msg = string.Empty;

		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			err = writer.BeginArray(getFieldsCount());
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = writeFields(writer);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// The values are written positionally with no names, so this order is the format and
			// readFields must match it.
			if ((err = writer.WriteI32(id)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(payload)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(start_stamp)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(duration)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(arg)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteString(title)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteString(msg)) != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			err = reader.BeginArray();
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = readFields (reader);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = reader.EndArray();
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// reset restores empty strings and zeros, so any field the read does not reach keeps
			// that value.
			reset ();

			if ((err = reader.ReadI32(ref id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataNotification.id', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref payload)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataNotification.payload', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref start_stamp)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataNotification.start_stamp', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref duration)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataNotification.duration', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref arg)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataNotification.arg', " + err);
				return err;
			}

			// title is optional. When ReadString reports DATA_MISSING, a warning is logged and
			// SUCCESS is returned at once. msg is then never attempted and stays empty. For
			// example, a record holding only the five numbers reads them all, leaves title and msg
			// empty, and still succeeds. Any other error is logged and returned.
			if ((err = reader.ReadString(ref title)) != MetaIoError.SUCCESS) {
				if (err == MetaIoError.DATA_MISSING) {
					MetaHelper.LogWarn("Missing optional field"+"'DataNotification.title'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError ("Failed read 'DataNotification.title', " + err);
				return err;
			}

			// msg is optional in the same way; missing data ends the read successfully with msg
			// left empty.
			if ((err = reader.ReadString(ref msg)) != MetaIoError.SUCCESS) {
				if (err == MetaIoError.DATA_MISSING) {
					MetaHelper.LogWarn("Missing optional field"+"'DataNotification.msg'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError ("Failed read 'DataNotification.msg', " + err);
				return err;
			}

			return err;
		}

		/// <summary>Gets the fields count.</summary>
		/// <returns>The fields count.</returns>
		public int getFieldsCount ()
		{
			// Seven values: five numbers and two strings, matching writeFields.
			return 7;
		}

		/// <summary>
		/// The strings are copied as references; since .NET strings cannot be changed in place, the
		/// two objects cannot affect each other through them.
		/// </summary>
		public void copyFrom(DataNotification other)
		{
			reset();
			id = other.id;
			payload = other.payload;
			start_stamp = other.start_stamp;
			duration = other.duration;
			arg = other.arg;
			title = other.title;
			msg = other.msg;
		}
	}
}
