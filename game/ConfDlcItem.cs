/*
 * Carries one entry's dlc and path strings with crc, version and size numbers, serialized as a
 * flat array of five values whose order in writeFields and readFields must match. There are no
 * nested objects or lists, so reset sets scalar defaults and copyFrom is a field-by-field
 * assignment.
 */
namespace game
{
public class ConfDlcItem : IMetaStruct
{ 
 	public string dlc = string.Empty;
	public string path = string.Empty;
	public int crc;
	public int version;
	public uint size;
public ConfDlcItem() {
}
public static uint STATIC_CLASS_ID = 157918239;
public uint CLASS_ID() {return 157918239;}
public string CLASS_NAME() {return "ConfDlcItem";}
public void reset() {
	dlc = string.Empty;
	path = string.Empty;
	crc = 0;
	version = 0;
	size = 0;
}
public MetaIoError write(IDataWriter writer) {
	MetaIoError er = writer.BeginArray(getFieldsCount());
	if (er != MetaIoError.SUCCESS) return er;
	er = writeFields(writer);
	if (er != MetaIoError.SUCCESS) return er;
	return writer.EndArray();
}
public MetaIoError writeFields(IDataWriter writer) {
	MetaIoError er = MetaIoError.SUCCESS;
	if((er = writer.WriteString(dlc)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteString(path)) != MetaIoError.SUCCESS) return er;
	// crc and version are written as signed 32-bit values and size as unsigned; readFields uses
	// the matching ReadI32 and ReadU32, and changing the width on one side alone would misread
	// every following value.
	if((er = writer.WriteI32(crc)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteI32(version)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU32(size)) != MetaIoError.SUCCESS) return er;
return er;
}
public MetaIoError read(IDataReader reader) {
	MetaIoError er = MetaIoError.SUCCESS;
	er = reader.BeginArray();
	if (er != MetaIoError.SUCCESS) return er;
	er = readFields(reader);
	if (er != MetaIoError.SUCCESS) return er;
	er = reader.EndArray();
	if (er != MetaIoError.SUCCESS) return er;
	return er;
}
public MetaIoError readFields(IDataReader reader) {
	MetaIoError er = MetaIoError.SUCCESS;
	// Sets defaults first, so a failure partway through leaves the remaining fields at zero or
	// empty.
	reset();
	if((er = reader.ReadString(ref dlc)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcItem.dlc', " + er); return er;	}
	if((er = reader.ReadString(ref path)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcItem.path', " + er); return er;	}
	if((er = reader.ReadI32(ref crc)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcItem.crc', " + er); return er;	}
	if((er = reader.ReadI32(ref version)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcItem.version', " + er); return er;	}
	if((er = reader.ReadU32(ref size)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcItem.size', " + er); return er;	}
return er;
}
public int getFieldsCount() {
return 5;
}
/// <summary>
/// other must not be null; strings are shared, which is harmless because they are immutable.
/// </summary>
public void copyFrom(ConfDlcItem other) {
	reset();
	dlc = other.dlc;
	path = other.path;
	crc = other.crc;
	version = other.version;
	size = other.size;
return;
}

} // proto
}
