/*
 * Defines script step types that derive from ScriptBase and implement IMetaStruct, so each can be
 * written to and read back from a structured data stream. Every class follows the same pattern.
 * write opens an array sized by getFieldsCount, calls writeFields, which emits the ScriptBase
 * fields before this class's own fields in declaration order, and then closes the array. read
 * mirrors this with BeginArray, readFields and EndArray, and readFields calls reset first so every
 * field starts from its declared default. Each step stops at the first non-SUCCESS result and
 * returns that code; copyFrom resets, copies base state, then copies each own field.
 */
namespace game
{

/// <summary>
/// Holds one string, ui_prefab, in addition to the ScriptBase state; its serialized form is the
/// base fields followed by that string.
/// </summary>
public class Script_OpenUI : ScriptBase, IMetaStruct
{
	/// <summary>
	/// Starts as empty rather than null, and reset restores empty, so a new or reset object never
	/// hands WriteString a null.
	/// </summary>
	public string ui_prefab = string.Empty;

	public Script_OpenUI()
	{
	}

	/// <summary>
	/// Hides the ScriptBase member of the same name and holds the same value that CLASS_ID returns;
	/// the two literals must be changed together, or code using the static value and code calling
	/// CLASS_ID on an instance will see different ids.
	/// </summary>
	new public static uint STATIC_CLASS_ID = 62999524;

	public uint CLASS_ID()
	{
		return 62999524;
	}

	public string CLASS_NAME()
	{
		return "Script_OpenUI";
	}

	/// <summary>
	/// Calls base.reset before restoring ui_prefab, so inherited state is cleared as well as this
	/// class's field.
	/// </summary>
	override public void reset()
	{
		base.reset();
		ui_prefab = string.Empty;
	}

	/// <summary>
	/// Frames the object as a single array: BeginArray gets getFieldsCount (1 here), writeFields
	/// fills it, and EndArray closes it. A failing step returns its code at once and skips
	/// EndArray.
	/// </summary>
	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	/// <summary>
	/// Base fields are written before ui_prefab, and readFields decodes in the same order; moving
	/// or adding a write without the matching read change desynchronizes every record of this type.
	/// </summary>
	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteString(ui_prefab)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	/// <summary>
	/// EndArray is attempted only after readFields succeeds; any failure from the three steps is
	/// returned unchanged to the caller.
	/// </summary>
	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	/// <summary>
	/// reset runs first, so after a failed read the unread fields hold defaults rather than
	/// leftovers from an earlier read. A base failure returns without a log line from this class,
	/// while a ui_prefab failure is logged with the field name before returning.
	/// </summary>
	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		if ((err = reader.ReadString(ref ui_prefab)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_OpenUI.ui_prefab', " + err);
			return err;
		}

		return err;
	}

	/// <summary>
	/// Counts only the field declared in this class, not the ScriptBase fields that writeFields
	/// also emits; write passes this number to BeginArray.
	/// </summary>
	override public int getFieldsCount()
	{
		return 1;
	}

	/// <summary>
	/// Resets, lets ScriptBase copy its part, then assigns the string; strings are immutable, so
	/// sharing the reference with other cannot leak later changes. other must not be null.
	/// </summary>
	public void copyFrom(Script_OpenUI other)
	{
		reset();
		base.copyFrom(other);
		ui_prefab = other.ui_prefab;
	}
}

/// <summary>
/// Same layout and methods as Script_OpenUI, one ui_prefab string after the base fields, differing
/// only in its id, its name and the text of its log message.
/// </summary>
public class Script_CloseUI : ScriptBase, IMetaStruct
{
	public string ui_prefab = string.Empty;

	public Script_CloseUI()
	{
	}

	/// <summary>
	/// Must stay equal to the literal returned by CLASS_ID below.
	/// </summary>
	new public static uint STATIC_CLASS_ID = 65893929;

	public uint CLASS_ID()
	{
		return 65893929;
	}

	public string CLASS_NAME()
	{
		return "Script_CloseUI";
	}

	override public void reset()
	{
		base.reset();
		ui_prefab = string.Empty;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	/// <summary>
	/// Base fields first, then ui_prefab, matching the read order in readFields.
	/// </summary>
	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteString(ui_prefab)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	/// <summary>
	/// reset clears ui_prefab before decoding, so a failure in base.readFields leaves it empty.
	/// </summary>
	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		// The log names Script_CloseUI.ui_prefab, so a failed load points at this type rather than
		// at the identically shaped Script_OpenUI.
		if ((err = reader.ReadString(ref ui_prefab)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_CloseUI.ui_prefab', " + err);
			return err;
		}

		return err;
	}

	override public int getFieldsCount()
	{
		return 1;
	}

	/// <summary>
	/// other must not be null; its ui_prefab reference is shared, which is harmless for an
	/// immutable string.
	/// </summary>
	public void copyFrom(Script_CloseUI other)
	{
		reset();
		base.copyFrom(other);
		ui_prefab = other.ui_prefab;
	}
}

/// <summary>
/// Holds two strings, ui_prefab and ui_child, after the base fields.
/// </summary>
public class Script_SelectUIInput : ScriptBase, IMetaStruct
{
	public string ui_prefab = string.Empty;
	public string ui_child = string.Empty;

	public Script_SelectUIInput()
	{
	}

	new public static uint STATIC_CLASS_ID = 60440665;

	public uint CLASS_ID()
	{
		return 60440665;
	}

	public string CLASS_NAME()
	{
		return "Script_SelectUIInput";
	}

	/// <summary>
	/// Both strings return to empty, matching their field initializers.
	/// </summary>
	override public void reset()
	{
		base.reset();
		ui_prefab = string.Empty;
		ui_child = string.Empty;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	/// <summary>
	/// Example: with ui_prefab "A" and ui_child "B", write emits BeginArray(2), the base fields,
	/// "A", "B", then EndArray; readFields restores "A" and then "B" in that order.
	/// </summary>
	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteString(ui_prefab)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteString(ui_child)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		// If ui_prefab fails to read, ui_child is never attempted and stays empty from reset.
		if ((err = reader.ReadString(ref ui_prefab)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_SelectUIInput.ui_prefab', " + err);
			return err;
		}
		if ((err = reader.ReadString(ref ui_child)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_SelectUIInput.ui_child', " + err);
			return err;
		}

		return err;
	}

	/// <summary>
	/// Two, for ui_prefab and ui_child.
	/// </summary>
	override public int getFieldsCount()
	{
		return 2;
	}

	public void copyFrom(Script_SelectUIInput other)
	{
		reset();
		base.copyFrom(other);
		ui_prefab = other.ui_prefab;
		ui_child = other.ui_child;
	}
}

/// <summary>
/// Holds one unsigned integer, enable, after the base fields.
/// </summary>
public class Script_ChangeInput : ScriptBase, IMetaStruct
{
	/// <summary>
	/// A full uint rather than a bool: the writer and reader pass all 32 bits through, so any
	/// value, not only 0 or 1, survives a round trip.
	/// </summary>
	public uint enable = 0;

	public Script_ChangeInput()
	{
	}

	new public static uint STATIC_CLASS_ID = 25922633;

	public uint CLASS_ID()
	{
		return 25922633;
	}

	public string CLASS_NAME()
	{
		return "Script_ChangeInput";
	}

	override public void reset()
	{
		base.reset();
		enable = 0;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	/// <summary>
	/// Uses WriteU32, matched by ReadU32 in readFields; changing the width on one side only would
	/// desynchronize the reader from the stream.
	/// </summary>
	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteU32(enable)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		// On failure enable keeps the 0 set by reset, and the error is logged with the field name.
		if ((err = reader.ReadU32(ref enable)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_ChangeInput.enable', " + err);
			return err;
		}

		return err;
	}

	override public int getFieldsCount()
	{
		return 1;
	}

	public void copyFrom(Script_ChangeInput other)
	{
		reset();
		base.copyFrom(other);
		enable = other.enable;
	}
}

/// <summary>
/// Declares no fields of its own; only ScriptBase state is serialized, still wrapped in an array
/// opened by this class's write.
/// </summary>
public class Script_AggressionSound : ScriptBase, IMetaStruct
{
	public Script_AggressionSound()
	{
	}

	new public static uint STATIC_CLASS_ID = 159394008;

	public uint CLASS_ID()
	{
		return 159394008;
	}

	public string CLASS_NAME()
	{
		return "Script_AggressionSound";
	}

	/// <summary>
	/// Delegates to base.reset because there is no field of its own to restore.
	/// </summary>
	override public void reset()
	{
		base.reset();
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	/// <summary>
	/// Writes the base fields only; the result is whatever base.writeFields returned.
	/// </summary>
	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	/// <summary>
	/// No own fields, so this class logs nothing; a base failure is passed straight back.
	/// </summary>
	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		return err;
	}

	/// <summary>
	/// Zero, the number of fields this class declares.
	/// </summary>
	override public int getFieldsCount()
	{
		return 0;
	}

	public void copyFrom(Script_AggressionSound other)
	{
		reset();
		base.copyFrom(other);
	}
}

/// <summary>
/// Like Script_AggressionSound, a step with no fields of its own whose serialized body is only the
/// ScriptBase fields.
/// </summary>
public class Script_ShowPainScreen : ScriptBase, IMetaStruct
{
	public Script_ShowPainScreen()
	{
	}

	/// <summary>
	/// Must stay equal to the literal in CLASS_ID; it differs from Script_HidePainScreen's id,
	/// which is the only thing besides CLASS_NAME that separates the two types here.
	/// </summary>
	new public static uint STATIC_CLASS_ID = 246730180;

	public uint CLASS_ID()
	{
		return 246730180;
	}

	public string CLASS_NAME()
	{
		return "Script_ShowPainScreen";
	}

	override public void reset()
	{
		base.reset();
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		return err;
	}

	/// <summary>
	/// Zero, so write calls BeginArray(0) before the base fields.
	/// </summary>
	override public int getFieldsCount()
	{
		return 0;
	}

	public void copyFrom(Script_ShowPainScreen other)
	{
		reset();
		base.copyFrom(other);
	}
}

/// <summary>
/// Counterpart of Script_ShowPainScreen with the same empty layout; only CLASS_ID, STATIC_CLASS_ID
/// and CLASS_NAME differ.
/// </summary>
public class Script_HidePainScreen : ScriptBase, IMetaStruct
{
	public Script_HidePainScreen()
	{
	}

	new public static uint STATIC_CLASS_ID = 228641476;

	public uint CLASS_ID()
	{
		return 228641476;
	}

	public string CLASS_NAME()
	{
		return "Script_HidePainScreen";
	}

	override public void reset()
	{
		base.reset();
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	/// <summary>
	/// Resets and reads the base fields; there is nothing else to decode.
	/// </summary>
	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		return err;
	}

	override public int getFieldsCount()
	{
		return 0;
	}

	public void copyFrom(Script_HidePainScreen other)
	{
		reset();
		base.copyFrom(other);
	}
}

/// <summary>
/// Holds an EnumAbility and two unsigned integers, serialized in the order ability, highlight,
/// skip_bot after the base fields.
/// </summary>
public class Script_HighlightAbility : ScriptBase, IMetaStruct
{
	public EnumAbility ability = EnumAbility.NONE;
	/// <summary>
	/// highlight and skip_bot default to 1, not 0, both here and in reset; a read that fails after
	/// the base fields leaves them at 1.
	/// </summary>
	public uint highlight = 1;
	public uint skip_bot = 1;

	public Script_HighlightAbility()
	{
	}

	new public static uint STATIC_CLASS_ID = 268099810;

	public uint CLASS_ID()
	{
		return 268099810;
	}

	public string CLASS_NAME()
	{
		return "Script_HighlightAbility";
	}

	/// <summary>
	/// Restores the same defaults as the field initializers: NONE, 1 and 1.
	/// </summary>
	override public void reset()
	{
		base.reset();
		ability = EnumAbility.NONE;
		highlight = 1;
		skip_bot = 1;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		// The enum is stored as its underlying int via WriteI32, so renumbering EnumAbility
		// members changes the meaning of values already stored.
		if ((err = writer.WriteI32((int)ability)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteU32(highlight)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteU32(skip_bot)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		// Decoded into a temporary int because ReadI32 takes an int by ref; the cast that follows
		// accepts any int, including values with no named EnumAbility member, since C# enum casts
		// do not validate.
		int value0 = 0;
		if ((err = reader.ReadI32(ref value0)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_HighlightAbility.ability', " + err);
			return err;
		}
		ability = (EnumAbility)value0;
		if ((err = reader.ReadU32(ref highlight)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_HighlightAbility.highlight', " + err);
			return err;
		}
		// If highlight fails, skip_bot is not read and keeps its default of 1.
		if ((err = reader.ReadU32(ref skip_bot)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_HighlightAbility.skip_bot', " + err);
			return err;
		}

		return err;
	}

	override public int getFieldsCount()
	{
		return 3;
	}

	public void copyFrom(Script_HighlightAbility other)
	{
		reset();
		base.copyFrom(other);
		ability = other.ability;
		highlight = other.highlight;
		skip_bot = other.skip_bot;
	}
}

/// <summary>
/// Holds a nested ConfTarget, a float, a nested ConfVarName and an int, serialized in that order
/// after the base fields.
/// </summary>
public class Script_CalcPushPos : ScriptBase, IMetaStruct
{
	public ConfTarget pusher = new ConfTarget();
	public float distance = 0;
	public ConfVarName var = new ConfVarName();
	/// <summary>
	/// Defaults to 1 and is stored as a signed 32-bit integer.
	/// </summary>
	public int forward_vec = 1;

	public Script_CalcPushPos()
	{
	}

	new public static uint STATIC_CLASS_ID = 20453921;

	public uint CLASS_ID()
	{
		return 20453921;
	}

	public string CLASS_NAME()
	{
		return "Script_CalcPushPos";
	}

	/// <summary>
	/// Handles the nested objects differently. pusher is replaced with a new ConfTarget on every
	/// call, so an outside reference to the previous pusher stops tracking this object. var is kept
	/// and reset in place, and is created only if it is null.
	/// </summary>
	override public void reset()
	{
		base.reset();
		pusher = new ConfTarget();
		pusher.reset();
		distance = 0f;
		if (var == null)
			var = new ConfVarName();
		var.reset();
		forward_vec = 1;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		// Nested objects serialize through their own write method, and the result is checked like
		// the plain values; their position relative to distance and forward_vec must match
		// readFields.
		if ((err = pusher.write(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteFloat(distance)) != MetaIoError.SUCCESS)
			return err;
		if ((err = var.write(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteI32(forward_vec)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	/// <summary>
	/// Because reset has just run, pusher is a fresh instance and var is non-null when their read
	/// methods are called.
	/// </summary>
	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		if ((err = pusher.read(reader)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_CalcPushPos.pusher', " + err);
			return err;
		}
		if ((err = reader.ReadFloat(ref distance)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_CalcPushPos.distance', " + err);
			return err;
		}
		if ((err = var.read(reader)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_CalcPushPos.var', " + err);
			return err;
		}
		if ((err = reader.ReadI32(ref forward_vec)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_CalcPushPos.forward_vec', " + err);
			return err;
		}

		return err;
	}

	override public int getFieldsCount()
	{
		return 4;
	}

	/// <summary>
	/// reset gives this object a new pusher, so copyFrom fills that instance rather than taking
	/// other's; var is also copied into this object's own instance.
	/// </summary>
	public void copyFrom(Script_CalcPushPos other)
	{
		reset();
		base.copyFrom(other);
		pusher.copyFrom(other.pusher);
		distance = other.distance;
		var.copyFrom(other.var);
		forward_vec = other.forward_vec;
	}
}

/// <summary>
/// Holds an EnumTranslate, two ConfVarName objects and a float, serialized in that order after the
/// base fields.
/// </summary>
public class Script_KeepTranslating : ScriptBase, IMetaStruct
{
	/// <summary>
	/// Defaults to EnumTranslate.FWD_DIST, which reset also restores.
	/// </summary>
	public EnumTranslate type = EnumTranslate.FWD_DIST;
	public ConfVarName param_var = new ConfVarName();
	public ConfVarName param_var2 = new ConfVarName();
	public float distance = 0;

	public Script_KeepTranslating()
	{
	}

	new public static uint STATIC_CLASS_ID = 2703836;

	public uint CLASS_ID()
	{
		return 2703836;
	}

	public string CLASS_NAME()
	{
		return "Script_KeepTranslating";
	}

	/// <summary>
	/// Both ConfVarName objects are reset in place and created only if null, so references to them
	/// stay valid across reset, readFields and copyFrom.
	/// </summary>
	override public void reset()
	{
		base.reset();
		type = EnumTranslate.FWD_DIST;
		if (param_var == null)
			param_var = new ConfVarName();
		param_var.reset();
		if (param_var2 == null)
			param_var2 = new ConfVarName();
		param_var2.reset();
		distance = 0f;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		// type goes out as its underlying int, then the two nested objects in order, then
		// distance; readFields must follow the same sequence.
		if ((err = writer.WriteI32((int)type)) != MetaIoError.SUCCESS)
			return err;
		if ((err = param_var.write(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = param_var2.write(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteFloat(distance)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		// Read through a temporary int and cast, so any stored int becomes an EnumTranslate value,
		// named or not.
		int value0 = 0;
		if ((err = reader.ReadI32(ref value0)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_KeepTranslating.type', " + err);
			return err;
		}
		type = (EnumTranslate)value0;
		if ((err = param_var.read(reader)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_KeepTranslating.param_var', " + err);
			return err;
		}
		// A failure on param_var2 leaves distance at 0 from reset.
		if ((err = param_var2.read(reader)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_KeepTranslating.param_var2', " + err);
			return err;
		}
		if ((err = reader.ReadFloat(ref distance)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_KeepTranslating.distance', " + err);
			return err;
		}

		return err;
	}

	override public int getFieldsCount()
	{
		return 4;
	}

	/// <summary>
	/// Copies param_var and param_var2 into this object's existing instances rather than sharing
	/// other's.
	/// </summary>
	public void copyFrom(Script_KeepTranslating other)
	{
		reset();
		base.copyFrom(other);
		type = other.type;
		param_var.copyFrom(other.param_var);
		param_var2.copyFrom(other.param_var2);
		distance = other.distance;
	}
}

/// <summary>
/// Holds three floats, dest_x, dest_z and time, after the base fields.
/// </summary>
public class Script_TweenMove : ScriptBase, IMetaStruct
{
	public float dest_x = 0;
	public float dest_z = 0;
	public float time = 0;

	public Script_TweenMove()
	{
	}

	new public static uint STATIC_CLASS_ID = 242628969;

	public uint CLASS_ID()
	{
		return 242628969;
	}

	public string CLASS_NAME()
	{
		return "Script_TweenMove";
	}

	/// <summary>
	/// All three floats return to 0.
	/// </summary>
	override public void reset()
	{
		base.reset();
		dest_x = 0f;
		dest_z = 0f;
		time = 0f;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	/// <summary>
	/// Example: dest_x 2, dest_z 5, time 0.5 are written as floats 2, 5, 0.5 in that order, inside
	/// an array opened with BeginArray(3).
	/// </summary>
	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteFloat(dest_x)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteFloat(dest_z)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteFloat(time)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		// Reads stop at the first failure; if dest_z fails, time stays 0 from reset.
		if ((err = reader.ReadFloat(ref dest_x)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_TweenMove.dest_x', " + err);
			return err;
		}
		if ((err = reader.ReadFloat(ref dest_z)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_TweenMove.dest_z', " + err);
			return err;
		}
		if ((err = reader.ReadFloat(ref time)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_TweenMove.time', " + err);
			return err;
		}

		return err;
	}

	override public int getFieldsCount()
	{
		return 3;
	}

	public void copyFrom(Script_TweenMove other)
	{
		reset();
		base.copyFrom(other);
		dest_x = other.dest_x;
		dest_z = other.dest_z;
		time = other.time;
	}
}

/// <summary>
/// Same shape as Script_ChangeInput: one uint enable after the base fields.
/// </summary>
public class Script_BakeGround : ScriptBase, IMetaStruct
{
	/// <summary>
	/// All 32 bits are written and read unchanged; reset restores 0.
	/// </summary>
	public uint enable = 0;

	public Script_BakeGround()
	{
	}

	new public static uint STATIC_CLASS_ID = 244130132;

	public uint CLASS_ID()
	{
		return 244130132;
	}

	public string CLASS_NAME()
	{
		return "Script_BakeGround";
	}

	override public void reset()
	{
		base.reset();
		enable = 0;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteU32(enable)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		// On failure enable stays 0 and the error is logged with the field name.
		if ((err = reader.ReadU32(ref enable)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_BakeGround.enable', " + err);
			return err;
		}

		return err;
	}

	override public int getFieldsCount()
	{
		return 1;
	}

	public void copyFrom(Script_BakeGround other)
	{
		reset();
		base.copyFrom(other);
		enable = other.enable;
	}
}

/// <summary>
/// Holds two floats, size and time, after the base fields.
/// </summary>
public class Script_TweenCamera : ScriptBase, IMetaStruct
{
	public float size = 0;
	public float time = 0;

	public Script_TweenCamera()
	{
	}

	new public static uint STATIC_CLASS_ID = 259895642;

	public uint CLASS_ID()
	{
		return 259895642;
	}

	public string CLASS_NAME()
	{
		return "Script_TweenCamera";
	}

	override public void reset()
	{
		base.reset();
		size = 0f;
		time = 0f;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS)
			return err;
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS)
			return err;
		return writer.EndArray();
	}

	/// <summary>
	/// Example: size 8 and time 1.5 are written as floats 8 then 1.5 inside BeginArray(2);
	/// readFields reads size first, then time.
	/// </summary>
	override public MetaIoError writeFields(IDataWriter writer)
	{
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteFloat(size)) != MetaIoError.SUCCESS)
			return err;
		if ((err = writer.WriteFloat(time)) != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS)
			return err;
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS)
			return err;
		return err;
	}

	override public MetaIoError readFields(IDataReader reader)
	{
		var err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}

		if ((err = reader.ReadFloat(ref size)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_TweenCamera.size', " + err);
			return err;
		}
		// If time fails to read, size already holds its read value while time stays 0 from reset.
		if ((err = reader.ReadFloat(ref time)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_TweenCamera.time', " + err);
			return err;
		}

		return err;
	}

	override public int getFieldsCount()
	{
		return 2;
	}

	/// <summary>
	/// Resets, copies base state, then the two floats.
	/// </summary>
	public void copyFrom(Script_TweenCamera other)
	{
		reset();
		base.copyFrom(other);
		size = other.size;
		time = other.time;
	}
}

} // end namespace game
