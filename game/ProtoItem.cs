/*
 * Describes an item prototype: its type, quality, slot rules, drop flags and lists of categories,
 * extra slots, ability ids and socket options, on top of the fields ProtoStock handles.
 * Serialization is positional. writeFields writes the parent fields first and then each field here
 * in declaration order, and readFields reads them back in that same order, so reordering either
 * side shifts every later field. Enums travel as signed 32-bit integers, and each list travels as
 * a nested array opened with its element count. read and write add an outer array whose declared
 * size comes from getFieldsCount, and copyFrom builds new socket objects rather than sharing them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace game
{
	public class ProtoItem : ProtoStock, IMetaStruct
	{
		public EnumItemType type;
		public List<EnumEquipmentCategory> categories = new List<EnumEquipmentCategory>();
		public EnumItemQuality quality;
		public uint upgrade_level;
		/// <summary>
		/// Defaults to 1, and reset restores the same value, so a newly built object and a reset
		/// one agree.
		/// </summary>
		public uint slot_max = 1;
		public EnumEquipmentSlot equipment_slot;
		public List<EnumEquipmentSlot> additional_slots = new List<EnumEquipmentSlot>();
		public uint equip_multiple;
		public string equipment_prefab = string.Empty;
		public uint equip_auto;
		public uint drop_prefab_is_dummy;
		/// <summary>
		/// Also starts at 1, and reset sets it back to 1, not 0, so the initializer and reset must
		/// be kept in step.
		/// </summary>
		public uint can_drop = 1;
		public List<uint> abilities = new List<uint>();
		public List<ConfGemstoneSocketOption> gem_sockets = new List<ConfGemstoneSocketOption>();
		public List<ConfAffixSocket> affix_sockets = new List<ConfAffixSocket>();

		public ProtoItem() {}

		public static uint STATIC_CLASS_ID = 40633678;

		public uint CLASS_ID()
		{
			return 40633678;
		}

		public string CLASS_NAME()
		{
			return "ProtoItem";
		}

		public void reset()
		{
			base.reset();

			type = EnumItemType.NONE;
			// A list is recreated only if it was set to null from outside. Otherwise the same list
			// object is cleared and reused, so any other holder of that list sees it emptied.
			if(categories == null) { categories = new List<EnumEquipmentCategory>(); }
			categories.Clear();
			quality = EnumItemQuality.COMMON;
			upgrade_level = 0;
			slot_max = 1;
			equipment_slot = EnumEquipmentSlot.none;
			if(additional_slots == null) { additional_slots = new List<EnumEquipmentSlot>(); }
			additional_slots.Clear();
			equip_multiple = 0;
			equipment_prefab = string.Empty;
			equip_auto = 0;
			drop_prefab_is_dummy = 0;
			can_drop = 1;
			if(abilities == null) { abilities = new List<uint>(); }
			abilities.Clear();
			if(gem_sockets == null) { gem_sockets = new List<ConfGemstoneSocketOption>(); }
			gem_sockets.Clear();
			if(affix_sockets == null) { affix_sockets = new List<ConfAffixSocket>(); }
			affix_sockets.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;

			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) { return err; }

			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) { return err; }

			return writer.EndArray();
		}

		/// <summary>
		/// Stops at the first writer error and returns it, so no field after the failing one is
		/// written.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// Parent fields must come before this class's fields because readFields reads
			// base.readFields first.
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }	// parent class fields

			// Enum values are cast to Int32 and written as signed integers, and readFields casts
			// them back without any range check.
			if((err = writer.WriteI32((Int32)(type))) != MetaIoError.SUCCESS) { return err; }
			// A null list is written as an empty array with count 0 and no elements, so it reads
			// back as an empty list rather than null.
			if((err = writer.BeginArray((categories != null) ? categories.Count : 0)) != MetaIoError.SUCCESS) { return err; }
			// The null test is repeated in the loop condition, so a null list skips the loop after
			// writing its zero-length header.
			for(int i = 0; categories != null && i < categories.Count; i++)
			{
				if((err = writer.WriteI32((Int32)(categories[i]))) != MetaIoError.SUCCESS) { return err; }
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteI32((Int32)(quality))) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteU32(upgrade_level)) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteU32(slot_max)) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteI32((Int32)(equipment_slot))) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.BeginArray((additional_slots != null) ? additional_slots.Count : 0)) != MetaIoError.SUCCESS) { return err; }
			for(int i = 0; additional_slots != null && i < additional_slots.Count; i++)
			{
				if((err = writer.WriteI32((Int32)(additional_slots[i]))) != MetaIoError.SUCCESS) { return err; }
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteU32(equip_multiple)) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteString(equipment_prefab)) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteU32(equip_auto)) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteU32(drop_prefab_is_dummy)) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteU32(can_drop)) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.BeginArray((abilities != null) ? abilities.Count : 0)) != MetaIoError.SUCCESS) { return err; }
			for(int i = 0; abilities != null && i < abilities.Count; i++)
			{
				if((err = writer.WriteU32(abilities[i])) != MetaIoError.SUCCESS) { return err; }
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.BeginArray((gem_sockets != null) ? gem_sockets.Count : 0)) != MetaIoError.SUCCESS) { return err; }
			for(int i = 0; gem_sockets != null && i < gem_sockets.Count; i++)
			{
				// Each socket entry is written by its own write method, which element.read mirrors
				// in readFields.
				if((err = gem_sockets[i].write(writer)) != MetaIoError.SUCCESS) { return err; }
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.BeginArray((affix_sockets != null) ? affix_sockets.Count : 0)) != MetaIoError.SUCCESS) { return err; }
			for(int i = 0; affix_sockets != null && i < affix_sockets.Count; i++)
			{
				if((err = affix_sockets[i].write(writer)) != MetaIoError.SUCCESS) { return err; }
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }

			return err;
		}
		
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// Consumes the outer array header that write emits, then the fields, then the closing
			// marker.
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) { return err; }

			err = readFields(reader);
			if(err != MetaIoError.SUCCESS) { return err; }

			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS) { return err; }

			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// reset runs first so the lists start empty and the Adds below append only newly read
			// elements. If a read fails midway, the fields not yet reached keep their reset
			// defaults and a list may hold only part of its elements.
			reset();

			if((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }	// parent class fields
			
			{
				Int32 value = 0;
				if((err = reader.ReadI32(ref value)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoItem.type', " + err);
					return err;
				}
				// The cast does not validate, so an integer with no matching EnumItemType member
				// is stored as it is.
				type = (game.EnumItemType)(value);
			}

			if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.categories.BeginArray', " + err); return err; }
			int categoriesSize = 0;
			// GetArraySize reports how many elements the array just opened holds, and the loop
			// below reads exactly that many.
			if((err = reader.GetArraySize(ref categoriesSize)) != MetaIoError.SUCCESS) { return err; }
			// Capacity is raised once up front so the Adds do not reallocate. A size of 3 sets
			// Capacity to 3 if it was smaller, and the loop then reads three values while the
			// counter goes 3, 2, 1. A size of 0 or less leaves Capacity unchanged and the loop
			// does not run.
			if(categories.Capacity < categoriesSize) { categories.Capacity = categoriesSize; }
			while(categoriesSize > 0)
			{
				EnumEquipmentCategory element = EnumEquipmentCategory.NONE;
				
				{
					Int32 value = 0;
					if((err = reader.ReadI32(ref value)) != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'ProtoItem.categories.[]', " + err);
						return err;
					}
					element = (game.EnumEquipmentCategory)(value);
				}
				categories.Add(element);
				--categoriesSize;
			}
			if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.categories.EndArray', " + err); return err; }


			{
				Int32 value = 0;
				if((err = reader.ReadI32(ref value)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoItem.quality', " + err);
					return err;
				}
				quality = (game.EnumItemQuality)(value);
			}


			if((err = reader.ReadU32(ref upgrade_level)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoItem.upgrade_level', " + err);
				return err;
			}

			if((err = reader.ReadU32(ref slot_max)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoItem.slot_max', " + err);
				return err;
			}

			{
				Int32 value = 0;
				if((err = reader.ReadI32(ref value)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoItem.equipment_slot', " + err);
					return err;
				}
				equipment_slot = (EnumEquipmentSlot)(value);
			}

			if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.additional_slots.BeginArray', " + err); return err; }
			int additional_slotsSize = 0;
			if((err = reader.GetArraySize(ref additional_slotsSize)) != MetaIoError.SUCCESS) { return err; }
			if(additional_slots.Capacity < additional_slotsSize) { additional_slots.Capacity = additional_slotsSize; }
			while(additional_slotsSize > 0)
			{
				EnumEquipmentSlot element = EnumEquipmentSlot.none;
				
				{
					Int32 value = 0;
					if((err = reader.ReadI32(ref value)) != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'ProtoItem.additional_slots.[]', " + err);
						return err;
					}
					element = (game.EnumEquipmentSlot)(value);
				}
				additional_slots.Add(element);
				--additional_slotsSize;
			}
			if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.additional_slots.EndArray', " + err); return err; }


			if((err = reader.ReadU32(ref equip_multiple)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoItem.equip_multiple', " + err);
				return err;
			}

			if((err = reader.ReadString(ref equipment_prefab)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoItem.equipment_prefab', " + err);
				return err;
			}

			if((err = reader.ReadU32(ref equip_auto)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoItem.equip_auto', " + err);
				return err;
			}

			if((err = reader.ReadU32(ref drop_prefab_is_dummy)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoItem.drop_prefab_is_dummy', " + err);
				return err;
			}

			if((err = reader.ReadU32(ref can_drop)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoItem.can_drop', " + err);
				return err;
			}

			if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.abilities.BeginArray', " + err); return err; }
			int abilitiesSize = 0;
			if((err = reader.GetArraySize(ref abilitiesSize)) != MetaIoError.SUCCESS) { return err; }
			if(abilities.Capacity < abilitiesSize) { abilities.Capacity = abilitiesSize; }
			while(abilitiesSize > 0)
			{
				UInt32 element = 0;
				
				if((err = reader.ReadU32(ref element)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoItem.abilities.[]', " + err);
					return err;
				}
				abilities.Add(element);
				--abilitiesSize;
			}
			if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.abilities.EndArray', " + err); return err; }


			if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.gem_sockets.BeginArray', " + err); return err; }
			int gem_socketsSize = 0;
			if((err = reader.GetArraySize(ref gem_socketsSize)) != MetaIoError.SUCCESS) { return err; }
			if(gem_sockets.Capacity < gem_socketsSize) { gem_sockets.Capacity = gem_socketsSize; }
			while(gem_socketsSize > 0)
			{
				// A new object is made for each element because the list stores references.
				// Reusing one instance would make every entry the same object.
				ConfGemstoneSocketOption element = new ConfGemstoneSocketOption();
				
				if((err = element.read(reader)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoItem.gem_sockets.[]', " + err);
					return err;
				}
				gem_sockets.Add(element);
				--gem_socketsSize;
			}
			if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.gem_sockets.EndArray', " + err); return err; }


			if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.affix_sockets.BeginArray', " + err); return err; }
			int affix_socketsSize = 0;
			if((err = reader.GetArraySize(ref affix_socketsSize)) != MetaIoError.SUCCESS) { return err; }
			if(affix_sockets.Capacity < affix_socketsSize) { affix_sockets.Capacity = affix_socketsSize; }
			while(affix_socketsSize > 0)
			{
				ConfAffixSocket element = new ConfAffixSocket();
				
				if((err = element.read(reader)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoItem.affix_sockets.[]', " + err);
					return err;
				}
				affix_sockets.Add(element);
				--affix_socketsSize;
			}
			if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoItem.affix_sockets.EndArray', " + err); return err; }

			// Only SUCCESS reaches this point, since every failure above returns early.
			return err;
		}

		/// <summary>
		/// 27 is the slot count that write declares for the outer array; keep it in step with the
		/// fields written through writeFields and the parent chain. Subclasses override this with
		/// their own total.
		/// </summary>
		public int getFieldsCount()
		{
			return 27;
		}

		public void copyFrom(ProtoItem other)
		{
			// reset clears this object's lists before copying, so their entries are replaced by
			// other's instead of being appended to the old ones.
			reset();
			base.copyFrom(other);	// parent class fields
			type = other.type;
			// Enum and uint lists are copied value by value into this object's own list, and a
			// null list on other leaves this list empty.
			for(int i0 = 0; other.categories != null && i0 < other.categories.Count; ++i0)
			{
				categories.Add(other.categories[i0]);
			}
			quality = other.quality;
			upgrade_level = other.upgrade_level;
			slot_max = other.slot_max;
			equipment_slot = other.equipment_slot;
			for(int i0 = 0; other.additional_slots != null && i0 < other.additional_slots.Count; ++i0)
			{
				additional_slots.Add(other.additional_slots[i0]);
			}
			equip_multiple = other.equip_multiple;
			// Strings are immutable in C#, so sharing the reference is enough.
			equipment_prefab = other.equipment_prefab;
			equip_auto = other.equip_auto;
			drop_prefab_is_dummy = other.drop_prefab_is_dummy;
			can_drop = other.can_drop;
			for(int i0 = 0; other.abilities != null && i0 < other.abilities.Count; ++i0)
			{
				abilities.Add(other.abilities[i0]);
			}
			for(int i0 = 0; other.gem_sockets != null && i0 < other.gem_sockets.Count; ++i0)
			{
				// Each socket entry gets a new object filled by copyFrom, so the two lists never
				// share entry objects.
				game.ConfGemstoneSocketOption newElement = new game.ConfGemstoneSocketOption();
				newElement.copyFrom(other.gem_sockets[i0]);
				gem_sockets.Add(newElement);
			}
			for(int i0 = 0; other.affix_sockets != null && i0 < other.affix_sockets.Count; ++i0)
			{
				game.ConfAffixSocket newElement = new game.ConfAffixSocket();
				newElement.copyFrom(other.affix_sockets[i0]);
				affix_sockets.Add(newElement);
			}
		}
	}
}
