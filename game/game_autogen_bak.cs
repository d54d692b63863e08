/*
 * Defines script step records derived from ScriptBase that can be written, read, reset and copied
 * through the IMetaStruct pattern. Each record is stored as one array. write opens it with the
 * count from getFieldsCount, lets writeFields emit whatever the base writes followed by the
 * record's own fields, then closes it. read and readFields walk the same sequence in the same
 * order. readFields calls reset first so a reused instance starts from defaults, and any
 * non-SUCCESS result from the writer or reader stops the method and is returned unchanged.
 * copyFrom also resets, then calls base.copyFrom, then copies the record's own fields, with nested
 * ConfVarName values copied into the target's own instances.
 */
using SCG = System.Collections.Generic;

namespace game
{
	public  partial class Script_SelectNextDungeon :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// The constructor does nothing; starting values come from field initializers, and reset is
		/// not called here.
		/// </summary>
		public   Script_SelectNextDungeon()
		{
		}

		/// <summary>
		/// Holds the same literal that CLASS_ID returns, so the static and instance views of the id
		/// agree only while both numbers are kept identical.
		/// </summary>
		public static uint STATIC_CLASS_ID = 252668193u;
		public uint CLASS_ID() { return 252668193u; }
		/// <summary>
		/// Returns a fixed literal rather than the runtime type name, so renaming the class does
		/// not change what this reports.
		/// </summary>
		public	string CLASS_NAME()
		{
			return "Script_SelectNextDungeon";
		}

		public	override void reset()
		{
			// With no fields of its own, resetting this record is exactly the base reset.
			base.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			// getFieldsCount is 0 here, so BeginArray receives 0; whatever base.writeFields emits
			// is not counted in that number.
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			// writeFields is virtual, so this reaches the most-derived override even if a subclass
			// extends this record.
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			// The EndArray result becomes the return value directly, so a failure while closing
			// the array is still reported to the caller.
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			// Base fields are always written first; readFields reads the base first too, and the
			// two orders must stay matched or every later value lands in the wrong field.
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			return error;
		}

		/// <summary>
		/// Mirrors write: open array, read fields, close array, stopping at the first error without
		/// reading further.
		/// </summary>
		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			// reset runs before anything is read, so values from an earlier use of this instance
			// cannot survive into the new state.
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			return error;
		}

		/// <summary>
		/// Counts only fields declared in this class, which is none.
		/// </summary>
		public	int getFieldsCount()
		{
			return 0;
		}

		public void copyFrom( Script_SelectNextDungeon other )
		{
			// Resetting before base.copyFrom means the result depends on other alone, not on this
			// instance's prior state.
			reset();
			base.copyFrom( other );
		}
	}
	public  partial class Script_UseAbility :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Written and read as an unsigned 32-bit value, so any value from 0 to 4294967295
		/// round-trips; reset sets it to 0.
		/// </summary>
		public uint slot_num;

		public   Script_UseAbility()
		{
		}

		public static uint STATIC_CLASS_ID = 54693729u;
		public uint CLASS_ID() { return 54693729u; }
		public	string CLASS_NAME()
		{
			return "Script_UseAbility";
		}

		public	override void reset()
		{
			base.reset();
			// The own field is cleared after base.reset, so a base reset cannot leave slot_num
			// stale.
			slot_num = 0U;
		}

		public	MetaIoError write( IDataWriter writer )
		{
			// BeginArray receives 1 for the single own field; for slot_num = 7 the output is
			// BeginArray(1), base fields, U32 7, EndArray.
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// This write happens only after the base fields succeeded; a base failure skips it
			// entirely.
			error = writer.WriteU32(slot_num);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			// The reader fills slot_num through ref; on failure the field keeps the 0 that reset
			// gave it.
			fieldError = reader.ReadU32(ref slot_num);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				// Only own-field failures are logged here, naming class and field; a failure
				// inside base.readFields is returned above without a log line from this class.
				MetaHelper.LogError("Failed read 'Script_UseAbility.slot_num', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			// Must equal the number of own values writeFields emits after the base, since it is
			// the count handed to BeginArray.
			return 1;
		}

		public void copyFrom( Script_UseAbility other )
		{
			reset();
			base.copyFrom( other );
			// other must be non-null, because this line dereferences it after base.copyFrom has
			// already run.
			slot_num = other.slot_num;
		}
	}
	public  partial class Script_IsInventoryAboutToBeFull :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Stored as a float and written with WriteFloat; this code applies no clamping or range
		/// check, so any float value is written as is.
		/// </summary>
		public float fullness_percent;

		public   Script_IsInventoryAboutToBeFull()
		{
		}

		public static uint STATIC_CLASS_ID = 83356060u;
		public uint CLASS_ID() { return 83356060u; }
		public	string CLASS_NAME()
		{
			return "Script_IsInventoryAboutToBeFull";
		}

		public	override void reset()
		{
			base.reset();
			// Default after reset is 0.0f, which is also what remains if reading this field fails.
			fullness_percent = 0.0f;
		}

		public	MetaIoError write( IDataWriter writer )
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// Emitted after the base fields, and readFields reads it in the same position.
			error = writer.WriteFloat(fullness_percent);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			// Read by ref directly into the field; a failure logs the field name and returns the
			// reader's error.
			fieldError = reader.ReadFloat(ref fullness_percent);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_IsInventoryAboutToBeFull.fullness_percent', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom( Script_IsInventoryAboutToBeFull other )
		{
			reset();
			base.copyFrom( other );
			// A plain value copy; the two instances share nothing afterward.
			fullness_percent = other.fullness_percent;
		}
	}
	public  partial class Script_ClickTownObject :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Starts as the empty string, and reset restores the same value, so a fresh instance and a
		/// reset one look alike.
		/// </summary>
		public string scene_path = string.Empty;

		public   Script_ClickTownObject()
		{
		}

		public static uint STATIC_CLASS_ID = 175169326u;
		public uint CLASS_ID() { return 175169326u; }
		public	string CLASS_NAME()
		{
			return "Script_ClickTownObject";
		}

		public	override void reset()
		{
			base.reset();
			scene_path = string.Empty;
		}

		public	MetaIoError write( IDataWriter writer )
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// Written as one string value following the base fields; readFields expects it at
			// exactly this point.
			error = writer.WriteString(scene_path);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			// ReadString receives the field by ref, so the reader can replace the string object
			// stored in scene_path.
			fieldError = reader.ReadString(ref scene_path);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_ClickTownObject.scene_path', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom( Script_ClickTownObject other )
		{
			reset();
			base.copyFrom( other );
			// The string reference is shared with other, which is harmless because .NET strings
			// are immutable.
			scene_path = other.scene_path;
		}
	}
	public  partial class Script_SelectItemToSell :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Created by the initializer; reset also recreates it when null, so writeFields and
		/// readFields can call it without a null check.
		/// </summary>
		public ConfVarName out_var  = new ConfVarName();

		public   Script_SelectItemToSell()
		{
		}

		public static uint STATIC_CLASS_ID = 160075105u;
		public uint CLASS_ID() { return 160075105u; }
		public	string CLASS_NAME()
		{
			return "Script_SelectItemToSell";
		}

		public	override void reset()
		{
			base.reset();
			// Guards against a null assigned from outside, so the reset on the next line always
			// has an instance.
			if ( out_var == null ) {
				out_var = new ConfVarName();
			}
			out_var.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// The nested value writes itself with its own write method, so its encoding is decided
			// by ConfVarName and sits inside this record's array.
			error = out_var.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			// Besides clearing old data, this reset guarantees out_var is non-null before
			// out_var.read is called.
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			// A failure inside the nested read is logged under this class's field name, so the log
			// shows which record held the bad value.
			fieldError = out_var.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_SelectItemToSell.out_var', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom( Script_SelectItemToSell other )
		{
			reset();
			base.copyFrom( other );
			// Copies into this instance's own out_var rather than taking other's reference, so
			// later changes to one do not show in the other.
			out_var.copyFrom(other.out_var);
		}
	}
	public  partial class Script_CommitNewPlayer :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Like the other field-free records, this holds no state beyond what ScriptBase keeps.
		/// </summary>
		public   Script_CommitNewPlayer()
		{
		}

		public static uint STATIC_CLASS_ID = 21909838u;
		public uint CLASS_ID() { return 21909838u; }
		public	string CLASS_NAME()
		{
			return "Script_CommitNewPlayer";
		}

		public	override void reset()
		{
			base.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			// Passes 0 as the count, since the only content can come from base.writeFields.
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			// The reset call is kept even with no own fields, because it is virtual and a subclass
			// override would still need it.
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			// Zero own fields; keep this in step with writeFields if a field is ever added.
			return 0;
		}

		public void copyFrom( Script_CommitNewPlayer other )
		{
			reset();
			// Nothing beyond the base is copied.
			base.copyFrom( other );
		}
	}
	public  partial class Script_OpenRateGameUI :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// A nested ConfVarName that is written and read as one unit after the base fields.
		/// </summary>
		public ConfVarName later_var  = new ConfVarName();

		public   Script_OpenRateGameUI()
		{
		}

		public static uint STATIC_CLASS_ID = 42365084u;
		public uint CLASS_ID() { return 42365084u; }
		public	string CLASS_NAME()
		{
			return "Script_OpenRateGameUI";
		}

		public	override void reset()
		{
			base.reset();
			// Recreates the instance only when null; otherwise the existing object is reset in
			// place, keeping any outside references to it valid.
			if ( later_var == null ) {
				later_var = new ConfVarName();
			}
			later_var.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// Own data for this record is exactly this nested value, matching the count of 1.
			error = later_var.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			// Read into the instance that reset just made sure exists.
			fieldError = later_var.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_OpenRateGameUI.later_var', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom( Script_OpenRateGameUI other )
		{
			reset();
			base.copyFrom( other );
			// Copies content into this record's own later_var, so other.later_var is not shared.
			later_var.copyFrom(other.later_var);
		}
	}
	public  partial class Script_OpenFriendInfoUI :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Carries no fields of its own, so its whole serialized form is whatever the base emits
		/// inside an array declared with count 0.
		/// </summary>
		public   Script_OpenFriendInfoUI()
		{
		}

		public static uint STATIC_CLASS_ID = 252479377u;
		public uint CLASS_ID() { return 252479377u; }
		public	string CLASS_NAME()
		{
			return "Script_OpenFriendInfoUI";
		}

		public	override void reset()
		{
			// Only the base reset is needed here.
			base.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			// Zero own fields, so the count passed to BeginArray is 0.
			return 0;
		}

		public void copyFrom( Script_OpenFriendInfoUI other )
		{
			reset();
			base.copyFrom( other );
		}
	}
	public  partial class Script_POI_Find :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Written before var; reset restores the empty string.
		/// </summary>
		public string path = string.Empty;
		/// <summary>
		/// Nested value kept non-null by the initializer and by reset.
		/// </summary>
		public ConfVarName var  = new ConfVarName();

		public   Script_POI_Find()
		{
		}

		public static uint STATIC_CLASS_ID = 102408304u;
		public uint CLASS_ID() { return 102408304u; }
		public	string CLASS_NAME()
		{
			return "Script_POI_Find";
		}

		public	override void reset()
		{
			base.reset();
			// Clears path before var is handled, though the two fields do not depend on each
			// other.
			path = string.Empty;
			if ( var == null ) {
				var = new ConfVarName();
			}
			var.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// The order is path then var; BeginArray(2) frames base fields, the string, then the
			// nested value.
			error = writer.WriteString(path);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = var.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			// If this read fails, var is never read and keeps its reset state.
			fieldError = reader.ReadString(ref path);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_Find.path', " + error);
				return error;
			}
			// Reached only after path was read, so a failure here leaves path filled but var at
			// defaults.
			fieldError = var.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_Find.var', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			// Two own fields, path and var.
			return 2;
		}

		public void copyFrom( Script_POI_Find other )
		{
			reset();
			base.copyFrom( other );
			// The string reference is shared and var is copied by content, so no mutable object is
			// shared between the two records.
			path = other.path;
			var.copyFrom(other.var);
		}
	}
	public  partial class Script_POI_GetGoPos :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Written first among the own fields, ahead of var.
		/// </summary>
		public ConfVarName poi  = new ConfVarName();
		public ConfVarName var  = new ConfVarName();

		public   Script_POI_GetGoPos()
		{
		}

		public static uint STATIC_CLASS_ID = 120044630u;
		public uint CLASS_ID() { return 120044630u; }
		public	string CLASS_NAME()
		{
			return "Script_POI_GetGoPos";
		}

		public	override void reset()
		{
			base.reset();
			// Each nested field gets its own null guard, so either can be restored independently.
			if ( poi == null ) {
				poi = new ConfVarName();
			}
			poi.reset();
			if ( var == null ) {
				var = new ConfVarName();
			}
			var.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// poi is written before var, and readFields reads them in that order; swapping one
			// side alone shifts both values.
			error = poi.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = var.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			// A poi read failure returns at once, leaving var untouched at its reset state.
			fieldError = poi.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_GetGoPos.poi', " + error);
				return error;
			}
			// On failure here, poi already holds the value just read, so the caller sees a partly
			// filled record together with the error.
			fieldError = var.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_GetGoPos.var', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			// Two own fields, matching the two nested writes.
			return 2;
		}

		public void copyFrom( Script_POI_GetGoPos other )
		{
			reset();
			base.copyFrom( other );
			// Both nested fields are copied by content into this record's own instances.
			poi.copyFrom(other.poi);
			var.copyFrom(other.var);
		}
	}
	public  partial class Script_POI_GetGoRot :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Same shape as the previous record: two nested ConfVarName values, poi first.
		/// </summary>
		public ConfVarName poi  = new ConfVarName();
		public ConfVarName var  = new ConfVarName();

		public   Script_POI_GetGoRot()
		{
		}

		public static uint STATIC_CLASS_ID = 180878747u;
		public uint CLASS_ID() { return 180878747u; }
		public	string CLASS_NAME()
		{
			return "Script_POI_GetGoRot";
		}

		public	override void reset()
		{
			base.reset();
			// reset leaves both nested fields non-null, which the unguarded write and read calls
			// below rely on.
			if ( poi == null ) {
				poi = new ConfVarName();
			}
			poi.reset();
			if ( var == null ) {
				var = new ConfVarName();
			}
			var.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// Emitted as base fields, poi, var, framed by BeginArray(2).
			error = poi.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = var.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			// Read order must match the write order above: poi first.
			fieldError = poi.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_GetGoRot.poi', " + error);
				return error;
			}
			fieldError = var.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_GetGoRot.var', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			// Count of own fields is 2.
			return 2;
		}

		public void copyFrom( Script_POI_GetGoRot other )
		{
			reset();
			base.copyFrom( other );
			// Content copies, in the same order as the serialized fields.
			poi.copyFrom(other.poi);
			var.copyFrom(other.var);
		}
	}
	public  partial class Script_POI_SetOccupation :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// An unsigned byte, so only values 0 to 255 can be held and written; reset sets it to 0.
		/// </summary>
		public byte set;
		public ConfVarName poi  = new ConfVarName();

		public   Script_POI_SetOccupation()
		{
		}

		public static uint STATIC_CLASS_ID = 1076476u;
		public uint CLASS_ID() { return 1076476u; }
		public	string CLASS_NAME()
		{
			return "Script_POI_SetOccupation";
		}

		public	override void reset()
		{
			base.reset();
			if ( poi == null ) {
				poi = new ConfVarName();
			}
			poi.reset();
			// set is cleared after poi, following the order of the serialized fields rather than
			// declaration order.
			set = (byte)0;
		}

		public	MetaIoError write( IDataWriter writer )
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// The stream holds poi before set even though set is declared first; readFields
			// follows this written order, not declaration order.
			error = poi.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = writer.WriteU8(set);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			fieldError = poi.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_SetOccupation.poi', " + error);
				return error;
			}
			// Read by ref after poi succeeded; a failure leaves set at 0 while poi keeps its read
			// value.
			fieldError = reader.ReadU8(ref set);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_SetOccupation.set', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			// Two own fields, poi and set.
			return 2;
		}

		public void copyFrom( Script_POI_SetOccupation other )
		{
			reset();
			base.copyFrom( other );
			poi.copyFrom(other.poi);
			// Byte value copy after the nested content copy.
			set = other.set;
		}
	}
	public  partial class Script_POI_ArrangeMeetPoint :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// First of three own fields; the serialized order is poi, path, var_poi2.
		/// </summary>
		public ConfVarName poi  = new ConfVarName();
		public string path = string.Empty;
		public ConfVarName var_poi2  = new ConfVarName();

		public   Script_POI_ArrangeMeetPoint()
		{
		}

		public static uint STATIC_CLASS_ID = 68089687u;
		public uint CLASS_ID() { return 68089687u; }
		public	string CLASS_NAME()
		{
			return "Script_POI_ArrangeMeetPoint";
		}

		public	override void reset()
		{
			// base.reset runs before the own fields are cleared, matching the other records.
			base.reset();
			if ( poi == null ) {
				poi = new ConfVarName();
			}
			poi.reset();
			path = string.Empty;
			if ( var_poi2 == null ) {
				var_poi2 = new ConfVarName();
			}
			var_poi2.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			// BeginArray receives 3, and the array then holds the base fields, poi, path and
			// var_poi2 in that order.
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			// Each of the three writes stops at the first failure, so output after a failed write
			// is incomplete and the error is returned.
			error = poi.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = writer.WriteString(path);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = var_poi2.write(writer);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			fieldError = poi.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_ArrangeMeetPoint.poi', " + error);
				return error;
			}
			// Read between the two nested values; a failure here means var_poi2 is never read.
			fieldError = reader.ReadString(ref path);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_ArrangeMeetPoint.path', " + error);
				return error;
			}
			// If this last read fails, poi and path already hold read values while var_poi2 stays
			// at defaults.
			fieldError = var_poi2.read(reader);
			error = fieldError;
			if (fieldError != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_POI_ArrangeMeetPoint.var_poi2', " + error);
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			// Three own fields; this must match the three writes in writeFields.
			return 3;
		}

		public void copyFrom( Script_POI_ArrangeMeetPoint other )
		{
			reset();
			base.copyFrom( other );
			// poi and var_poi2 are copied by content, and path by reference, which is harmless for
			// an immutable string.
			poi.copyFrom(other.poi);
			path = other.path;
			var_poi2.copyFrom(other.var_poi2);
		}
	}
	public  partial class Script_StrangerRemove :  ScriptBase, IMetaStruct
	{
		/// <summary>
		/// No fields of its own; like the other field-free records, its serialized form is an array
		/// declared with count 0 around the base fields.
		/// </summary>
		public   Script_StrangerRemove()
		{
		}

		public static uint STATIC_CLASS_ID = 29385867u;
		public uint CLASS_ID() { return 29385867u; }
		public	string CLASS_NAME()
		{
			return "Script_StrangerRemove";
		}

		public	override void reset()
		{
			base.reset();
		}

		public	MetaIoError write( IDataWriter writer )
		{
			// getFieldsCount gives 0 here, so the declared count covers no own values.
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = this.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return writer.EndArray();
		}

		public	override MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = base.writeFields( writer );
			if ( error != MetaIoError.SUCCESS ) {
				return error;
			}
			return error;
		}

		public	MetaIoError read( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = readFields(reader);
			if ( error != MetaIoError.SUCCESS ) { return error; }
			error = reader.EndArray();
			if ( error != MetaIoError.SUCCESS ) { return error; }
			return error;
		}

		public	override MetaIoError readFields( IDataReader reader )
		{
			MetaIoError error = MetaIoError.SUCCESS;
			// Resets through the virtual reset before reading the base, the same order every
			// record in this file uses.
			reset();
			MetaIoError fieldError = base.readFields(reader);
			error = fieldError;
			if ( fieldError != MetaIoError.SUCCESS ) {
				return error;
			}
			return error;
		}

		public	int getFieldsCount()
		{
			// Zero own fields.
			return 0;
		}

		public void copyFrom( Script_StrangerRemove other )
		{
			reset();
			// Copying is entirely the base's work for this record.
			base.copyFrom( other );
		}
	}
}
