/*
 * Holds one player's saved game state as records and record lists, and moves it to and from a
 * reader or writer as one array of eleven positional values. write declares the size from
 * getFieldsCount and then emits writeFields' values; read expects the same shape, and readFields
 * resets the object first so anything it does not reach keeps its reset value. copyFrom builds a
 * deep copy by resetting and then copying each record through its own copyFrom. getDiff compares
 * this state with an older one and fills a DataWorldDiff with changed records and removed primary
 * ids, using a set of static DiffOne, DiffCollection, SortByPrimaryId and IsEqual methods for each
 * record type. Those helpers sort the lists they receive in place, so getDiff reorders the lists
 * of both objects it compares.
 */
using System.Collections.Generic;
using game;

namespace game {
	/// <summary>
	/// The field order below is the order writeFields writes and readFields reads, and
	/// getFieldsCount has to equal the number of fields, because the values are matched by position
	/// only.
	/// </summary>
	public class DataWorld : IMetaStruct {
		/// <summary>
		/// Read first by readFields and treated as required there: any read failure, DATA_MISSING
		/// included, is logged and returned.
		/// </summary>
		public DataPlayer player = default(DataPlayer);
		/// <summary>
		/// Holds the id-keyed lists (migrations, items, regions, dungeons, gates, boosters,
		/// inventories, ts_dungeons) that getDiff compares one at a time; reset keeps this instance
		/// and calls its reset instead of replacing it.
		/// </summary>
		public DataCollections collections = new DataCollections();
		public DataPotionCraftLevel potion_craft_level = default(DataPotionCraftLevel);
		/// <summary>
		/// Each list field is written as a nested array of its element records; a null list is
		/// written as an empty one, and readFields appends into the list reset() has just cleared.
		/// </summary>
		public List<DataLimit> limits = new List<DataLimit>();
		public List<DataUserSetting> settings = new List<DataUserSetting>();
		/// <summary>
		/// Its elements are created with new in readFields and copyFrom, where every other list
		/// starts its elements from default, and getDiff does not compare this list.
		/// </summary>
		public List<DataSomePlayer> hired_friend = new List<DataSomePlayer>();
		public List<DataVar> env_vars = new List<DataVar>();
		public List<DataHiredId> hired_ids = new List<DataHiredId>();
		/// <summary>
		/// A single record written inline among the arrays; in readFields a DATA_MISSING result for
		/// it is accepted as success, unlike the three leading records.
		/// </summary>
		public DataManaLimit mana_limit_level = default(DataManaLimit);
		public List<DataFriendId> friend_ids = new List<DataFriendId>();
		public List<DataClientBilling> client_billing = new List<DataClientBilling>();

		/// <summary>
		/// CLASS_ID returns the same literal instead of reading this field, so the two stay in step
		/// only if both are edited together.
		/// </summary>
		public static uint STATIC_CLASS_ID = 254609181;
		public uint CLASS_ID() {
			return 254609181;
		}
		public string CLASS_NAME() {
			return "DataWorld";
		}
		/// <summary>
		/// Brings every field to its empty state. Record fields are set to their default and then
		/// have their own reset run. Reference fields are created if null and then cleared, so
		/// after reset no list is null and existing list instances, with their capacity, are
		/// reused.
		/// </summary>
		public void reset() {

			player = default(DataPlayer);
			player.reset();
			// The fields are public and can hold null; readFields and copyFrom call read, copyFrom
			// and Add on these members right after reset, so reset has to guarantee they exist.
			if (collections == null) {
				collections = new DataCollections();
			}
			collections.reset();

			potion_craft_level = default(DataPotionCraftLevel);
			potion_craft_level.reset();
			// List.Clear keeps the list's capacity, so a reused list does not have to grow again
			// when readFields refills it.
			if (limits == null) {
				limits =  new List<DataLimit>();
			}
			limits.Clear();
			if (settings == null) {
				settings =  new List<DataUserSetting>();
			}
			settings.Clear();
			if (hired_friend == null) {
				hired_friend =  new List<DataSomePlayer>();
			}
			hired_friend.Clear();
			if (env_vars == null) {
				env_vars =  new List<DataVar>();
			}
			env_vars.Clear();
			if (hired_ids == null) {
				hired_ids =  new List<DataHiredId>();
			}
			hired_ids.Clear();

			mana_limit_level = default(DataManaLimit);
			mana_limit_level.reset();
			if (friend_ids == null) {
				friend_ids =  new List<DataFriendId>();
			}
			friend_ids.Clear();
			if (client_billing == null) {
				client_billing =  new List<DataClientBilling>();
			}
			client_billing.Clear();

		}
		/// <summary>
		/// Frames the record as one array whose declared size is getFieldsCount(), which is 11,
		/// then writes the values and closes the array. The first non-SUCCESS code from any step is
		/// returned at once and the later steps are not attempted.
		/// </summary>
		public MetaIoError write(IDataWriter writer) {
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
		/// Writes the eleven values in declaration order with no outer framing, so a caller using
		/// it directly has to open and close the array itself. The order here has to match
		/// readFields exactly, because nothing in the stream names the fields.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError err = MetaIoError.SUCCESS;

			// Each record writes itself into the same writer; a failure inside a record stops the
			// whole write with that record's code.
			if ((err = player.write(writer)) != MetaIoError.SUCCESS)
				return err;
			if ((err = collections.write(writer)) != MetaIoError.SUCCESS)
				return err;

			if ((err = potion_craft_level.write(writer)) != MetaIoError.SUCCESS)
				return err;
			// A null list is announced as size 0, and the loop below also tests for null, so a
			// null list and an empty list produce the same output and both read back as an empty
			// list.
			if ((err = writer.BeginArray(limits != null ? limits.Count : 0)) != MetaIoError.SUCCESS)
				return err;
			// The element count announced in BeginArray is the Count read on the line above, so
			// the list must not change between that line and the end of this loop.
			for (int i = 0; limits != null && i < limits.Count; ++i) {
				if ((err = limits[i].write(writer)) != MetaIoError.SUCCESS)
					return err;
			}
			if ((err = writer.EndArray()) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.BeginArray(settings != null ? settings.Count : 0)) != MetaIoError.SUCCESS)
				return err;
			for (int i = 0; settings != null && i < settings.Count; ++i) {
				if ((err = settings[i].write(writer)) != MetaIoError.SUCCESS)
					return err;
			}
			if ((err = writer.EndArray()) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.BeginArray(hired_friend != null ? hired_friend.Count : 0)) != MetaIoError.SUCCESS)
				return err;
			for (int i = 0; hired_friend != null && i < hired_friend.Count; ++i) {
				if ((err = hired_friend[i].write(writer)) != MetaIoError.SUCCESS)
					return err;
			}
			if ((err = writer.EndArray()) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.BeginArray(env_vars != null ? env_vars.Count : 0)) != MetaIoError.SUCCESS)
				return err;
			for (int i = 0; env_vars != null && i < env_vars.Count; ++i) {
				if ((err = env_vars[i].write(writer)) != MetaIoError.SUCCESS)
					return err;
			}
			if ((err = writer.EndArray()) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.BeginArray(hired_ids != null ? hired_ids.Count : 0)) != MetaIoError.SUCCESS)
				return err;
			for (int i = 0; hired_ids != null && i < hired_ids.Count; ++i) {
				if ((err = hired_ids[i].write(writer)) != MetaIoError.SUCCESS)
					return err;
			}
			if ((err = writer.EndArray()) != MetaIoError.SUCCESS)
				return err;

			// mana_limit_level sits between the hired_ids and friend_ids arrays as a single record
			// and is not wrapped in its own array.
			if ((err = mana_limit_level.write(writer)) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.BeginArray(friend_ids != null ? friend_ids.Count : 0)) != MetaIoError.SUCCESS)
				return err;
			for (int i = 0; friend_ids != null && i < friend_ids.Count; ++i) {
				if ((err = friend_ids[i].write(writer)) != MetaIoError.SUCCESS)
					return err;
			}
			if ((err = writer.EndArray()) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.BeginArray(client_billing != null ? client_billing.Count : 0)) != MetaIoError.SUCCESS)
				return err;
			for (int i = 0; client_billing != null && i < client_billing.Count; ++i) {
				if ((err = client_billing[i].write(writer)) != MetaIoError.SUCCESS)
					return err;
			}
			if ((err = writer.EndArray()) != MetaIoError.SUCCESS)
				return err;
			// Every failure above returned early, so err holds SUCCESS when control reaches this
			// point.
			return err;
		}
		/// <summary>
		/// Mirror of write: opens the outer array, reads the fields, then closes the array. The
		/// declared size of the outer array is not compared with getFieldsCount, so matching rests
		/// on readFields consuming values in the order writeFields produced them.
		/// </summary>
		public MetaIoError read(IDataReader reader) {
			MetaIoError err = MetaIoError.SUCCESS;

			if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
				return err;
			if ((err = readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
				return err;
			return err;
		}
		/// <summary>
		/// Clears the object with reset() and then reads each field in write order. The first three
		/// (player, collections, potion_craft_level) are required: any failure is logged and
		/// returned. From limits on, a DATA_MISSING code at any step is logged as a warning and
		/// turned into SUCCESS, which ends the read there. Any other failure code is logged and
		/// returned.
		/// </summary>
		public MetaIoError readFields(IDataReader reader) {
			MetaIoError err = MetaIoError.SUCCESS;
			// Reset comes first because the lists below are only appended to; reading into an
			// object already in use would otherwise add to its old elements.
			reset();

			{
				// tmp is copied into err before the test so that the logged message and the
				// returned code are the same value.
				MetaIoError tmp = player.read(reader);
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					MetaHelper.LogError("Failed read 'DataWorld.player', "+err);
					return err;
				}
			}
			{
				MetaIoError tmp = collections.read(reader);
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					MetaHelper.LogError("Failed read 'DataWorld.collections', "+err);
					return err;
				}
			}

			{
				MetaIoError tmp = potion_craft_level.read(reader);
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					MetaHelper.LogError("Failed read 'DataWorld.potion_craft_level', "+err);
					return err;
				}
			}
			{
				// Each list is read as BeginArray, GetArraySize, that many element reads, then
				// EndArray, matching the nested array writeFields emits for it.
				MetaIoError tmp = reader.BeginArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					// DATA_MISSING here marks this and every later field as absent: the method
					// stops with SUCCESS and leaves limits and the fields after it as reset() left
					// them.
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.limits.BeginArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.limits.BeginArray', "+err);
					return err;
				}
			}
			int limits_len = 0;
			// GetArraySize fills limits_len by ref after BeginArray; a failure here is returned
			// without logging and without the DATA_MISSING softening used for the other steps.
			err = reader.GetArraySize(ref limits_len);
			if (err != MetaIoError.SUCCESS)
				return err;
			// Grows the capacity once to the announced count so the Adds below do not reallocate;
			// a count of 0 or less leaves the capacity alone and the loop body does not run.
			if (limits.Capacity < limits_len)
				limits.Capacity = limits_len;
			// Counts limits_len down to zero instead of indexing, one element per pass: a size of
			// 3 reads three records and appends them in stream order.
			for (; limits_len > 0; --limits_len) {
				DataLimit limits_;
				// A new local on each pass; it is appended only after its read succeeds, so an
				// element whose read fails, DATA_MISSING included, never reaches the list, while
				// elements read before it stay.
				limits_ = default(DataLimit);
				{
					MetaIoError tmp = limits_.read(reader);
					err = tmp;
					if (tmp != MetaIoError.SUCCESS) {
						if (err == MetaIoError.DATA_MISSING) {
							MetaHelper.LogWarn("Missing optional field'DataWorld.limits.[]'");
							return MetaIoError.SUCCESS;
						}
						MetaHelper.LogError("Failed read 'DataWorld.limits.[]', "+err);
						return err;
					}
				}
				limits.Add(limits_);
			}
			{
				// DATA_MISSING at the closing step also ends the whole read with SUCCESS, with
				// limits already holding every element it announced.
				MetaIoError tmp = reader.EndArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.limits.EndArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.limits.EndArray', "+err);
					return err;
				}
			}
			{
				// settings follows the same pattern as limits, for DataUserSetting elements.
				MetaIoError tmp = reader.BeginArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.settings.BeginArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.settings.BeginArray', "+err);
					return err;
				}
			}
			int settings_len = 0;
			err = reader.GetArraySize(ref settings_len);
			if (err != MetaIoError.SUCCESS)
				return err;
			if (settings.Capacity < settings_len)
				settings.Capacity = settings_len;
			for (; settings_len > 0; --settings_len) {
				DataUserSetting settings_;
				settings_ = default(DataUserSetting);
				{
					MetaIoError tmp = settings_.read(reader);
					err = tmp;
					if (tmp != MetaIoError.SUCCESS) {
						if (err == MetaIoError.DATA_MISSING) {
							MetaHelper.LogWarn("Missing optional field'DataWorld.settings.[]'");
							return MetaIoError.SUCCESS;
						}
						MetaHelper.LogError("Failed read 'DataWorld.settings.[]', "+err);
						return err;
					}
				}
				settings.Add(settings_);
			}
			{
				MetaIoError tmp = reader.EndArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.settings.EndArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.settings.EndArray', "+err);
					return err;
				}
			}
			{
				// hired_friend follows the same pattern, except for how each element is created.
				MetaIoError tmp = reader.BeginArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.hired_friend.BeginArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.hired_friend.BeginArray', "+err);
					return err;
				}
			}
			int hired_friend_len = 0;
			err = reader.GetArraySize(ref hired_friend_len);
			if (err != MetaIoError.SUCCESS)
				return err;
			if (hired_friend.Capacity < hired_friend_len)
				hired_friend.Capacity = hired_friend_len;
			for (; hired_friend_len > 0; --hired_friend_len) {
				DataSomePlayer hired_friend_;
				// The one list whose elements are made with new rather than default; copyFrom
				// creates its copies the same way.
				hired_friend_ = new DataSomePlayer();
				{
					MetaIoError tmp = hired_friend_.read(reader);
					err = tmp;
					if (tmp != MetaIoError.SUCCESS) {
						if (err == MetaIoError.DATA_MISSING) {
							MetaHelper.LogWarn("Missing optional field'DataWorld.hired_friend.[]'");
							return MetaIoError.SUCCESS;
						}
						MetaHelper.LogError("Failed read 'DataWorld.hired_friend.[]', "+err);
						return err;
					}
				}
				hired_friend.Add(hired_friend_);
			}
			{
				MetaIoError tmp = reader.EndArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.hired_friend.EndArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.hired_friend.EndArray', "+err);
					return err;
				}
			}
			{
				// env_vars follows the same pattern, for DataVar elements.
				MetaIoError tmp = reader.BeginArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.env_vars.BeginArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.env_vars.BeginArray', "+err);
					return err;
				}
			}
			int env_vars_len = 0;
			err = reader.GetArraySize(ref env_vars_len);
			if (err != MetaIoError.SUCCESS)
				return err;
			if (env_vars.Capacity < env_vars_len)
				env_vars.Capacity = env_vars_len;
			for (; env_vars_len > 0; --env_vars_len) {
				DataVar env_vars_;
				env_vars_ = default(DataVar);
				{
					MetaIoError tmp = env_vars_.read(reader);
					err = tmp;
					if (tmp != MetaIoError.SUCCESS) {
						if (err == MetaIoError.DATA_MISSING) {
							MetaHelper.LogWarn("Missing optional field'DataWorld.env_vars.[]'");
							return MetaIoError.SUCCESS;
						}
						MetaHelper.LogError("Failed read 'DataWorld.env_vars.[]', "+err);
						return err;
					}
				}
				env_vars.Add(env_vars_);
			}
			{
				MetaIoError tmp = reader.EndArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.env_vars.EndArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.env_vars.EndArray', "+err);
					return err;
				}
			}
			{
				// hired_ids follows the same pattern, for DataHiredId elements.
				MetaIoError tmp = reader.BeginArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.hired_ids.BeginArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.hired_ids.BeginArray', "+err);
					return err;
				}
			}
			int hired_ids_len = 0;
			err = reader.GetArraySize(ref hired_ids_len);
			if (err != MetaIoError.SUCCESS)
				return err;
			if (hired_ids.Capacity < hired_ids_len)
				hired_ids.Capacity = hired_ids_len;
			for (; hired_ids_len > 0; --hired_ids_len) {
				DataHiredId hired_ids_;
				hired_ids_ = default(DataHiredId);
				{
					MetaIoError tmp = hired_ids_.read(reader);
					err = tmp;
					if (tmp != MetaIoError.SUCCESS) {
						if (err == MetaIoError.DATA_MISSING) {
							MetaHelper.LogWarn("Missing optional field'DataWorld.hired_ids.[]'");
							return MetaIoError.SUCCESS;
						}
						MetaHelper.LogError("Failed read 'DataWorld.hired_ids.[]', "+err);
						return err;
					}
				}
				hired_ids.Add(hired_ids_);
			}
			{
				MetaIoError tmp = reader.EndArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.hired_ids.EndArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.hired_ids.EndArray', "+err);
					return err;
				}
			}

			{
				// Read in place as one record, not as an array; a DATA_MISSING result here stops
				// the read with SUCCESS and leaves friend_ids and client_billing empty.
				MetaIoError tmp = mana_limit_level.read(reader);
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.mana_limit_level'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.mana_limit_level', "+err);
					return err;
				}
			}
			{
				// friend_ids follows the same pattern, for DataFriendId elements.
				MetaIoError tmp = reader.BeginArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.friend_ids.BeginArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.friend_ids.BeginArray', "+err);
					return err;
				}
			}
			int friend_ids_len = 0;
			err = reader.GetArraySize(ref friend_ids_len);
			if (err != MetaIoError.SUCCESS)
				return err;
			if (friend_ids.Capacity < friend_ids_len)
				friend_ids.Capacity = friend_ids_len;
			for (; friend_ids_len > 0; --friend_ids_len) {
				DataFriendId friend_ids_;
				friend_ids_ = default(DataFriendId);
				{
					MetaIoError tmp = friend_ids_.read(reader);
					err = tmp;
					if (tmp != MetaIoError.SUCCESS) {
						if (err == MetaIoError.DATA_MISSING) {
							MetaHelper.LogWarn("Missing optional field'DataWorld.friend_ids.[]'");
							return MetaIoError.SUCCESS;
						}
						MetaHelper.LogError("Failed read 'DataWorld.friend_ids.[]', "+err);
						return err;
					}
				}
				friend_ids.Add(friend_ids_);
			}
			{
				MetaIoError tmp = reader.EndArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.friend_ids.EndArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.friend_ids.EndArray', "+err);
					return err;
				}
			}
			{
				// client_billing is the last field; once its EndArray succeeds, every one of the
				// eleven values has been consumed.
				MetaIoError tmp = reader.BeginArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.client_billing.BeginArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.client_billing.BeginArray', "+err);
					return err;
				}
			}
			int client_billing_len = 0;
			err = reader.GetArraySize(ref client_billing_len);
			if (err != MetaIoError.SUCCESS)
				return err;
			if (client_billing.Capacity < client_billing_len)
				client_billing.Capacity = client_billing_len;
			for (; client_billing_len > 0; --client_billing_len) {
				DataClientBilling client_billing_;
				client_billing_ = default(DataClientBilling);
				{
					MetaIoError tmp = client_billing_.read(reader);
					err = tmp;
					if (tmp != MetaIoError.SUCCESS) {
						if (err == MetaIoError.DATA_MISSING) {
							MetaHelper.LogWarn("Missing optional field'DataWorld.client_billing.[]'");
							return MetaIoError.SUCCESS;
						}
						MetaHelper.LogError("Failed read 'DataWorld.client_billing.[]', "+err);
						return err;
					}
				}
				client_billing.Add(client_billing_);
			}
			{
				MetaIoError tmp = reader.EndArray();
				err = tmp;
				if (tmp != MetaIoError.SUCCESS) {
					if (err == MetaIoError.DATA_MISSING) {
						MetaHelper.LogWarn("Missing optional field'DataWorld.client_billing.EndArray'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'DataWorld.client_billing.EndArray', "+err);
					return err;
				}
			}
			// Reaching this point means every step returned SUCCESS, so err holds SUCCESS.
			return err;
		}

		/// <summary>
		/// Returns the size that write declares for the outer array. It has to equal the number of
		/// values writeFields emits, listed in the comments below, so adding or removing a field
		/// means changing this number as well.
		/// </summary>
		public int getFieldsCount() {
			// player:DataPlayer
			// collections:DataCollections
			// potion_craft_level:DataPotionCraftLevel
			// limits:DataLimit[]
			// settings:DataUserSetting[]
			// hired_friend:DataSomePlayer[]
			// env_vars:DataVar[]
			// hired_ids:DataHiredId[]
			// mana_limit_level:DataManaLimit
			// friend_ids:DataFriendId[]
			// client_billing:DataClientBilling[]
			return 11;
		}

		/// <summary>
		/// Makes this object a deep copy of other. reset() empties it, then each record is copied
		/// with its own copyFrom and each list element is copied into a new value before being
		/// appended, so the lists here stay distinct from other's. A null list in other leaves the
		/// matching list here empty.
		/// </summary>
		public void copyFrom(DataWorld other) {
			// The loops below only Add, so without this reset the copied elements would be
			// appended after the old contents.
			reset();

			this.player.copyFrom(other.player);
			this.collections.copyFrom(other.collections);

			this.potion_craft_level.copyFrom(other.potion_craft_level);
			// The null test is part of the loop condition, so a null list in other simply skips
			// its loop.
			for (int i=0;other.limits != null && i<other.limits.Count;++i) {
				DataLimit a = default(DataLimit);
				a.copyFrom(other.limits[i]);
				limits.Add(a);
			}
			for (int i=0;other.settings != null && i<other.settings.Count;++i) {
				DataUserSetting a = default(DataUserSetting);
				a.copyFrom(other.settings[i]);
				settings.Add(a);
			}
			for (int i=0;other.hired_friend != null && i<other.hired_friend.Count;++i) {
				// Created with new, matching how readFields builds hired_friend elements.
				DataSomePlayer a = new DataSomePlayer();
				a.copyFrom(other.hired_friend[i]);
				hired_friend.Add(a);
			}
			for (int i=0;other.env_vars != null && i<other.env_vars.Count;++i) {
				DataVar a = default(DataVar);
				a.copyFrom(other.env_vars[i]);
				env_vars.Add(a);
			}
			for (int i=0;other.hired_ids != null && i<other.hired_ids.Count;++i) {
				DataHiredId a = default(DataHiredId);
				a.copyFrom(other.hired_ids[i]);
				hired_ids.Add(a);
			}

			this.mana_limit_level.copyFrom(other.mana_limit_level);
			for (int i=0;other.friend_ids != null && i<other.friend_ids.Count;++i) {
				DataFriendId a = default(DataFriendId);
				a.copyFrom(other.friend_ids[i]);
				friend_ids.Add(a);
			}
			for (int i=0;other.client_billing != null && i<other.client_billing.Count;++i) {
				DataClientBilling a = default(DataClientBilling);
				a.copyFrom(other.client_billing[i]);
				client_billing.Add(a);
			}
		}
		/// returns false if no differences found
		public bool getDiff(DataWorld old, ref DataWorldDiff diff) {
			// Clears the diff and then fills it one field at a time. diffStatus starts true and
			// each helper's result is negated and ANDed in, so it stays true only while no block
			// has found a change; returning !diffStatus yields true as soon as one has. Example:
			// if only player differs, DiffOne returns true, diffStatus becomes false, and the
			// method returns true. Every block still runs after the first change, so diff ends up
			// complete.
			diff.reset();
			bool diffStatus = true;
			{
				// The list is moved into a local so it can be passed by ref, then stored back in
				// case the callee replaced it. DiffOne leaves zero or one entry in it.
				List<DataPlayer> arr = diff.player;
				diffStatus &= !DiffOne(player, old.player, ref arr);
				diff.player = arr;
			}
			{
				// The lists nested in collections are diffed one at a time, each paired with the
				// removed-id list that diff keeps under that record type's STATIC_CLASS_ID.
				List<DataMigrate> arr = diff.collections.migrations;
				// removed is not stored back into diff: DiffCollection only clears and appends to
				// it, so its results reach diff through the list object GetRemovedIds returned.
				List<uint> removed = diff.GetRemovedIds(DataMigrate.STATIC_CLASS_ID);
				// DiffCollection sorts collections.migrations and old.collections.migrations in
				// place by primary id, so this call reorders both objects' lists; the same holds
				// for every DiffCollection call below.
				diffStatus &= !DiffCollection(collections.migrations, old.collections.migrations, ref arr, ref removed);
				diff.collections.migrations = arr;
			}
			{
				List<DataItem> arr = diff.collections.items;
				List<uint> removed = diff.GetRemovedIds(DataItem.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(collections.items, old.collections.items, ref arr, ref removed);
				diff.collections.items = arr;
			}
			{
				List<DataRegion> arr = diff.collections.regions;
				List<uint> removed = diff.GetRemovedIds(DataRegion.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(collections.regions, old.collections.regions, ref arr, ref removed);
				diff.collections.regions = arr;
			}
			{
				List<DataDungeon> arr = diff.collections.dungeons;
				List<uint> removed = diff.GetRemovedIds(DataDungeon.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(collections.dungeons, old.collections.dungeons, ref arr, ref removed);
				diff.collections.dungeons = arr;
			}
			{
				List<DataGate> arr = diff.collections.gates;
				List<uint> removed = diff.GetRemovedIds(DataGate.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(collections.gates, old.collections.gates, ref arr, ref removed);
				diff.collections.gates = arr;
			}
			{
				List<DataBooster> arr = diff.collections.boosters;
				List<uint> removed = diff.GetRemovedIds(DataBooster.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(collections.boosters, old.collections.boosters, ref arr, ref removed);
				diff.collections.boosters = arr;
			}
			{
				List<DataInventoryInfo> arr = diff.collections.inventories;
				List<uint> removed = diff.GetRemovedIds(DataInventoryInfo.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(collections.inventories, old.collections.inventories, ref arr, ref removed);
				diff.collections.inventories = arr;
			}
			{
				List<DataTreasureSearchDungeon> arr = diff.collections.ts_dungeons;
				List<uint> removed = diff.GetRemovedIds(DataTreasureSearchDungeon.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(collections.ts_dungeons, old.collections.ts_dungeons, ref arr, ref removed);
				diff.collections.ts_dungeons = arr;
			}
			{
				// Like player, potion_craft_level is a single record and goes through DiffOne, not
				// through a removed-id list.
				List<DataPotionCraftLevel> arr = diff.potion_craft_level;
				diffStatus &= !DiffOne(potion_craft_level, old.potion_craft_level, ref arr);
				diff.potion_craft_level = arr;
			}
			{
				// The top-level lists follow; hired_friend is not among them, so changes to it
				// show neither in the diff nor in the return value.
				List<DataLimit> arr = diff.limits;
				List<uint> removed = diff.GetRemovedIds(DataLimit.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(limits, old.limits, ref arr, ref removed);
				diff.limits = arr;
			}
			{
				List<DataUserSetting> arr = diff.settings;
				List<uint> removed = diff.GetRemovedIds(DataUserSetting.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(settings, old.settings, ref arr, ref removed);
				diff.settings = arr;
			}
			{
				List<DataVar> arr = diff.env_vars;
				List<uint> removed = diff.GetRemovedIds(DataVar.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(env_vars, old.env_vars, ref arr, ref removed);
				diff.env_vars = arr;
			}
			{
				List<DataHiredId> arr = diff.hired_ids;
				List<uint> removed = diff.GetRemovedIds(DataHiredId.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(hired_ids, old.hired_ids, ref arr, ref removed);
				diff.hired_ids = arr;
			}
			{
				// mana_limit_level is the third and last single record compared through DiffOne.
				List<DataManaLimit> arr = diff.mana_limit_level;
				diffStatus &= !DiffOne(mana_limit_level, old.mana_limit_level, ref arr);
				diff.mana_limit_level = arr;
			}
			{
				List<DataFriendId> arr = diff.friend_ids;
				List<uint> removed = diff.GetRemovedIds(DataFriendId.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(friend_ids, old.friend_ids, ref arr, ref removed);
				diff.friend_ids = arr;
			}
			{
				List<DataClientBilling> arr = diff.client_billing;
				List<uint> removed = diff.GetRemovedIds(DataClientBilling.STATIC_CLASS_ID);
				diffStatus &= !DiffCollection(client_billing, old.client_billing, ref arr, ref removed);
				diff.client_billing = arr;
			}
			return !diffStatus;
		}

		// DataPlayer
		static public bool DiffOne(DataPlayer curr, DataPlayer old, ref List<DataPlayer> changed) {
			// Clears changed first, so the list holds only this call's outcome: curr when IsEqual
			// finds a compared field that differs from old, nothing otherwise. The return value is
			// true exactly when curr was added.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Two-pointer merge over lists sorted by primary id. An id found only in old goes to
		/// removed_ids, an id found only in items goes to changed as an insert, and an id found in
		/// both goes to changed only when IsEqual reports a difference. Example: old ids 1,3,5 and
		/// new ids 1,4,5 with record 5 edited give removed_ids = [3] and changed = [4, 5].
		/// </summary>
		static public bool DiffCollection(List<DataPlayer> items, List<DataPlayer> old_items, ref List<DataPlayer> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			// The ref only gives SortByPrimaryId the same list object, so items and old_items
			// remain reordered after this method returns.
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			// Each pass advances the pointer with the smaller id, or both on a match, so after
			// sorting every element is visited once.
			while (curr < items.Count && old < old_items.Count) {
				DataPlayer a = old_items[old];
				DataPlayer b = items[curr];
				// a comes from old_items and b from items, so a smaller a means that old id has no
				// partner left among the new records.
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			// When the main loop ends one list is exhausted, so only one of the two draining loops
			// above did any work. The result is true if anything was inserted, changed or removed,
			// and false for two empty lists or identical contents.
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Stable: the &gt;= test stops at an equal id, so records that share an id keep their
		/// order. Example: ids 5,2,4 become 2,5,4 when i is 1 and 2,4,5 when i is 2.
		/// </summary>
		static void SortByPrimaryId(ref List<DataPlayer> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					// tmp is read again from list[j] on each pass; after a swap the moved element
					// sits at j-1, which becomes the new j.
					DataPlayer tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// Returns false at the first field that differs. A DataPlayer field not listed here never
		/// marks the player as changed, so a new field on DataPlayer needs its own line here for
		/// getDiff to see it.
		/// </summary>
		static bool IsEqual(DataPlayer a, DataPlayer b) {
			if (a.id != b.id) return false;
			if (a.level != b.level) return false;
			if (a.xp != b.xp) return false;
			if (a.version != b.version) return false;
			if (a.reg_time != b.reg_time) return false;
			if (a.options != b.options) return false;
			if (a.name != b.name) return false;
			if (a.last_dungeon != b.last_dungeon) return false;
			if (a.fb_id != b.fb_id) return false;
			if (a.rating != b.rating) return false;
			if (a.login_time != b.login_time) return false;
			if (a.gplay_id != b.gplay_id) return false;
			if (a.gcenter_id != b.gcenter_id) return false;
			if (a.last_session_stamp != b.last_session_stamp) return false;
			if (a.total_sessions != b.total_sessions) return false;
			if (a.is_banned != b.is_banned) return false;
			if (a.utc_delta != b.utc_delta) return false;
			if (a.lang != b.lang) return false;
			if (a.xp_new != b.xp_new) return false;
			if (a.bill_table_id != b.bill_table_id) return false;
			if (a.vk_id != b.vk_id) return false;
			return true;
		}

		// DataMigrate
		static public bool DiffOne(DataMigrate curr, DataMigrate old, ref List<DataMigrate> changed) {
			// Single-record form for DataMigrate: changed ends holding curr alone if any compared
			// field differs, and empty otherwise.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs migration lists by primary id in the same steps as the DataPlayer version: sort
		/// both lists, merge, then drain whatever is left.
		/// </summary>
		static public bool DiffCollection(List<DataMigrate> items, List<DataMigrate> old_items, ref List<DataMigrate> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataMigrate a = old_items[old];
				DataMigrate b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			// With duplicate ids, matching ids pair off in sorted order: old ids 2,2 against a
			// single new 2 compare the first pair and drain the spare old 2 into removed_ids.
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// The sort key is whatever DataMigrate.getPrimaryId returns; the ordering that the merge
		/// relies on comes from that method.
		/// </summary>
		static void SortByPrimaryId(ref List<DataMigrate> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataMigrate tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// A migration found under the same primary id counts as changed when id, player_id or uid
		/// differs, and is then placed whole in changed.
		/// </summary>
		static bool IsEqual(DataMigrate a, DataMigrate b) {
			if (a.id != b.id) return false;
			if (a.player_id != b.player_id) return false;
			if (a.uid != b.uid) return false;
			return true;
		}

		// DataItem
		static public bool DiffOne(DataItem curr, DataItem old, ref List<DataItem> changed) {
			// Single-record form for DataItem, following the same clear-then-maybe-add rule as the
			// other DiffOne methods.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs item lists by primary id; an edited item goes into changed as a whole record, not
		/// as the fields that differ.
		/// </summary>
		static public bool DiffCollection(List<DataItem> items, List<DataItem> old_items, ref List<DataItem> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataItem a = old_items[old];
				DataItem b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// An already sorted item list costs one comparison per element, because the inner loop
		/// breaks at once.
		/// </summary>
		static void SortByPrimaryId(ref List<DataItem> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataItem tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// Covers amounts, sockets, affixes and crafting timers, so a change in any of them, for
		/// example a new craft_start_stamp, puts the whole item in changed.
		/// </summary>
		static bool IsEqual(DataItem a, DataItem b) {
			if (a.player_id != b.player_id) return false;
			if (a.id != b.id) return false;
			if (a.amount != b.amount) return false;
			if (a.list != b.list) return false;
			if (a.level != b.level) return false;
			if (a.loot_level != b.loot_level) return false;
			if (a.extra_1 != b.extra_1) return false;
			if (a.extra_2 != b.extra_2) return false;
			if (a.socket1 != b.socket1) return false;
			if (a.socket2 != b.socket2) return false;
			if (a.socket3 != b.socket3) return false;
			if (a.socket1_level != b.socket1_level) return false;
			if (a.socket2_level != b.socket2_level) return false;
			if (a.socket3_level != b.socket3_level) return false;
			if (a.affix1 != b.affix1) return false;
			if (a.affix2 != b.affix2) return false;
			if (a.affix3 != b.affix3) return false;
			if (a.affix4 != b.affix4) return false;
			if (a.affix5 != b.affix5) return false;
			if (a.affix1_level != b.affix1_level) return false;
			if (a.affix2_level != b.affix2_level) return false;
			if (a.affix3_level != b.affix3_level) return false;
			if (a.affix4_level != b.affix4_level) return false;
			if (a.affix5_level != b.affix5_level) return false;
			if (a.affix1_value != b.affix1_value) return false;
			if (a.affix2_value != b.affix2_value) return false;
			if (a.affix3_value != b.affix3_value) return false;
			if (a.affix4_value != b.affix4_value) return false;
			if (a.affix5_value != b.affix5_value) return false;
			if (a.craft_start_stamp != b.craft_start_stamp) return false;
			if (a.craft_duration != b.craft_duration) return false;
			if (a.pending_socket != b.pending_socket) return false;
			if (a.proto_id != b.proto_id) return false;
			return true;
		}

		// DataRegion
		static public bool DiffOne(DataRegion curr, DataRegion old, ref List<DataRegion> changed) {
			// Single-record form for DataRegion; the result list is cleared even when nothing
			// differs.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs region lists by primary id; a region found only in the old list is reported solely
		/// by its id in removed_ids.
		/// </summary>
		static public bool DiffCollection(List<DataRegion> items, List<DataRegion> old_items, ref List<DataRegion> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataRegion a = old_items[old];
				DataRegion b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts regions in place by getPrimaryId so the merge in DiffCollection can walk both
		/// lists in step.
		/// </summary>
		static void SortByPrimaryId(ref List<DataRegion> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataRegion tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// Two regions matched by primary id count as changed only when player_id or id differs.
		/// </summary>
		static bool IsEqual(DataRegion a, DataRegion b) {
			if (a.player_id != b.player_id) return false;
			if (a.id != b.id) return false;
			return true;
		}

		// DataDungeon
		static public bool DiffOne(DataDungeon curr, DataDungeon old, ref List<DataDungeon> changed) {
			// Single-record form for DataDungeon: changed ends with curr or empty.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs dungeon lists by primary id; new dungeons and edited dungeons both end up in
		/// changed, and nothing in it tells the two apart.
		/// </summary>
		static public bool DiffCollection(List<DataDungeon> items, List<DataDungeon> old_items, ref List<DataDungeon> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataDungeon a = old_items[old];
				DataDungeon b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts dungeons in place; equal ids keep their relative order.
		/// </summary>
		static void SortByPrimaryId(ref List<DataDungeon> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataDungeon tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// Progress fields such as difficulty, collected, curr_level and start_stamp are compared,
		/// so advancing a dungeon marks it as changed.
		/// </summary>
		static bool IsEqual(DataDungeon a, DataDungeon b) {
			if (a.player_id != b.player_id) return false;
			if (a.id != b.id) return false;
			if (a.difficulty != b.difficulty) return false;
			if (a.difficults_done != b.difficults_done) return false;
			if (a.collected != b.collected) return false;
			if (a.curr_level != b.curr_level) return false;
			if (a.start_stamp != b.start_stamp) return false;
			if (a.new_star != b.new_star) return false;
			return true;
		}

		// DataGate
		static public bool DiffOne(DataGate curr, DataGate old, ref List<DataGate> changed) {
			// Single-record form for DataGate, same rule as the other DiffOne methods.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs gate lists by primary id; a gate whose id is in both lists is sent only if IsEqual
		/// finds a difference.
		/// </summary>
		static public bool DiffCollection(List<DataGate> items, List<DataGate> old_items, ref List<DataGate> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataGate a = old_items[old];
				DataGate b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts gates in place by primary id before the merge.
		/// </summary>
		static void SortByPrimaryId(ref List<DataGate> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataGate tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// A gate with a changed opened value counts as changed.
		/// </summary>
		static bool IsEqual(DataGate a, DataGate b) {
			if (a.player_id != b.player_id) return false;
			if (a.id != b.id) return false;
			if (a.opened != b.opened) return false;
			return true;
		}

		// DataBooster
		static public bool DiffOne(DataBooster curr, DataBooster old, ref List<DataBooster> changed) {
			// Single-record form for DataBooster: changed ends with curr or empty.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs booster lists by primary id; an id present only in old goes to removed_ids.
		/// </summary>
		static public bool DiffCollection(List<DataBooster> items, List<DataBooster> old_items, ref List<DataBooster> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataBooster a = old_items[old];
				DataBooster b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts boosters in place by primary id before the merge.
		/// </summary>
		static void SortByPrimaryId(ref List<DataBooster> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataBooster tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// time_left_ms is compared as well, so a booster whose remaining time differs between the
		/// two snapshots counts as changed.
		/// </summary>
		static bool IsEqual(DataBooster a, DataBooster b) {
			if (a.player_id != b.player_id) return false;
			if (a.id != b.id) return false;
			if (a.time_left_ms != b.time_left_ms) return false;
			return true;
		}

		// DataInventoryInfo
		static public bool DiffOne(DataInventoryInfo curr, DataInventoryInfo old, ref List<DataInventoryInfo> changed) {
			// Single-record form for DataInventoryInfo, same clear-then-maybe-add rule.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs inventory lists by primary id in the same merge steps as the other record types.
		/// </summary>
		static public bool DiffCollection(List<DataInventoryInfo> items, List<DataInventoryInfo> old_items, ref List<DataInventoryInfo> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataInventoryInfo a = old_items[old];
				DataInventoryInfo b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts inventories in place by primary id before the merge.
		/// </summary>
		static void SortByPrimaryId(ref List<DataInventoryInfo> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataInventoryInfo tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// An inventory whose total_slots differs counts as changed.
		/// </summary>
		static bool IsEqual(DataInventoryInfo a, DataInventoryInfo b) {
			if (a.player_id != b.player_id) return false;
			if (a.id != b.id) return false;
			if (a.total_slots != b.total_slots) return false;
			return true;
		}

		// DataTreasureSearchDungeon
		static public bool DiffOne(DataTreasureSearchDungeon curr, DataTreasureSearchDungeon old, ref List<DataTreasureSearchDungeon> changed) {
			// Single-record form for DataTreasureSearchDungeon: changed ends with curr or empty.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs treasure-search dungeon lists by primary id; leftover old ids after the merge all
		/// go to removed_ids.
		/// </summary>
		static public bool DiffCollection(List<DataTreasureSearchDungeon> items, List<DataTreasureSearchDungeon> old_items, ref List<DataTreasureSearchDungeon> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataTreasureSearchDungeon a = old_items[old];
				DataTreasureSearchDungeon b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts treasure-search dungeons in place by primary id before the merge.
		/// </summary>
		static void SortByPrimaryId(ref List<DataTreasureSearchDungeon> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataTreasureSearchDungeon tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// Room progress and random_seed are compared too, so a new seed with the same rooms still
		/// counts as a change.
		/// </summary>
		static bool IsEqual(DataTreasureSearchDungeon a, DataTreasureSearchDungeon b) {
			if (a.player_id != b.player_id) return false;
			if (a.id != b.id) return false;
			if (a.difficulty != b.difficulty) return false;
			if (a.difficults_done != b.difficults_done) return false;
			if (a.curr_level != b.curr_level) return false;
			if (a.current_room_index != b.current_room_index) return false;
			if (a.reward_room_index != b.reward_room_index) return false;
			if (a.rooms_completed != b.rooms_completed) return false;
			if (a.last_played_room_levels_index != b.last_played_room_levels_index) return false;
			if (a.random_seed != b.random_seed) return false;
			return true;
		}

		// DataPotionCraftLevel
		static public bool DiffOne(DataPotionCraftLevel curr, DataPotionCraftLevel old, ref List<DataPotionCraftLevel> changed) {
			// getDiff calls this form for potion_craft_level, which is held as one record rather
			// than a list.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// List form for DataPotionCraftLevel, same merge steps as the other types.
		/// </summary>
		static public bool DiffCollection(List<DataPotionCraftLevel> items, List<DataPotionCraftLevel> old_items, ref List<DataPotionCraftLevel> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataPotionCraftLevel a = old_items[old];
				DataPotionCraftLevel b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts potion craft levels in place by primary id.
		/// </summary>
		static void SortByPrimaryId(ref List<DataPotionCraftLevel> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataPotionCraftLevel tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// A change in level or xp, or in player_id, makes DiffOne report the record.
		/// </summary>
		static bool IsEqual(DataPotionCraftLevel a, DataPotionCraftLevel b) {
			if (a.player_id != b.player_id) return false;
			if (a.level != b.level) return false;
			if (a.xp != b.xp) return false;
			return true;
		}

		// DataLimit
		static public bool DiffOne(DataLimit curr, DataLimit old, ref List<DataLimit> changed) {
			// Single-record form for DataLimit, same rule as the other DiffOne methods.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs limit lists by primary id; getDiff pairs the result with the removed-id list kept
		/// under DataLimit.STATIC_CLASS_ID.
		/// </summary>
		static public bool DiffCollection(List<DataLimit> items, List<DataLimit> old_items, ref List<DataLimit> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataLimit a = old_items[old];
				DataLimit b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts limits in place by primary id; this reorders the limits list of the object being
		/// diffed.
		/// </summary>
		static void SortByPrimaryId(ref List<DataLimit> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataLimit tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// mtime is compared along with value, so a limit whose mtime differs counts as changed
		/// even when its value is the same.
		/// </summary>
		static bool IsEqual(DataLimit a, DataLimit b) {
			if (a.id != b.id) return false;
			if (a.arg != b.arg) return false;
			if (a.value != b.value) return false;
			if (a.mtime != b.mtime) return false;
			if (a.limit_id != b.limit_id) return false;
			return true;
		}

		// DataUserSetting
		static public bool DiffOne(DataUserSetting curr, DataUserSetting old, ref List<DataUserSetting> changed) {
			// Single-record form for DataUserSetting: changed ends with curr or empty.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs setting lists by primary id; an edited setting is sent whole in changed.
		/// </summary>
		static public bool DiffCollection(List<DataUserSetting> items, List<DataUserSetting> old_items, ref List<DataUserSetting> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataUserSetting a = old_items[old];
				DataUserSetting b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts settings in place by primary id before the merge.
		/// </summary>
		static void SortByPrimaryId(ref List<DataUserSetting> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataUserSetting tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// A setting counts as changed when id, value or player_id differs.
		/// </summary>
		static bool IsEqual(DataUserSetting a, DataUserSetting b) {
			if (a.id != b.id) return false;
			if (a.value != b.value) return false;
			if (a.player_id != b.player_id) return false;
			return true;
		}

		// DataVar
		static public bool DiffOne(DataVar curr, DataVar old, ref List<DataVar> changed) {
			// Single-record form for DataVar, same clear-then-maybe-add rule.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs env_vars by primary id; a variable present only in old is reported by id in
		/// removed_ids.
		/// </summary>
		static public bool DiffCollection(List<DataVar> items, List<DataVar> old_items, ref List<DataVar> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataVar a = old_items[old];
				DataVar b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts variables in place by primary id before the merge.
		/// </summary>
		static void SortByPrimaryId(ref List<DataVar> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataVar tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// Compares the name, the four components x to w, s and both ids; any single mismatch marks
		/// the variable as changed.
		/// </summary>
		static bool IsEqual(DataVar a, DataVar b) {
			if (a.name != b.name) return false;
			if (a.x != b.x) return false;
			if (a.y != b.y) return false;
			if (a.z != b.z) return false;
			if (a.w != b.w) return false;
			if (a.s != b.s) return false;
			if (a.player_id != b.player_id) return false;
			if (a.id != b.id) return false;
			return true;
		}

		// DataHiredId
		static public bool DiffOne(DataHiredId curr, DataHiredId old, ref List<DataHiredId> changed) {
			// Single-record form for DataHiredId: changed ends with curr or empty.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs hired id lists by primary id in the same merge steps.
		/// </summary>
		static public bool DiffCollection(List<DataHiredId> items, List<DataHiredId> old_items, ref List<DataHiredId> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataHiredId a = old_items[old];
				DataHiredId b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts hired ids in place by primary id before the merge.
		/// </summary>
		static void SortByPrimaryId(ref List<DataHiredId> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataHiredId tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// Two records matched by primary id count as changed only when player_id or hired_id
		/// differs.
		/// </summary>
		static bool IsEqual(DataHiredId a, DataHiredId b) {
			if (a.player_id != b.player_id) return false;
			if (a.hired_id != b.hired_id) return false;
			return true;
		}

		// DataManaLimit
		static public bool DiffOne(DataManaLimit curr, DataManaLimit old, ref List<DataManaLimit> changed) {
			// getDiff calls this form for mana_limit_level, held as one record rather than a list.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// List form for DataManaLimit, same merge steps as the other types.
		/// </summary>
		static public bool DiffCollection(List<DataManaLimit> items, List<DataManaLimit> old_items, ref List<DataManaLimit> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataManaLimit a = old_items[old];
				DataManaLimit b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts mana limits in place by primary id.
		/// </summary>
		static void SortByPrimaryId(ref List<DataManaLimit> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataManaLimit tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// A change in level, xp or player_id makes DiffOne report the record.
		/// </summary>
		static bool IsEqual(DataManaLimit a, DataManaLimit b) {
			if (a.player_id != b.player_id) return false;
			if (a.level != b.level) return false;
			if (a.xp != b.xp) return false;
			return true;
		}

		// DataFriendId
		static public bool DiffOne(DataFriendId curr, DataFriendId old, ref List<DataFriendId> changed) {
			// Single-record form for DataFriendId: changed ends with curr or empty.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs friend id lists by primary id; getDiff pairs the result with the removed-id list
		/// kept under DataFriendId.STATIC_CLASS_ID.
		/// </summary>
		static public bool DiffCollection(List<DataFriendId> items, List<DataFriendId> old_items, ref List<DataFriendId> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataFriendId a = old_items[old];
				DataFriendId b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts friend ids in place by primary id before the merge.
		/// </summary>
		static void SortByPrimaryId(ref List<DataFriendId> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataFriendId tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// Two records matched by primary id count as changed only when player_id or friend_id
		/// differs.
		/// </summary>
		static bool IsEqual(DataFriendId a, DataFriendId b) {
			if (a.player_id != b.player_id) return false;
			if (a.friend_id != b.friend_id) return false;
			return true;
		}

		// DataClientBilling
		static public bool DiffOne(DataClientBilling curr, DataClientBilling old, ref List<DataClientBilling> changed) {
			// Single-record form for DataClientBilling, same clear-then-maybe-add rule.
			changed.Clear();
			if (!IsEqual(curr, old))
				changed.Add(curr);
			return changed.Count > 0;
		}

		/// <summary>
		/// Diffs billing lists by primary id; a billing record present only in old is reported by
		/// id in removed_ids.
		/// </summary>
		static public bool DiffCollection(List<DataClientBilling> items, List<DataClientBilling> old_items, ref List<DataClientBilling> changed, ref List<uint> removed_ids) {
			changed.Clear();
			removed_ids.Clear();
			SortByPrimaryId(ref items);
			SortByPrimaryId(ref old_items);
			int curr = 0;
			int old = 0;
			while (curr < items.Count && old < old_items.Count) {
				DataClientBilling a = old_items[old];
				DataClientBilling b = items[curr];
				if (a.getPrimaryId() < b.getPrimaryId()) {
					// remove
					removed_ids.Add(a.getPrimaryId());
					old++;
				} else if (a.getPrimaryId() > b.getPrimaryId()) {
					// insert
					changed.Add(b);
					curr++;
				} else {
					// update
					if (!IsEqual(a, b))
						changed.Add(b);
					curr++;
					old++;
				}
			} while (curr < items.Count) {
				// insert
				changed.Add(items[curr]);
				curr++;
			} while (old < old_items.Count) {
				// remove
				removed_ids.Add(old_items[old].getPrimaryId());
				old++;
			}
			return changed.Count > 0 || removed_ids.Count > 0;
		}

		/// <summary>
		/// Sorts billing records in place by primary id; this reorders client_billing on both
		/// objects that getDiff compares.
		/// </summary>
		static void SortByPrimaryId(ref List<DataClientBilling> list) { // insertion sort. collections must be sorted by primary keys to simplify them merging
			for (int size = list.Count, i = 1; i < size; ++i) {
				int j = i;
				while (j > 0) {
					DataClientBilling tmp = list[j];
					if (tmp.getPrimaryId() >= list[j - 1].getPrimaryId())
						break;
					int prev = j - 1;
					list[j] = list[prev];
					list[prev] = tmp;
					--j;
				}
			}
		}

		/// <summary>
		/// Compares the order fields, gold, status and receipt, so a record whose status changes is
		/// sent whole in changed.
		/// </summary>
		static bool IsEqual(DataClientBilling a, DataClientBilling b) {
			if (a.id != b.id) return false;
			if (a.player_id != b.player_id) return false;
			if (a.order_id != b.order_id) return false;
			if (a.sku != b.sku) return false;
			if (a.gold != b.gold) return false;
			if (a.status != b.status) return false;
			if (a.receipt != b.receipt) return false;
			return true;
		}

	}
}
