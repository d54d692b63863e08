/*
 * Carries an int and a string with no base class and serialises them as a two-entry array. write
 * emits the header from getFieldsCount, then the int before the string. readFields resets the
 * object and reads both back in that order. copyFrom resets and then assigns both fields, sharing
 * the string instance, which is harmless for an immutable string.
 */
namespace game
{
// =============  MetaTestStructSub  =============
public class MetaTestStructSub : IMetaStruct
{
	public int	int_field_sub;
	public string	str_field_sub = string.Empty;

	/// <summary>
	/// CLASS_ID returns this same value, so a change to one needs the same change to the other.
	/// </summary>
	public static readonly uint	STATIC_CLASS_ID = 255949156U;

	public uint CLASS_ID() { return 255949156U; }
	public string CLASS_NAME() { return "MetaTestStructSub"; }

	public void	reset() {
		this.int_field_sub = 0;
		this.str_field_sub = string.Empty;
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
		if ((res = writer.WriteI32(int_field_sub)) != MetaIoError.SUCCESS) return res;
		if ((res = writer.WriteString(str_field_sub)) != MetaIoError.SUCCESS) return res;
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
		// Resetting first means that if the int read fails, str_field_sub is still the empty
		// string from reset, never a value from an earlier read.
		reset();

		MetaIoError e_fld_int_field_sub = reader.ReadI32(ref int_field_sub);
		res = e_fld_int_field_sub;
		if (e_fld_int_field_sub != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'MetaTestStructSub.int_field_sub', " + res);
			return res;
		}

		MetaIoError e_fld_str_field_sub = reader.ReadString(ref str_field_sub);
		res = e_fld_str_field_sub;
		if (e_fld_str_field_sub != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'MetaTestStructSub.str_field_sub', " + res);
			return res;
		}


		return res;
	}  //	public MetaIoError	readFields(IDataReader reader)

	/// <summary>
	/// Must equal the number of values writeFields emits: the int and the string.
	/// </summary>
	public int getFieldsCount() { return 2; }

	public void copyFrom(MetaTestStructSub other) {
		this.reset();
		int_field_sub = other.int_field_sub;
		str_field_sub = other.str_field_sub;
	}
}  // public class MetaTestStructSub : IMetaStruct


} // namespace game
