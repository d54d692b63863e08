/*
 * Defines four serializable script records built around a ConfMatcher. Two pair it with a
 * ConfVarName, and one adds a position, a radius, a status-effect list, a count and a comparison
 * operator. Each record writes the ScriptBase fields and then its own fields in declaration order,
 * and reads them back in that same order. Moving a field in writeFields therefore needs the same
 * move in readFields. Reads reset the record first and stop at the first failing element, logging
 * the field name. Writes stop at the first failure without logging. The generic collections import
 * serves the status-effect list.
 */
using System.Collections.Generic;

namespace game
{
	public class Script_UnitCorrespondsByFilter : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Every reset replaces this with a new ConfMatcher, including the resets at the start of
		/// readFields and copyFrom, so outside references to the previous matcher go stale.
		/// </summary>
		public ConfMatcher matcher = new ConfMatcher();

		public Script_UnitCorrespondsByFilter(){}
		public static uint STATIC_CLASS_ID=0xdaef7d4;

		public uint CLASS_ID()
		{
			return 0xdaef7d4;
		}
		public string CLASS_NAME()
		{
			return "Script_UnitCorrespondsByFilter";
		}

		public void reset()
		{
			base.reset();
			matcher = new ConfMatcher();
			matcher.reset();
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// The header count is this class's own field count from getFieldsCount. When
			// writeFields fails, EndArray is not reached.
			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS){ return err; }
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS){ return err; }
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = matcher.write(writer)) != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS){ return err; }
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Clearing first means a read that fails partway leaves the matcher freshly reset
			// instead of holding earlier data.
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS){ return err; }
			if((err = matcher.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_UnitCorrespondsByFilter.matcher', "+err);
				return err;
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom(Script_UnitCorrespondsByFilter other)
		{
			// Reset gives this record its own matcher before copyFrom fills it, so the two records
			// do not share one object.
			reset();
			base.copyFrom(other);
			matcher.copyFrom(other.matcher);
		}
	}

	public class Script_GetUnitsArray : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// matcher is rebuilt on reset while var is reset in place, so only a held reference to var
		/// survives a reset or a read.
		/// </summary>
		public ConfMatcher matcher = new ConfMatcher();
		public ConfVarName var = new ConfVarName();

		public Script_GetUnitsArray(){}
		public static uint STATIC_CLASS_ID=0x81c228d;

		public uint CLASS_ID()
		{
			return 0x81c228d;
		}
		public string CLASS_NAME()
		{
			return "Script_GetUnitsArray";
		}

		public void reset()
		{
			base.reset();
			matcher = new ConfMatcher();
			matcher.reset();
			if(var == null) { var = new ConfVarName(); }
			var.reset();
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS){ return err; }
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS){ return err; }
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = matcher.write(writer)) != MetaIoError.SUCCESS){ return err; }
			// The matcher comes before var in the stream, and readFields reads them in that order.
			// Swapping them on one side alone would misread both.
			if((err = var.write(writer)) != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS){ return err; }
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS){ return err; }
			if((err = matcher.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_GetUnitsArray.matcher', "+err);
				return err;
			}
			if((err = var.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_GetUnitsArray.var', "+err);
				return err;
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 2;
		}

		public void copyFrom(Script_GetUnitsArray other)
		{
			reset();
			base.copyFrom(other);
			matcher.copyFrom(other.matcher);
			var.copyFrom(other.var);
		}
	}

	public class Script_CompareUnitsAmount : ScriptBase, IMetaStruct
	{
		public ConfMatcher matcher = new ConfMatcher();
		public ConfPosition pos = new ConfPosition();
		public float radius;
		/// <summary>
		/// reset keeps this list non-null and clears it, so reads and copies always append into an
		/// empty list.
		/// </summary>
		public List<EnumStatusEffect> denied_status_effects = new List<EnumStatusEffect>();
		public uint only_can_be_target;
		public uint count;
		public EnumCompareOp op;

		public Script_CompareUnitsAmount(){}
		public static uint STATIC_CLASS_ID=0xfa8025f;

		public uint CLASS_ID()
		{
			return 0xfa8025f;
		}
		public string CLASS_NAME()
		{
			return "Script_CompareUnitsAmount";
		}

		public void reset()
		{
			base.reset();
			matcher = new ConfMatcher();
			matcher.reset();
			pos = new ConfPosition();
			pos.reset();
			radius=0;
			if(denied_status_effects == null) { denied_status_effects = new List<EnumStatusEffect>(); }
			denied_status_effects.Clear();
			only_can_be_target=0;
			count=0;
			// Defaults are zero radius, count and only_can_be_target, an empty list and EQ. Any
			// field that a failed read does not reach keeps these values.
			op=EnumCompareOp.EQ;
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS){ return err; }
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS){ return err; }
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = matcher.write(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = pos.write(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteFloat(radius)) != MetaIoError.SUCCESS){ return err; }
			// The list is written as a nested array whose header gives its length, or 0 when the
			// list is null. For [A, B] the stream holds header 2, then A and B as signed 32-bit
			// values, then the array end.
			if((err = writer.BeginArray(denied_status_effects != null ? denied_status_effects.Count : 0)) != MetaIoError.SUCCESS){ return err; }
			// The null test in the loop condition lets a null list produce an empty nested array
			// instead of throwing.
			for(int i=0;denied_status_effects != null && i < denied_status_effects.Count;i++)
			{
				if((err = writer.WriteI32((int)denied_status_effects[i])) != MetaIoError.SUCCESS){ return err; }
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS){ return err; }
			// The three remaining scalars follow the nested array, and their order here must match
			// readFields.
			if((err = writer.WriteU32(only_can_be_target)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteU32(count)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteI32((int)op)) != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS){ return err; }
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS){ return err; }
			if((err = matcher.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CompareUnitsAmount.matcher', "+err);
				return err;
			}
			if((err = pos.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CompareUnitsAmount.pos', "+err);
				return err;
			}
			if((err = reader.ReadFloat(ref radius)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CompareUnitsAmount.radius', "+err);
				return err;
			}
			// The nested array is opened and its size read before any element, mirroring the
			// header written in writeFields.
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CompareUnitsAmount.denied_status_effects.BeginArray', "+err);
				return err;
			}
			{
				int size = 0;
				// A failure to get the size returns without logging, unlike the other element
				// reads in this method.
				if((err = reader.GetArraySize(ref size)) != MetaIoError.SUCCESS){ return err; }
				// Capacity is only ever raised. A size of 3 on a list with capacity 8 leaves it at
				// 8, while a size of 20 grows it to 20 before the adds.
				if(denied_status_effects.Capacity < size)
				{
					denied_status_effects.Capacity = size;
				}
				// The loop counts size down to zero and reads one signed 32-bit value per element.
				// For size 2 it runs twice and appends two effects.
				for(;size > 0;size--)
				{
					EnumStatusEffect denied_status_effects_value = new EnumStatusEffect();
					int _denied_status_effects_value = 0;
					if((err = reader.ReadI32(ref _denied_status_effects_value)) != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'Script_CompareUnitsAmount.denied_status_effects.[]', "+err);
						return err;
					}
					// The cast does no range check, so any integer in the stream is appended as a
					// status effect value.
					denied_status_effects_value = (EnumStatusEffect)_denied_status_effects_value;
					denied_status_effects.Add(denied_status_effects_value);
				}
			}
			// EndArray closes the nested list before the remaining scalars are read from the outer
			// array.
			if((err = reader.EndArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CompareUnitsAmount.denied_status_effects.EndArray', "+err);
				return err;
			}
			if((err = reader.ReadU32(ref only_can_be_target)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CompareUnitsAmount.only_can_be_target', "+err);
				return err;
			}
			if((err = reader.ReadU32(ref count)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CompareUnitsAmount.count', "+err);
				return err;
			}
			{
				int enum_value = 0;
				if((err = reader.ReadI32(ref enum_value)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'Script_CompareUnitsAmount.op', "+err);
					return err;
				}
				op = (EnumCompareOp)enum_value;
			}
			return err;
		}

		public int getFieldsCount()
		{
			// Seven own fields, with the whole status-effect list counted as one element of the
			// outer array.
			return 7;
		}

		public void copyFrom(Script_CompareUnitsAmount other)
		{
			reset();
			base.copyFrom(other);
			matcher.copyFrom(other.matcher);
			pos.copyFrom(other.pos);
			radius = other.radius;
			// Elements are appended one by one to the list that reset just cleared. The copy ends
			// up holding exactly other's entries without sharing its list, and a null list on
			// other copies as empty.
			for(int i=0;other.denied_status_effects != null && i < other.denied_status_effects.Count;i++)
			{
				denied_status_effects.Add(other.denied_status_effects[i]);
			}
			only_can_be_target = other.only_can_be_target;
			count = other.count;
			op = other.op;
		}
	}

	/// <summary>
	/// Has the same fields and stream layout as Script_GetUnitsArray, a matcher followed by a var
	/// name, but its own class id and name.
	/// </summary>
	public class Script_GetUnitsAmount : ScriptBase, IMetaStruct
	{
		public ConfMatcher matcher = new ConfMatcher();
		public ConfVarName var = new ConfVarName();

		public Script_GetUnitsAmount(){}
		public static uint STATIC_CLASS_ID=0x844b93c;

		public uint CLASS_ID()
		{
			return 0x844b93c;
		}
		public string CLASS_NAME()
		{
			return "Script_GetUnitsAmount";
		}

		public void reset()
		{
			base.reset();
			matcher = new ConfMatcher();
			matcher.reset();
			// var is kept when present and only reset, so a reference to it held elsewhere still
			// points at this record's name.
			if(var == null) { var = new ConfVarName(); }
			var.reset();
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS){ return err; }
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS){ return err; }
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = matcher.write(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = var.write(writer)) != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS){ return err; }
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS){ return err; }
			if((err = matcher.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_GetUnitsAmount.matcher', "+err);
				return err;
			}
			// var is read only after the matcher succeeded. A failure in either is logged with its
			// field name and returned.
			if((err = var.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_GetUnitsAmount.var', "+err);
				return err;
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 2;
		}

		public void copyFrom(Script_GetUnitsAmount other)
		{
			reset();
			base.copyFrom(other);
			// Both nested objects are filled through their own copyFrom instead of assigned, so
			// other's objects are not shared.
			matcher.copyFrom(other.matcher);
			var.copyFrom(other.var);
		}
	}
}
