/*
 * Holds the settings of script steps (bubble speech, unit changes, weapon ability use, party,
 * item, object and equip checks) and moves them to and from an IDataWriter or IDataReader. Each
 * class extends ScriptBase and follows one pattern. write opens an array sized by getFieldsCount,
 * lets writeFields emit ScriptBase's fields and then the class's own fields in a fixed order, and
 * closes the array; read and readFields mirror this. readFields always calls reset first, so after
 * a failed read the fields before the failure hold read values and the rest hold defaults.
 * copyFrom also starts from reset, then copies the base fields and then each own field.
 */
using System.Collections.Generic;

namespace game
{
	// Says in a bubble, waits if needed
	public class Script_SaySimple : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// CLASS_ID returns this same number as a literal rather than reading this field, so the
		/// two must be changed together.
		/// </summary>
		public static uint STATIC_CLASS_ID = 131797950;

		public float ttl = 0f;
		public ConfPosition pos = new ConfPosition();
		/// <summary>
		/// _msg and __msg are two sources for one message; the msg getter prefers _msg whenever it
		/// has any characters.
		/// </summary>
		public string _msg = string.Empty;
		/// <summary>
		/// Defaults to 1, not 0, both here and in reset.
		/// </summary>
		public float dir = 1;
		/// <summary>
		/// List form of the message, used by msg only when _msg has zero length; serialized after
		/// dir as a nested array of strings.
		/// </summary>
		public List<string> __msg = new List<string> ();
		/// <summary>
		/// If _msg has characters, the getter passes it through MetaHelper.L_T and ignores __msg;
		/// otherwise it hands the whole list to MetaHelper.L_FromList. The setter writes only _msg
		/// and leaves __msg as it is, so assigning a zero-length string makes the getter fall back
		/// to the list.
		/// </summary>
		public string msg { get { return _msg.Length > 0 ? MetaHelper.L_T(_msg) : MetaHelper.L_FromList(__msg); } set { _msg = value;} }
		

		/// <summary>
		/// Type number for this step; it must stay equal to STATIC_CLASS_ID.
		/// </summary>
		public uint CLASS_ID()
		{
			return 131797950;
		}

		/// <summary>
		/// Returns the name as a literal, so renaming the class does not change this value.
		/// </summary>
		public string CLASS_NAME()
		{
			return "Script_SaySimple";
		}

		/// <summary>
		/// Restores the initializer defaults. pos is replaced by a fresh ConfPosition, while __msg
		/// keeps its list object and is only emptied (created first if null), so other code holding
		/// that list sees it cleared.
		/// </summary>
		public void reset()
		{
			base.reset();
			
			pos = new ConfPosition();
			pos.reset();
			_msg = string.Empty;
			ttl = 0;
			dir = 1;
			if(__msg == null)
				__msg = new List<string>();
			__msg.Clear();
		}

		/// <summary>
		/// Frames the fields in one array whose declared size comes from getFieldsCount. The first
		/// non-SUCCESS code is returned, and EndArray is reached only when both earlier steps
		/// succeed.
		/// </summary>
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		/// <summary>
		/// The order here is the stored layout: base fields, pos, _msg, ttl, dir, then __msg as a
		/// nested array. readFields reads in exactly this order, so any new field or reordering
		/// must be made in both.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = pos.write(writer)) != MetaIoError.SUCCESS)
				return error;
			// Only the raw _msg is stored, not the value the msg getter produces.
			if ((error = writer.WriteString(_msg)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteFloat(ttl)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteFloat(dir)) != MetaIoError.SUCCESS)
				return error;
			// A null list is written as an array of size 0, and the loop below then writes
			// nothing.
			if ((error = writer.BeginArray(__msg != null ? __msg.Count : 0)) != MetaIoError.SUCCESS)
				return error;
			for (int i = 0; __msg != null && i < __msg.Count; ++i) {
				if ((error = writer.WriteString(__msg[i])) != MetaIoError.SUCCESS)
					return error;
			}
			if ((error = writer.EndArray()) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		/// <summary>
		/// Counterpart of write: consumes the opening array marker, the fields and the closing
		/// marker, stopping at the first error.
		/// </summary>
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		/// <summary>
		/// Starts with reset so values from an earlier read never carry over; this matters for
		/// __msg, which is only appended to below.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			if ((error = pos.read(reader)) != MetaIoError.SUCCESS) {
				// Each failed field is logged with its class and field name, and the error code is
				// returned unchanged.
				MetaHelper.LogError("Failed read 'Script_SaySimple.pos', " + error);
				return error;
			}
			if ((error = reader.ReadString(ref _msg)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_SaySimple._msg', " + error);
				return error;
			}
			if ((error = reader.ReadFloat(ref ttl)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_SaySimple.ttl', " + error);
				return error;
			}
			if ((error = reader.ReadFloat(ref dir)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_SaySimple.dir', " + error);
				return error;
			}
			// __msg is stored as a nested array, so it needs its own BeginArray/EndArray pair
			// inside the outer one.
			if ((error = reader.BeginArray()) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_SaySimple.__msg.BeginArray', " + error);
				return error;
			}
			{
				int __msg_Count = 0;
				error = reader.GetArraySize(ref __msg_Count);
				if (error != MetaIoError.SUCCESS)
					return error;
				// Grows capacity once up front. For example, a size of 3 with capacity 0 sets
				// capacity to 3, so the three Adds below do not reallocate. A size of 0 or less
				// skips both this step and the loop.
				if(__msg.Capacity < __msg_Count)
					__msg.Capacity = __msg_Count;
				// Counts down the reported size and reads one string per pass; if a string fails
				// to read, the strings read before it stay in __msg.
				while (__msg_Count > 0) {
					string v = string.Empty;
					if ((error = reader.ReadString(ref v)) != MetaIoError.SUCCESS) {
						MetaHelper.LogError("Failed read 'Script_SaySimple.__msg.[]', " + error);
						return error;
					}
					__msg.Add(v);
					--__msg_Count;
				}
			}
			if ((error = reader.EndArray()) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_SaySimple.__msg.EndArray', " + error);
				return error;
			}
			return error;
		}

		/// <summary>
		/// Counts the five fields this class writes itself (pos, _msg, ttl, dir, __msg); the fields
		/// written by base.writeFields are not included in this number.
		/// </summary>
		public int getFieldsCount()
		{
			return 
				5;
		}

		/// <summary>
		/// reset empties __msg first, so the loop appends to an empty list and ends with exactly
		/// other's entries, in order, in a list object separate from other's. If other's list is
		/// null, this list stays empty.
		/// </summary>
		public void copyFrom(Script_SaySimple other)
		{
			reset();
			// Base fields are copied after reset so that reset cannot wipe them.
			base.copyFrom(other);
			pos.copyFrom(other.pos);
			_msg = other._msg;
			ttl = other.ttl;
			dir = other.dir;
			if(other.__msg != null)
			{
				for(int i = 0; i < other.__msg.Count; ++i)
					__msg.Add(other.__msg[i]);
			}

		}
	}

	// Changes the parameters of the unit.
	public class Script_UnitChange : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 6461787;

		public ConfTarget unit = new ConfTarget();
		public ConfTarget set_target = new ConfTarget();
		public ConfPosition go_pos = new ConfPosition();
		public ConfPosition pos = new ConfPosition();
		/// <summary>
		/// screen_check, is_collideable and active default to -1 rather than 0, here and in reset,
		/// and are stored as signed 32-bit integers.
		/// </summary>
		public int screen_check = -1;
		public int is_collideable = -1;
		public ConfUnitFlags flags = new ConfUnitFlags();
		/// <summary>
		/// Serialized as its underlying int value.
		/// </summary>
		public EnumParty party = EnumParty.NONE;
		public uint kill = 0;
		public int active = -1;

		public uint CLASS_ID()
		{
			return 6461787;
		}

		public string CLASS_NAME()
		{
			return "Script_UnitChange";
		}

		/// <summary>
		/// The four ConfTarget and ConfPosition fields are replaced by new objects, while flags is
		/// reused (created only if null) and reset in place.
		/// </summary>
		public void reset()
		{
			base.reset();
			
			unit = new ConfTarget();
			unit.reset();
			set_target = new ConfTarget();
			set_target.reset();
			go_pos = new ConfPosition();
			go_pos.reset();
			pos = new ConfPosition();
			pos.reset();
			screen_check = -1;
			is_collideable = -1;
			if(flags == null)
				flags = new ConfUnitFlags();
			flags.reset();
			party = EnumParty.NONE;
			kill = 0;
			active = -1;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		/// <summary>
		/// Ten fields follow the base fields in declaration order. readFields must read them in the
		/// same order and with the same widths: I32 for the -1-defaulted ints and party, U32 for
		/// kill.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = unit.write(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = set_target.write(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = go_pos.write(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = pos.write(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteI32(screen_check)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteI32(is_collideable)) != MetaIoError.SUCCESS)
				return error;
			if ((error = flags.write(writer)) != MetaIoError.SUCCESS)
				return error;
			// party goes out as its int value and comes back through a cast in readFields.
			if ((error = writer.WriteI32((int)party)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteU32(kill)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteI32(active)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		/// <summary>
		/// Reads in the exact order of writeFields. A nested object that fails, for example go_pos,
		/// leaves pos through active at their reset values.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			if ((error = unit.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitChange.unit', " + error);
				return error;
			}
			if ((error = set_target.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitChange.set_target', " + error);
				return error;
			}
			if ((error = go_pos.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitChange.go_pos', " + error);
				return error;
			}
			if ((error = pos.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitChange.pos', " + error);
				return error;
			}
			if ((error = reader.ReadI32(ref screen_check)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitChange.screen_check', " + error);
				return error;
			}
			if ((error = reader.ReadI32(ref is_collideable)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitChange.is_collideable', " + error);
				return error;
			}
			if ((error = flags.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitChange.flags', " + error);
				return error;
			}
			{
				// The enum is read into a temporary int and then cast. A C# enum cast accepts any
				// int, so a value that matches no named EnumParty member is stored as it is.
				int v = 0;
				if ((error = reader.ReadI32(ref v)) != MetaIoError.SUCCESS) {
					MetaHelper.LogError("Failed read 'Script_UnitChange.party', " + error);
					return error;
				}
				party = (EnumParty)v;
			}
			if ((error = reader.ReadU32(ref kill)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitChange.kill', " + error);
				return error;
			}
			if ((error = reader.ReadI32(ref active)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitChange.active', " + error);
				return error;
			}
			return error;
		}

		/// <summary>
		/// Matches the ten own fields; update it together with writeFields and readFields.
		/// </summary>
		public int getFieldsCount()
		{
			return 
				10;
		}

		/// <summary>
		/// Nested targets, positions and flags are copied through their own copyFrom into the
		/// objects that reset just created, so this instance keeps its own nested objects instead
		/// of taking other's references.
		/// </summary>
		public void copyFrom(Script_UnitChange other)
		{
			reset();
			base.copyFrom(other);
			unit.copyFrom(other.unit);
			set_target.copyFrom(other.set_target);
			go_pos.copyFrom(other.go_pos);
			pos.copyFrom(other.pos);
			screen_check = other.screen_check;
			is_collideable = other.is_collideable;
			flags.copyFrom(other.flags);
			party = other.party;
			kill = other.kill;
			active = other.active;
		}
	}

	// Uses unit's weapons ability by index
	public class Script_UseWeaponAbility : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 161448868;

		public uint index = 0;
		/// <summary>
		/// Stored as a single unsigned byte; the initializer and reset both set it to 0.
		/// </summary>
		public byte find_valid_index = 0;

		public uint CLASS_ID()
		{
			return 161448868;
		}

		public string CLASS_NAME()
		{
			return "Script_UseWeaponAbility";
		}

		public void reset()
		{
			base.reset();
			
			index = 0;
			find_valid_index = 0;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		/// <summary>
		/// index is written as U32 and then find_valid_index as U8; these widths must match the
		/// ReadU32 and ReadU8 calls in readFields.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteU32(index)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteU8(find_valid_index)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		/// <summary>
		/// Reads index and then find_valid_index after the base fields; if index fails,
		/// find_valid_index keeps its reset value of 0.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			if ((error = reader.ReadU32(ref index)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UseWeaponAbility.index', " + error);
				return error;
			}
			if ((error = reader.ReadU8(ref find_valid_index)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UseWeaponAbility.find_valid_index', " + error);
				return error;
			}
			return error;
		}

		/// <summary>
		/// Two own fields: index and find_valid_index.
		/// </summary>
		public int getFieldsCount()
		{
			return 
				2;
		}

		public void copyFrom(Script_UseWeaponAbility other)
		{
			reset();
			base.copyFrom(other);
			index = other.index;
			find_valid_index = other.find_valid_index;
		}
	}

	// Removes unit from friends of another unit
	public class Script_FriendRemove : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 65938724;


		public uint CLASS_ID()
		{
			return 65938724;
		}

		public string CLASS_NAME()
		{
			return "Script_FriendRemove";
		}

		/// <summary>
		/// The class adds no fields, so reset only restores ScriptBase's state.
		/// </summary>
		public void reset()
		{
			base.reset();
			
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		/// <summary>
		/// Writes only ScriptBase's fields.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		/// <summary>
		/// Zero because this class adds no fields of its own; write still opens and closes an array
		/// declared with this size.
		/// </summary>
		public int getFieldsCount()
		{
			return 
				0;
		}

		/// <summary>
		/// Only base state is copied, because there is nothing else to copy.
		/// </summary>
		public void copyFrom(Script_FriendRemove other)
		{
			reset();
			base.copyFrom(other);
		}
	}

	// Checks if unit in in given party
	public class Script_PartyIs : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 161830613;

		/// <summary>
		/// Defaults to EnumParty.NONE, and reset restores that value.
		/// </summary>
		public EnumParty party = EnumParty.NONE;

		public uint CLASS_ID()
		{
			return 161830613;
		}

		public string CLASS_NAME()
		{
			return "Script_PartyIs";
		}

		public void reset()
		{
			base.reset();
			
			party = EnumParty.NONE;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			// Written as its int value; readFields casts it back without checking it against
			// EnumParty's named members.
			if ((error = writer.WriteI32((int)party)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			{
				// Read through a temporary int because the reader fills an int, not the enum type.
				int v = 0;
				if ((error = reader.ReadI32(ref v)) != MetaIoError.SUCCESS) {
					MetaHelper.LogError("Failed read 'Script_PartyIs.party', " + error);
					return error;
				}
				party = (EnumParty)v;
			}
			return error;
		}

		/// <summary>
		/// One own field: party.
		/// </summary>
		public int getFieldsCount()
		{
			return 
				1;
		}

		public void copyFrom(Script_PartyIs other)
		{
			reset();
			base.copyFrom(other);
			party = other.party;
		}
	}

	// Checks if unit has some item(-s). If any of them is found and amount>0, then amount-- and returns true. Items by one, by group here
	public class Script_UnitHasItem : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 29709299;

		/// <summary>
		/// Unsigned 32-bit value; written first after the base fields.
		/// </summary>
		public uint proto_id = 0;
		public ConfCraftItem spec = new ConfCraftItem();
		/// <summary>
		/// Defaults to 1, and reset restores 1 rather than 0; stored as a float, so fractional
		/// values survive a write and read.
		/// </summary>
		public float amount = 1;
		public ConfTarget target = new ConfTarget();

		public uint CLASS_ID()
		{
			return 29709299;
		}

		public string CLASS_NAME()
		{
			return "Script_UnitHasItem";
		}

		/// <summary>
		/// spec is reused and reset in place (created first if null), while target is replaced by a
		/// new ConfTarget.
		/// </summary>
		public void reset()
		{
			base.reset();
			
			proto_id = 0;
			if(spec == null)
				spec = new ConfCraftItem();
			spec.reset();
			amount = 1;
			target = new ConfTarget();
			target.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		/// <summary>
		/// Order after the base fields: proto_id, spec, amount, target; readFields follows the same
		/// sequence.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteU32(proto_id)) != MetaIoError.SUCCESS)
				return error;
			if ((error = spec.write(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteFloat(amount)) != MetaIoError.SUCCESS)
				return error;
			if ((error = target.write(writer)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		/// <summary>
		/// A failure in spec leaves amount at 1 and target as the fresh object from reset.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			if ((error = reader.ReadU32(ref proto_id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitHasItem.proto_id', " + error);
				return error;
			}
			if ((error = spec.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitHasItem.spec', " + error);
				return error;
			}
			if ((error = reader.ReadFloat(ref amount)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitHasItem.amount', " + error);
				return error;
			}
			if ((error = target.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitHasItem.target', " + error);
				return error;
			}
			return error;
		}

		/// <summary>
		/// Four own fields: proto_id, spec, amount, target.
		/// </summary>
		public int getFieldsCount()
		{
			return 
				4;
		}

		/// <summary>
		/// spec and target are filled through copyFrom into this instance's own objects; proto_id
		/// and amount are plain value copies.
		/// </summary>
		public void copyFrom(Script_UnitHasItem other)
		{
			reset();
			base.copyFrom(other);
			proto_id = other.proto_id;
			spec.copyFrom(other.spec);
			amount = other.amount;
			target.copyFrom(other.target);
		}
	}
	
	// Puts script target to object global pos
	public class Script_PointToObject : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 155949730;

		/// <summary>
		/// Given as a string and written with WriteString; its content is not checked here.
		/// </summary>
		public string obj = string.Empty;

		public uint CLASS_ID()
		{
			return 155949730;
		}

		public string CLASS_NAME()
		{
			return "Script_PointToObject";
		}

		public void reset()
		{
			base.reset();
			
			obj = string.Empty;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteString(obj)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		/// <summary>
		/// reset runs first, so a failed read leaves obj as a zero-length string.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			if ((error = reader.ReadString(ref obj)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_PointToObject.obj', " + error);
				return error;
			}
			return error;
		}

		public int getFieldsCount()
		{
			return 
				1;
		}

		/// <summary>
		/// Strings are immutable, so assigning other.obj is enough for the two instances to be
		/// independent.
		/// </summary>
		public void copyFrom(Script_PointToObject other)
		{
			reset();
			base.copyFrom(other);
			obj = other.obj;
		}
	}

	// Check if any of objects specified is active (meaning also NON null and INSTANTIATED)
	public class Script_ObjectIsActive : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 137048278;

		/// <summary>
		/// Same layout as in Script_PointToObject: one string after the base fields, so their
		/// serialized bodies have the same shape.
		/// </summary>
		public string obj = string.Empty;

		public uint CLASS_ID()
		{
			return 137048278;
		}

		public string CLASS_NAME()
		{
			return "Script_ObjectIsActive";
		}

		public void reset()
		{
			base.reset();
			
			obj = string.Empty;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteString(obj)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		/// <summary>
		/// Reads the base fields and then obj; a failure on obj is logged with this class's name.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			if ((error = reader.ReadString(ref obj)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_ObjectIsActive.obj', " + error);
				return error;
			}
			return error;
		}

		public int getFieldsCount()
		{
			return 
				1;
		}

		public void copyFrom(Script_ObjectIsActive other)
		{
			reset();
			base.copyFrom(other);
			obj = other.obj;
		}
	}

	// Check if unit has ability to equip described by mask name
	public class Script_UnitHasItemToEquip : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 126511;

		/// <summary>
		/// Kept as an object and serialized through its own write and read; reset reuses it and
		/// creates it only if null.
		/// </summary>
		public ConfVarName mask_var = new ConfVarName();
		public ConfTarget target = new ConfTarget();

		public uint CLASS_ID()
		{
			return 126511;
		}

		public string CLASS_NAME()
		{
			return "Script_UnitHasItemToEquip";
		}

		/// <summary>
		/// mask_var is reset in place, while target is replaced by a new ConfTarget before being
		/// reset.
		/// </summary>
		public void reset()
		{
			base.reset();
			
			if(mask_var == null)
				mask_var = new ConfVarName();
			mask_var.reset();
			target = new ConfTarget();
			target.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		/// <summary>
		/// mask_var and then target, after the base fields; readFields reads in this order.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = mask_var.write(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = target.write(writer)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			if ((error = mask_var.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitHasItemToEquip.mask_var', " + error);
				return error;
			}
			if ((error = target.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitHasItemToEquip.target', " + error);
				return error;
			}
			return error;
		}

		/// <summary>
		/// Two own fields: mask_var and target.
		/// </summary>
		public int getFieldsCount()
		{
			return 
				2;
		}

		/// <summary>
		/// Both nested objects are filled through their own copyFrom, so this instance does not
		/// share them with other.
		/// </summary>
		public void copyFrom(Script_UnitHasItemToEquip other)
		{
			reset();
			base.copyFrom(other);
			mask_var.copyFrom(other.mask_var);
			target.copyFrom(other.target);
		}
	}

	// Check if the amount of same ability with val equipped by unit is less than limit var
	// can be used to exclude some ability equip, if already pleno of something
	public class Script_UnitHasAbilityToEquip : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 204130706;

		public ConfVarName limit_var = new ConfVarName();
		/// <summary>
		/// Unsigned value stored as U32 between limit_var and target; defaults to 0.
		/// </summary>
		public uint limit_val = 0;
		public ConfTarget target = new ConfTarget();

		public uint CLASS_ID()
		{
			return 204130706;
		}

		public string CLASS_NAME()
		{
			return "Script_UnitHasAbilityToEquip";
		}

		/// <summary>
		/// limit_var is reset in place (created if null), limit_val goes back to 0, and target is
		/// replaced by a new ConfTarget.
		/// </summary>
		public void reset()
		{
			base.reset();
			
			if(limit_var == null)
				limit_var = new ConfVarName();
			limit_var.reset();
			limit_val = 0;
			target = new ConfTarget();
			target.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS)
				return error;
			error = writeFields(writer);
			if (error != MetaIoError.SUCCESS)
				return error;
			return writer.EndArray();
		}

		/// <summary>
		/// Writes limit_var, limit_val and target after the base fields; readFields reads them in
		/// the same order and widths.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = limit_var.write(writer)) != MetaIoError.SUCCESS)
				return error;
			if ((error = writer.WriteU32(limit_val)) != MetaIoError.SUCCESS)
				return error;
			if ((error = target.write(writer)) != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			error = readFields(reader);
			if (error != MetaIoError.SUCCESS)
				return error;
			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
				return error;
			return error;
		}

		/// <summary>
		/// A failure on limit_var leaves limit_val at 0 and target as the fresh object from reset.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			reset();
			if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
				return error;
			if ((error = limit_var.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitHasAbilityToEquip.limit_var', " + error);
				return error;
			}
			if ((error = reader.ReadU32(ref limit_val)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitHasAbilityToEquip.limit_val', " + error);
				return error;
			}
			if ((error = target.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_UnitHasAbilityToEquip.target', " + error);
				return error;
			}
			return error;
		}

		/// <summary>
		/// Three own fields: limit_var, limit_val, target.
		/// </summary>
		public int getFieldsCount()
		{
			return 
				3;
		}

		/// <summary>
		/// After reset, limit_var and target are copied through their own copyFrom and limit_val by
		/// assignment.
		/// </summary>
		public void copyFrom(Script_UnitHasAbilityToEquip other)
		{
			reset();
			base.copyFrom(other);
			limit_var.copyFrom(other.limit_var);
			limit_val = other.limit_val;
			target.copyFrom(other.target);
		}
	}
}
