/*
 * Defines three record types, a world-state diff, a diff envelope around it, and a login record,
 * that serialize through an IDataWriter and IDataReader. Each one writes its fields inside an
 * array whose declared size comes from getFieldsCount, and reads them back in the same order.
 * Reading and copying both start with reset, so a reused instance ends up holding only the
 * incoming data. In the world diff, the first six fields must be present when reading, while the
 * last five are optional: a DATA_MISSING error ends the read early with success. Removed ids are
 * grouped per class_id and reached through GetRemovedIds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace game
{
	/// <summary>
	/// Holds eleven fields, ten lists plus one nested collections record, serialized in declaration
	/// order. Because getFieldsCount, writeFields, readFields and copyFrom each repeat the full
	/// field list, adding or reordering a field means changing all four together.
	/// </summary>
	public class DataWorldDiff : IMetaStruct
	{
		public List<DataPlayer> player = new List<DataPlayer>();
		public List<DataPotionCraftLevel> potion_craft_level = new List<DataPotionCraftLevel>();
		/// <summary>
		/// Unlike the other fields, this is a single nested record rather than a list, so it is
		/// written without a surrounding array and is reset and copied in place.
		/// </summary>
		public DataCollections collections = new DataCollections();
		public List<DataLimit> limits = new List<DataLimit>();
		public List<DataUserSetting> settings = new List<DataUserSetting>();
		/// <summary>
		/// Has one entry per class_id, each carrying a list of uint ids. Callers add ids through
		/// GetRemovedIds, and reset keeps the entries while emptying their id lists.
		/// </summary>
		public List<DataRemovedIds> removed_ids = new List<DataRemovedIds>();
		public List<DataHiredId> hired_ids = new List<DataHiredId>();
		public List<DataVar> env_vars = new List<DataVar>();
		public List<DataManaLimit> mana_limit_level = new List<DataManaLimit>();
		public List<DataFriendId> friend_ids = new List<DataFriendId>();
		public List<DataClientBilling> client_billing = new List<DataClientBilling>();

		/// <summary>
		/// CLASS_ID repeats this value as a literal, so changing one of them means changing the
		/// other to keep them equal.
		/// </summary>
		public static uint STATIC_CLASS_ID = 48538984;
		public uint CLASS_ID() { return 48538984; }
		public string CLASS_NAME() { return "DataWorldDiff"; }

		/// <summary>
		/// Recreates any field that is null and then empties it, so afterwards every list is
		/// non-null and empty. The one exception is removed_ids, whose entries survive with empty
		/// id lists.
		/// </summary>
		public void reset()
		{
			if (player == null) { player = new List<DataPlayer>(); }
			player.Clear();
			if (potion_craft_level == null) { potion_craft_level = new List<DataPotionCraftLevel>(); }
			potion_craft_level.Clear();
			if (collections == null) { collections = new DataCollections(); }
			collections.reset();
			if (limits == null) { limits = new List<DataLimit>(); }
			limits.Clear();
			if (settings == null) { settings = new List<DataUserSetting>(); }
			settings.Clear();
			if (removed_ids == null) {removed_ids = new List<DataRemovedIds>(); }
			// Empties each entry's ids rather than the list itself, so class_id entries created
			// earlier by GetRemovedIds are still found after a reset.
			ClearRemovedIds();
			if (hired_ids == null) { hired_ids = new List<DataHiredId>(); }
			hired_ids.Clear();
			if (env_vars == null) { env_vars = new List<DataVar>(); }
			env_vars.Clear();
			if (mana_limit_level == null) { mana_limit_level = new List<DataManaLimit>(); }
			mana_limit_level.Clear();
			if (friend_ids == null) { friend_ids = new List<DataFriendId>(); }
			friend_ids.Clear();
			if (client_billing == null) { client_billing = new List<DataClientBilling>(); }
			client_billing.Clear();
		}

		/// <summary>
		/// Wraps the fields in an outer array whose declared size is getFieldsCount(), which is 11.
		/// Any error from the writer is returned at once, leaving the output partly written.
		/// </summary>
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;
			err = writer.BeginArray(getFieldsCount());
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = writeFields(writer);
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			return err;
		}

		/// <summary>
		/// Writes each list as its own array of element records and writes collections inline, in
		/// the same order that readFields expects. It stops at the first error.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// A null list is written as an empty array of size 0, so readers always see eleven
			// entries whatever the in-memory state.
			err = writer.BeginArray(player != null ? player.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; player != null && i < player.Count; ++i)
			{
				err = player[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }
			err = writer.BeginArray(potion_craft_level != null ? potion_craft_level.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; potion_craft_level != null && i < potion_craft_level.Count; ++i)
			{
				err = potion_craft_level[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }
			// This call has no null guard, unlike the lists, so it relies on reset or the field
			// initializer having set collections.
			err = collections.write(writer);
			if (MetaIoError.SUCCESS != err) { return err; }

			err = writer.BeginArray(limits != null ? limits.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; limits != null && i < limits.Count; ++i)
			{
				err = limits[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			err = writer.BeginArray(settings != null ? settings.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; settings != null && i < settings.Count; ++i)
			{
				err = settings[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			err = writer.BeginArray(removed_ids != null ? removed_ids.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; removed_ids != null && i < removed_ids.Count; ++i)
			{
				err = removed_ids[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			err = writer.BeginArray(hired_ids != null ? hired_ids.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; hired_ids != null && i < hired_ids.Count; ++i)
			{
				err = hired_ids[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			err = writer.BeginArray(env_vars != null ? env_vars.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; env_vars != null && i < env_vars.Count; ++i)
			{
				err = env_vars[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			err = writer.BeginArray(mana_limit_level != null ? mana_limit_level.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; mana_limit_level != null && i < mana_limit_level.Count; ++i)
			{
				err = mana_limit_level[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			err = writer.BeginArray(friend_ids != null ? friend_ids.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; friend_ids != null && i < friend_ids.Count; ++i)
			{
				err = friend_ids[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			err = writer.BeginArray(client_billing != null ? client_billing.Count : 0);
			if (MetaIoError.SUCCESS != err) { return err; }
			for (int i = 0; client_billing != null && i < client_billing.Count; ++i)
			{
				err = client_billing[i].write(writer);
				if (MetaIoError.SUCCESS != err) { return err; }
			}
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			return err;
		}

		/// <summary>
		/// Mirrors write: it opens the outer array, reads the fields, then closes the array. When
		/// readFields returns success early because an optional field is missing, EndArray is still
		/// called here.
		/// </summary>
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = readFields(reader);
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = reader.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			return err;
		}

		/// <summary>
		/// Reads the eleven fields in the same order writeFields wrote them. The first six abort
		/// with their error after logging it. For the last five, DATA_MISSING is treated as the end
		/// of the data and success is returned, so any later fields stay empty.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			// Needed because reset keeps removed_ids entries. Without this line, entries left from
			// earlier use would sit ahead of the ones read below, and FindRemovedIds would return
			// the stale entry first.
			removed_ids.Clear();
			{
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.player.BeginArray', " + err); return err; }
				int count = 0;
				// This step returns its error without logging it, unlike the other steps in the
				// block.
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				// Reads exactly count elements. A count of zero or below adds nothing. For
				// example, a size of 3 runs the loop three times and appends three new records.
				while(count > 0)
				{
					DataPlayer value = new DataPlayer();
					err = value.read(reader);
					// Elements read before the failure stay in the list, so a failed read leaves
					// this object partly filled.
					if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.player.[]', " + err); return err; }
					player.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.player.EndArray', " + err); return err; }
			}
			
			{
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.potion_craft_level.BeginArray', " + err); return err; }
				int count = 0;
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				while(count > 0)
				{
					DataPotionCraftLevel value = new DataPotionCraftLevel();
					err = value.read(reader);
					if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.potion_craft_level.[]', " + err); return err; }
					potion_craft_level.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.potion_craft_level.EndArray', " + err); return err; }
			}
			
			{
				// Read in place into the record that reset emptied, matching its inline position
				// in writeFields.
				err = collections.read(reader);
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.collections', " + err); return err; }
			}
			
			{
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.limits.BeginArray', " + err); return err; }
				int count = 0;
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				while(count > 0)
				{
					DataLimit value = new DataLimit();
					err = value.read(reader);
					if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.limits.[]', " + err); return err; }
					limits.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.limits.EndArray', " + err); return err; }
			}
			
			{
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.settings.BeginArray', " + err); return err; }
				int count = 0;
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				while(count > 0)
				{
					DataUserSetting value = new DataUserSetting();
					err = value.read(reader);
					if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.settings.[]', " + err); return err; }
					settings.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.settings.EndArray', " + err); return err; }
			}
			
			{
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.removed_ids.BeginArray', " + err); return err; }
				int count = 0;
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				while(count > 0)
				{
					DataRemovedIds value = new DataRemovedIds();
					err = value.read(reader);
					if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.removed_ids.[]', " + err); return err; }
					removed_ids.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataWorldDiff.removed_ids.EndArray', " + err); return err; }
			}
			
			{
				// From here on, each field is optional. If the data ends before hired_ids, the
				// read returns success with hired_ids, env_vars, mana_limit_level, friend_ids and
				// client_billing all empty.
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) 
				{
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.hired_ids.BeginArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.hired_ids.BeginArray', " + err); return err; 
				}
				int count = 0;
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				while(count > 0)
				{
					DataHiredId value = new DataHiredId();
					err = value.read(reader);
					if (MetaIoError.SUCCESS != err) 
					{
						// Missing data partway through the array also counts as success. Items
						// read so far are kept, and the remaining fields are not read.
						if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.hired_ids.[]'"); return MetaIoError.SUCCESS; } 
						MetaHelper.LogError("Failed read 'DataWorldDiff.hired_ids.[]', " + err); return err; 
					}
					hired_ids.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) 
				{
					// Any error other than DATA_MISSING is still fatal here, as it is for the
					// required fields.
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.hired_ids.EndArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.hired_ids.EndArray', " + err); return err; 
				}
			}
			
			{
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) 
				{
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.env_vars.BeginArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.env_vars.BeginArray', " + err); return err; 
				}
				int count = 0;
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				while(count > 0)
				{
					DataVar value = new DataVar();
					err = value.read(reader);
					if (MetaIoError.SUCCESS != err) 
					{
						if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.env_vars.[]'"); return MetaIoError.SUCCESS; } 
						MetaHelper.LogError("Failed read 'DataWorldDiff.env_vars.[]', " + err); return err; 
					}
					env_vars.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) 
				{
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.env_vars.EndArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.env_vars.EndArray', " + err); return err; 
				}
			}
			
			{
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) 
				{
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.mana_limit_level.BeginArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.mana_limit_level.BeginArray', " + err); return err; 
				}
				int count = 0;
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				while(count > 0)
				{
					DataManaLimit value = new DataManaLimit();
					err = value.read(reader);
					if (MetaIoError.SUCCESS != err) 
					{
						if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.mana_limit_level.[]'"); return MetaIoError.SUCCESS; } 
						MetaHelper.LogError("Failed read 'DataWorldDiff.mana_limit_level.[]', " + err); return err; 
					}
					mana_limit_level.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) 
				{
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.mana_limit_level.EndArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.mana_limit_level.EndArray', " + err); return err; 
				}
			}
			
			{
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) 
				{
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.friend_ids.BeginArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.friend_ids.BeginArray', " + err); return err; 
				}
				int count = 0;
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				while(count > 0)
				{
					DataFriendId value = new DataFriendId();
					err = value.read(reader);
					if (MetaIoError.SUCCESS != err) 
					{
						if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.friend_ids.[]'"); return MetaIoError.SUCCESS; } 
						MetaHelper.LogError("Failed read 'DataWorldDiff.friend_ids.[]', " + err); return err; 
					}
					friend_ids.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) 
				{
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.friend_ids.EndArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.friend_ids.EndArray', " + err); return err; 
				}
			}
			
			{
				err = reader.BeginArray();
				if (MetaIoError.SUCCESS != err) 
				{
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.client_billing.BeginArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.client_billing.BeginArray', " + err); return err; 
				}
				int count = 0;
				err = reader.GetArraySize(out count);
				if (MetaIoError.SUCCESS != err) { return err; }
				while(count > 0)
				{
					DataClientBilling value = new DataClientBilling();
					err = value.read(reader);
					if (MetaIoError.SUCCESS != err) 
					{
						if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.client_billing.[]'"); return MetaIoError.SUCCESS; } 
						MetaHelper.LogError("Failed read 'DataWorldDiff.client_billing.[]', " + err); return err; 
					}
					client_billing.Add(value);
					--count;
				}
				err = reader.EndArray();
				if (MetaIoError.SUCCESS != err) 
				{
					if (MetaIoError.DATA_MISSING == err) { MetaHelper.LogWarn("Missing optional field'DataWorldDiff.client_billing.EndArray'"); return MetaIoError.SUCCESS; } 
					MetaHelper.LogError("Failed read 'DataWorldDiff.client_billing.EndArray', " + err); return err; 
				}
			}
			// Reached only when all eleven fields were read, so err is SUCCESS at this point.
			return err;
		}

		/// <summary>
		/// Must equal the number of top-level entries writeFields emits, which is ten arrays plus
		/// collections.
		/// </summary>
		public int getFieldsCount()
		{
			return 11;
		}

		/// <summary>
		/// Makes a deep copy. Each element is rebuilt through its own copyFrom instead of sharing
		/// the instance, so later edits to either object leave the other alone. A null list in
		/// other is treated as empty, but other itself must be non-null.
		/// </summary>
		public void copyFrom(DataWorldDiff other)
		{
			reset();
			// As in readFields, this drops the entries that reset keeps, so the result holds only
			// other's removed_ids entries.
			removed_ids.Clear();
			for (int i = 0; other.player != null && i < other.player.Count; ++i)
			{
				DataPlayer valuecopy = new DataPlayer();
				valuecopy.copyFrom(other.player[i]);
				player.Add(valuecopy);
			}
			for (int i = 0; other.potion_craft_level != null && i < other.potion_craft_level.Count; ++i)
			{
				DataPotionCraftLevel valuecopy = new DataPotionCraftLevel();
				valuecopy.copyFrom(other.potion_craft_level[i]);
				potion_craft_level.Add(valuecopy);
			}
			// Copied into the existing collections record, which reset has just emptied.
			collections.copyFrom(other.collections);
			for (int i = 0; other.limits != null && i < other.limits.Count; ++i)
			{
				DataLimit valuecopy = new DataLimit();
				valuecopy.copyFrom(other.limits[i]);
				limits.Add(valuecopy);
			}
			for (int i = 0; other.settings != null && i < other.settings.Count; ++i)
			{
				DataUserSetting valuecopy = new DataUserSetting();
				valuecopy.copyFrom(other.settings[i]);
				settings.Add(valuecopy);
			}
			for (int i = 0; other.removed_ids != null && i < other.removed_ids.Count; ++i)
			{
				DataRemovedIds valuecopy = new DataRemovedIds();
				valuecopy.copyFrom(other.removed_ids[i]);
				removed_ids.Add(valuecopy);
			}
			for (int i = 0; other.hired_ids != null && i < other.hired_ids.Count; ++i)
			{
				DataHiredId valuecopy = new DataHiredId();
				valuecopy.copyFrom(other.hired_ids[i]);
				hired_ids.Add(valuecopy);
			}
			for (int i = 0; other.env_vars != null && i < other.env_vars.Count; ++i)
			{
				DataVar valuecopy = new DataVar();
				valuecopy.copyFrom(other.env_vars[i]);
				env_vars.Add(valuecopy);
			}
			for (int i = 0; other.mana_limit_level != null && i < other.mana_limit_level.Count; ++i)
			{
				DataManaLimit valuecopy = new DataManaLimit();
				valuecopy.copyFrom(other.mana_limit_level[i]);
				mana_limit_level.Add(valuecopy);
			}
			for (int i = 0; other.friend_ids != null && i < other.friend_ids.Count; ++i)
			{
				DataFriendId valuecopy = new DataFriendId();
				valuecopy.copyFrom(other.friend_ids[i]);
				friend_ids.Add(valuecopy);
			}
			for (int i = 0; other.client_billing != null && i < other.client_billing.Count; ++i)
			{
				DataClientBilling valuecopy = new DataClientBilling();
				valuecopy.copyFrom(other.client_billing[i]);
				client_billing.Add(valuecopy);
			}
		}

		/// <summary>
		/// Reads each entry out, clears its id list, and stores it back at the same index, so the
		/// entry and its class_id stay while the ids go. Entries whose ids are already empty are
		/// left untouched.
		/// </summary>
		public void ClearRemovedIds()
		{
			for (int i = 0; i < removed_ids.Count; ++i)
			{
				if (removed_ids[i].ids.Count > 0)
				{
					var tmp = removed_ids[i];
					tmp.ids.Clear();
					removed_ids[i] = tmp;
				}
			}
		}

		/// <summary>
		/// Returns the live id list for class_id, so callers add removed ids straight into it. For
		/// example, with removed_ids empty, GetRemovedIds(7) appends an entry with class_id 7 and
		/// an empty list and returns that list. A second call with 7 finds the entry and returns
		/// the same list.
		/// </summary>
		public List<uint> GetRemovedIds(uint class_id)
		{
			DataRemovedIds res;
			if (!FindRemovedIds(class_id, out res))
			{
				res = new DataRemovedIds();
				res.class_id = class_id;
				// Without a fresh list here, the caller would receive no list to add to, because
				// the value set by FindRemovedIds on a miss is not used.
				res.ids = new List<uint>();
				removed_ids.Add(res);
			}
			return res.ids;
		}

		/// <summary>
		/// Scans linearly and returns the first entry whose class_id matches. If two entries share
		/// a class_id, only the earlier one is ever found.
		/// </summary>
		private bool FindRemovedIds(uint class_id, out DataRemovedIds res)
		{
			for (int i = 0; i < removed_ids.Count; ++i)
			{
				if (removed_ids[i].class_id == class_id)
				{
					res = removed_ids[i];
					return true;
				}
			}
			// An out parameter must be assigned on every path. This placeholder is discarded by
			// GetRemovedIds when the result is false.
			res = new DataRemovedIds();
			return false;
		}

	} //class DataWorldDiff
	/// <summary>
	/// Pairs a world diff with prev_version and serializes both as a two-entry array.
	/// </summary>
	public class DataDiff : IMetaStruct
	{
		public uint prev_version;
		public DataWorldDiff world = new DataWorldDiff();

		public static uint STATIC_CLASS_ID = 97743500;
		public uint CLASS_ID() { return 97743500; }
		public string CLASS_NAME() { return "DataDiff"; }

		/// <summary>
		/// Leaves world as an empty, non-null diff and sets prev_version to 0, giving a known state
		/// before reading or copying.
		/// </summary>
		public void reset()
		{
			if (world == null) { world = new DataWorldDiff(); }
			world.reset();
			prev_version = 0;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;
			err = writer.BeginArray(getFieldsCount());
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = writeFields(writer);
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			return err;
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// World is written before prev_version even though prev_version is declared first, and
			// readFields reads them in the same order.
			err = world.write(writer);
			if (MetaIoError.SUCCESS != err) { return err; }
			err = writer.WriteU32(prev_version);
			if (MetaIoError.SUCCESS != err) { return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = readFields(reader);
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = reader.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			return err;
		}

		/// <summary>
		/// Resets first, then reads world and prev_version in write order, logging and returning
		/// the first error.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			{
				err = world.read(reader);
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataDiff.world', " + err); return err; }
			}
			
			{
				err = reader.ReadU32(out prev_version);
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataDiff.prev_version', " + err); return err; }
			}
			
			return err;
		}

		/// <summary>
		/// Counts world and prev_version, the two entries that writeFields emits.
		/// </summary>
		public int getFieldsCount()
		{
			return 2;
		}

		/// <summary>
		/// Deep-copies world through DataWorldDiff.copyFrom and copies prev_version by value. other
		/// must be non-null.
		/// </summary>
		public void copyFrom(DataDiff other)
		{
			reset();
			world.copyFrom(other.world);
			prev_version = other.prev_version;
		}

	} //class DataDiff
	/// <summary>
	/// A struct with one string field, serialized as a one-entry array. Because its methods change
	/// the instance in place, calling them on a copy, such as a value taken from a list indexer,
	/// leaves the original unchanged.
	/// </summary>
	public struct DataLogin : IMetaStruct
	{
		public string ext_id;

		public static uint STATIC_CLASS_ID = 257088846;
		public uint CLASS_ID() { return 257088846; }
		public string CLASS_NAME() { return "DataLogin"; }

		/// <summary>
		/// Sets ext_id to an empty string rather than null, so a fresh or reset login writes an
		/// empty string.
		/// </summary>
		public void reset()
		{
			ext_id = String.Empty;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;
			err = writer.BeginArray(getFieldsCount());
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = writeFields(writer);
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = writer.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			return err;
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Writes ext_id as the only entry, matching getFieldsCount() of 1 and the single read
			// in readFields.
			err = writer.WriteString(ext_id);
			if (MetaIoError.SUCCESS != err) { return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = readFields(reader);
			if (MetaIoError.SUCCESS != err) { return err; }
            
			err = reader.EndArray();
			if (MetaIoError.SUCCESS != err) { return err; }

			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Sets ext_id to empty before the read, so the field holds no value left from an
			// earlier read.
			reset();
			{
				err = reader.ReadString(out ext_id);
				if (MetaIoError.SUCCESS != err) { MetaHelper.LogError("Failed read 'DataLogin.ext_id', " + err); return err; }
			}
			
			return err;
		}

		public int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom(DataLogin other)
		{
			reset();
			// Assigning the string reference is enough, since .NET strings are immutable and
			// sharing one cannot let either login change the other.
			ext_id = other.ext_id;
		}

	} //struct DataLogin
} //namespace game
