/*
 * Defines records that serialize themselves: an equipment-set prototype and request/response pairs
 * for ping, player creation, and getting, saving and diff-saving a world. Each class writes itself
 * to an IDataWriter as one array whose declared length is getFieldsCount, with its fields in a
 * fixed order. It reads back from an IDataReader in that same order and returns the first code
 * that is not SUCCESS. Each readFields and copyFrom calls reset before filling fields, so lists
 * start empty and scalars start at their defaults. Nested records such as DataWorld, DataDiff,
 * ConfAtlasItem and ConfEquipSetBonus handle their own write, read, reset and copyFrom.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace game
{
/// <summary>
/// Derives from ProtoBase, so its serialized array starts with whatever base.writeFields emits,
/// followed by the six fields declared here.
/// </summary>
public class ProtoEquipSet : ProtoBase, IMetaStruct
{
  /// <summary>
  /// Written as a signed 32-bit integer through an int cast; reset puts it back to COMMON.
  /// </summary>
  public EnumItemQuality overall_quality;
  /// <summary>
  /// Each element is a nested record that serializes through its own write and read. A null list is
  /// written as a zero-length array.
  /// </summary>
  public List<ConfEquipSetBonus> bonuses= new List<ConfEquipSetBonus>();
  /// <summary>
  /// Serialized inline as a nested record through its own write and read, in the slot between
  /// bonuses and items.
  /// </summary>
  public ConfAtlasItem icon= new ConfAtlasItem();
  /// <summary>
  /// Plain unsigned values, written one per slot of a nested array.
  /// </summary>
  public List<UInt32> items= new List<UInt32>();
  public UInt32 dungeon;
  public UInt32 loot_level;
  public ProtoEquipSet()
  {
  }

  /// <summary>
  /// Holds the same value that CLASS_ID returns, so the id can be read without an instance.
  /// </summary>
  public static UInt32 STATIC_CLASS_ID=257155867U;
  public UInt32 CLASS_ID()
  {
    return 257155867U;
  }

  public string CLASS_NAME()
  {
    return "ProtoEquipSet";
  }

  /// <summary>
  /// Calls base.reset before clearing this class's own fields. A null container is replaced with a
  /// new one, and an existing one is emptied in place, so any other holder of the same list or icon
  /// reference also sees it cleared.
  /// </summary>
  public void reset()
  {
    base.reset();
    overall_quality=EnumItemQuality.COMMON;
    if (bonuses == null) {
      bonuses = new List<ConfEquipSetBonus>();
    }
    bonuses.Clear();
    if (icon == null) {
      icon = new ConfAtlasItem();
    }
    icon.reset();
    if (items == null) {
      items = new List<UInt32>();
    }
    items.Clear();
    dungeon=0;
    loot_level=0;
  }

  /// <summary>
  /// Wraps writeFields in an array header sized by getFieldsCount. On any failure it returns at
  /// once without calling EndArray, which leaves the writer inside an open array.
  /// </summary>
  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  /// <summary>
  /// Emits the base fields first and then this class's fields. This order must be the same as the
  /// order readFields consumes them, or every later field is read into the wrong slot.
  /// </summary>
  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = base.writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteI32((int)overall_quality);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    // When bonuses is null, the count is written as 0 and the loop below runs no iterations, so
    // the reader sees an empty array.
    rc = writer.BeginArray(bonuses != null ? bonuses.Count : 0);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    // The null test is repeated in the loop condition. The first element that fails to write ends
    // the method with the nested array still open.
    for (int _i = 0; bonuses != null && _i < bonuses.Count; _i++) {
      rc = bonuses[_i].write(writer);
      if (rc != MetaIoError.SUCCESS) {
        return rc;
      }
    }
    rc = writer.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = icon.write(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.BeginArray(items != null ? items.Count : 0);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    for (int _i = 0; items != null && _i < items.Count; _i++) {
      rc = writer.WriteU32(items[_i]);
      if (rc != MetaIoError.SUCCESS) {
        return rc;
      }
    }
    rc = writer.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(dungeon);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(loot_level);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    // Reaching this point means every step succeeded, so rc is SUCCESS.
    return rc;
  }

  /// <summary>
  /// Reads the outer array and then the fields. The element count announced by the writer is not
  /// compared against getFieldsCount here.
  /// </summary>
  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    // Clears both lists before reading, because the loops below only Add. Without this step, a
    // second read into the same object would append to the earlier contents.
    reset();
    rc = base.readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    {
      // The value goes through an int temporary because an enum field cannot be passed where ref
      // int is expected. The cast accepts any integer, including values with no named
      // EnumItemQuality member.
      int _iEnumTmp = 0;
      rc = reader.ReadI32(ref _iEnumTmp);
      if (rc != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'ProtoEquipSet.overall_quality', " + rc);
        return rc;
      }
      overall_quality = (EnumItemQuality)_iEnumTmp;
    }
    {
      rc = reader.BeginArray();
      if (rc != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'ProtoEquipSet.bonuses.BeginArray', " + rc);
        return rc;
      }
      int length0= 0;
      // A failure from GetArraySize returns without a log entry, unlike the other failed steps in
      // this method.
      rc = reader.GetArraySize(ref length0);
      if (rc != MetaIoError.SUCCESS) {
        return rc;
      }
      // A count of zero or less reads nothing. With a count of 3, three new ConfEquipSetBonus
      // objects are read and appended in stream order. If the second one fails, the list keeps
      // only the first and the method returns the error.
      while (length0 > 0) {
        // A new instance for each element keeps the list entries independent of one another.
        ConfEquipSetBonus _valTmp = new ConfEquipSetBonus();
        rc = _valTmp.read(reader);
        if (rc != MetaIoError.SUCCESS) {
          MetaHelper.LogError("Failed read 'ProtoEquipSet.bonuses.[]', " + rc);
          return rc;
        }
        bonuses.Add(_valTmp);
        --length0;
      }
      rc = reader.EndArray();
      if (rc != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'ProtoEquipSet.bonuses.EndArray', " + rc);
        return rc;
      }
    }
    // Reads into the existing icon, which reset has already cleared, instead of allocating a new
    // one.
    rc = icon.read(reader);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'ProtoEquipSet.icon', " + rc);
      return rc;
    }
    {
      rc = reader.BeginArray();
      if (rc != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'ProtoEquipSet.items.BeginArray', " + rc);
        return rc;
      }
      int length0= 0;
      rc = reader.GetArraySize(ref length0);
      if (rc != MetaIoError.SUCCESS) {
        return rc;
      }
      // Same counting pattern as bonuses. A count of 2 appends two values in order, and a failure
      // partway through leaves the values read so far in the list.
      while (length0 > 0) {
        UInt32 _valTmp = 0;
        rc = reader.ReadU32(ref _valTmp);
        if (rc != MetaIoError.SUCCESS) {
          MetaHelper.LogError("Failed read 'ProtoEquipSet.items.[]', " + rc);
          return rc;
        }
        items.Add(_valTmp);
        --length0;
      }
      rc = reader.EndArray();
      if (rc != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'ProtoEquipSet.items.EndArray', " + rc);
        return rc;
      }
    }
    // ReadU32 writes straight into the field through ref, with no temporary.
    rc = reader.ReadU32(ref dungeon);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'ProtoEquipSet.dungeon', " + rc);
      return rc;
    }
    rc = reader.ReadU32(ref loot_level);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'ProtoEquipSet.loot_level', " + rc);
      return rc;
    }
    return rc;
  }

  /// <summary>
  /// write passes this value to BeginArray as the length of the outer array. It covers the slots
  /// that base.writeFields fills as well as the six filled here.
  /// </summary>
  public int getFieldsCount()
  {
    return 11;
  }

  /// <summary>
  /// Resets, copies the base part, and then copies field by field. The result shares no list with
  /// other, and nothing is shared through bonuses, because each bonus is rebuilt.
  /// </summary>
  public void copyFrom(ProtoEquipSet other)
  {
    reset();
    base.copyFrom(other);
    overall_quality = other.overall_quality;
    // Each bonus is copied into a newly built object, so later changes to other's bonuses do not
    // reach this copy. A null list in other leaves this one empty.
    for (int _idx0 = 0; other.bonuses != null && _idx0 < other.bonuses.Count; _idx0++) {
      ConfEquipSetBonus _objTmp0 = new ConfEquipSetBonus();
      _objTmp0.copyFrom(other.bonuses[_idx0]);
      bonuses.Add(_objTmp0);
    }
    // Copies into this object's own icon rather than taking other's reference.
    icon.copyFrom(other.icon);
    // Values are UInt32, so adding them copies the numbers and leaves nothing shared between the
    // two lists.
    for (int _idx0 = 0; other.items != null && _idx0 < other.items.Count; _idx0++) {
      items.Add(other.items[_idx0]);
    }
    dungeon = other.dungeon;
    loot_level = other.loot_level;
  }


} // end of ProtoEquipSet class


/// <summary>
/// Has no base class, so its serialized array holds test_value alone.
/// </summary>
public class RPC_REQ_PING : IMetaStruct
{
  /// <summary>
  /// The only payload. It is written as an unsigned 32-bit value and reset sets it to 0.
  /// </summary>
  public UInt32 test_value;
  public RPC_REQ_PING()
  {
  }

  public static UInt32 STATIC_CLASS_ID=99143588U;
  public UInt32 CLASS_ID()
  {
    return 99143588U;
  }

  public string CLASS_NAME()
  {
    return "RPC_REQ_PING";
  }

  public void reset()
  {
    test_value=0;
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = writer.WriteU32(test_value);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    rc = reader.ReadU32(ref test_value);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_PING.test_value', " + rc);
      return rc;
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 1;
  }

  public void copyFrom(RPC_REQ_PING other)
  {
    reset();
    test_value = other.test_value;
  }


} // end of RPC_REQ_PING class


/// <summary>
/// Uses the same one-field layout as RPC_REQ_PING. On the wire, only the class id returned by
/// CLASS_ID tells the two apart.
/// </summary>
public class RPC_RSP_PING : IMetaStruct
{
  public UInt32 test_value;
  public RPC_RSP_PING()
  {
  }

  public static UInt32 STATIC_CLASS_ID=180008437U;
  public UInt32 CLASS_ID()
  {
    return 180008437U;
  }

  public string CLASS_NAME()
  {
    return "RPC_RSP_PING";
  }

  public void reset()
  {
    test_value=0;
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = writer.WriteU32(test_value);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    // reset runs first, so a failed read leaves test_value at 0 or at whatever ReadU32 stored
    // before it failed.
    rc = reader.ReadU32(ref test_value);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_RSP_PING.test_value', " + rc);
      return rc;
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 1;
  }

  public void copyFrom(RPC_RSP_PING other)
  {
    reset();
    test_value = other.test_value;
  }


} // end of RPC_RSP_PING class


/// <summary>
/// Carries three fields in the order client_version, platform, lang. Only lang is treated as
/// optional on read.
/// </summary>
public class RPC_REQ_CREATE_PLAYER : IMetaStruct
{
  public string client_version = String.Empty;
  public UInt32 platform;
  /// <summary>
  /// Defaults to 1 here and again in reset, so a new or reset object reports 1 rather than 0.
  /// </summary>
  public UInt32 lang = 1;
  public RPC_REQ_CREATE_PLAYER()
  {
  }

  public static UInt32 STATIC_CLASS_ID=186174578U;
  public UInt32 CLASS_ID()
  {
    return 186174578U;
  }

  public string CLASS_NAME()
  {
    return "RPC_REQ_CREATE_PLAYER";
  }

  public void reset()
  {
    // Clears the string to empty instead of null, which means WriteString always receives a
    // non-null value after a reset.
    client_version=String.Empty;
    platform=0;
    lang=1;
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = writer.WriteString(client_version);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(platform);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(lang);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    rc = reader.ReadString(ref client_version);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_CREATE_PLAYER.client_version', " + rc);
      return rc;
    }
    rc = reader.ReadU32(ref platform);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_CREATE_PLAYER.platform', " + rc);
      return rc;
    }
    // The last field is read with a special case, so streams that end after platform can still be
    // accepted.
    rc = reader.ReadU32(ref lang);
    if (rc != MetaIoError.SUCCESS) {
      // Only DATA_MISSING is downgraded to a warning and reported as SUCCESS, leaving lang as
      // reset set it unless the reader changed it. Any other error is logged and returned as
      // usual.
      if (rc == MetaIoError.DATA_MISSING) {
        MetaHelper.LogWarn("Missing optional field'RPC_REQ_CREATE_PLAYER.lang'");
        return MetaIoError.SUCCESS;
      } else {
        MetaHelper.LogError("Failed read 'RPC_REQ_CREATE_PLAYER.lang', " + rc);
        return rc;
      }
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 3;
  }

  public void copyFrom(RPC_REQ_CREATE_PLAYER other)
  {
    reset();
    // The string reference is shared with other, but because .NET strings are immutable, changes
    // to one object cannot show up in the other.
    client_version = other.client_version;
    platform = other.platform;
    lang = other.lang;
  }


} // end of RPC_REQ_CREATE_PLAYER class


/// <summary>
/// The response is written in the order stamp, player_id, ext_id, and readFields expects that same
/// order.
/// </summary>
public class RPC_RSP_CREATE_PLAYER : IMetaStruct
{
  public UInt32 stamp;
  public UInt32 player_id;
  /// <summary>
  /// Starts as an empty string, and reset sets it to empty again.
  /// </summary>
  public string ext_id = String.Empty;
  public RPC_RSP_CREATE_PLAYER()
  {
  }

  public static UInt32 STATIC_CLASS_ID=123027680U;
  public UInt32 CLASS_ID()
  {
    return 123027680U;
  }

  public string CLASS_NAME()
  {
    return "RPC_RSP_CREATE_PLAYER";
  }

  public void reset()
  {
    stamp=0;
    player_id=0;
    ext_id=String.Empty;
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = writer.WriteU32(stamp);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(player_id);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteString(ext_id);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    rc = reader.ReadU32(ref stamp);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_RSP_CREATE_PLAYER.stamp', " + rc);
      return rc;
    }
    rc = reader.ReadU32(ref player_id);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_RSP_CREATE_PLAYER.player_id', " + rc);
      return rc;
    }
    rc = reader.ReadString(ref ext_id);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_RSP_CREATE_PLAYER.ext_id', " + rc);
      return rc;
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 3;
  }

  public void copyFrom(RPC_RSP_CREATE_PLAYER other)
  {
    reset();
    stamp = other.stamp;
    player_id = other.player_id;
    ext_id = other.ext_id;
  }


} // end of RPC_RSP_CREATE_PLAYER class


/// <summary>
/// Written in the order ticket, player_id. Both fields are required on read, and a failure on
/// either is logged.
/// </summary>
public class RPC_REQ_GET_WORLD : IMetaStruct
{
  public string ticket = String.Empty;
  public UInt32 player_id;
  public RPC_REQ_GET_WORLD()
  {
  }

  public static UInt32 STATIC_CLASS_ID=259020588U;
  public UInt32 CLASS_ID()
  {
    return 259020588U;
  }

  public string CLASS_NAME()
  {
    return "RPC_REQ_GET_WORLD";
  }

  public void reset()
  {
    ticket=String.Empty;
    player_id=0;
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = writer.WriteString(ticket);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(player_id);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    rc = reader.ReadString(ref ticket);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_GET_WORLD.ticket', " + rc);
      return rc;
    }
    rc = reader.ReadU32(ref player_id);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_GET_WORLD.player_id', " + rc);
      return rc;
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 2;
  }

  public void copyFrom(RPC_REQ_GET_WORLD other)
  {
    reset();
    ticket = other.ticket;
    player_id = other.player_id;
  }


} // end of RPC_REQ_GET_WORLD class


/// <summary>
/// Owns a nested DataWorld that is serialized inline, followed by a version number.
/// </summary>
public class RPC_RSP_GET_WORLD : IMetaStruct
{
  public DataWorld data= new DataWorld();
  public UInt32 version;
  public RPC_RSP_GET_WORLD()
  {
  }

  public static UInt32 STATIC_CLASS_ID=232505584U;
  public UInt32 CLASS_ID()
  {
    return 232505584U;
  }

  public string CLASS_NAME()
  {
    return "RPC_RSP_GET_WORLD";
  }

  public void reset()
  {
    // Reuses the existing DataWorld and resets it, creating one only when the field is null.
    if (data == null) {
      data = new DataWorld();
    }
    data.reset();
    version=0;
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    // The nested record writes its own array inside this one's, ahead of version.
    rc = data.write(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(version);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    // Reads into the DataWorld instance that reset has just cleared.
    rc = data.read(reader);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_RSP_GET_WORLD.data', " + rc);
      return rc;
    }
    rc = reader.ReadU32(ref version);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_RSP_GET_WORLD.version', " + rc);
      return rc;
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 2;
  }

  public void copyFrom(RPC_RSP_GET_WORLD other)
  {
    reset();
    // Copies into this object's own DataWorld through DataWorld.copyFrom, without taking other's
    // reference.
    data.copyFrom(other.data);
    version = other.version;
  }


} // end of RPC_RSP_GET_WORLD class


/// <summary>
/// Written in the order ticket, data, force. The nested DataWorld sits in the middle of the array.
/// </summary>
public class RPC_REQ_SAVE_WORLD : IMetaStruct
{
  public string ticket = String.Empty;
  public DataWorld data= new DataWorld();
  /// <summary>
  /// Written as an unsigned 32-bit value, and reset sets it to 0.
  /// </summary>
  public UInt32 force;
  public RPC_REQ_SAVE_WORLD()
  {
  }

  public static UInt32 STATIC_CLASS_ID=57087949U;
  public UInt32 CLASS_ID()
  {
    return 57087949U;
  }

  public string CLASS_NAME()
  {
    return "RPC_REQ_SAVE_WORLD";
  }

  public void reset()
  {
    ticket=String.Empty;
    if (data == null) {
      data = new DataWorld();
    }
    // Reuses the DataWorld already held, so any outside reference to it also sees it cleared.
    data.reset();
    force=0;
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = writer.WriteString(ticket);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = data.write(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(force);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    rc = reader.ReadString(ref ticket);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_WORLD.ticket', " + rc);
      return rc;
    }
    rc = data.read(reader);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_WORLD.data', " + rc);
      return rc;
    }
    rc = reader.ReadU32(ref force);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_WORLD.force', " + rc);
      return rc;
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 3;
  }

  public void copyFrom(RPC_REQ_SAVE_WORLD other)
  {
    reset();
    ticket = other.ticket;
    data.copyFrom(other.data);
    force = other.force;
  }


} // end of RPC_REQ_SAVE_WORLD class


/// <summary>
/// Returns an error code together with a version number.
/// </summary>
public class RPC_RSP_SAVE_WORLD : IMetaStruct
{
  public EnumRpcError error;
  public UInt32 version;
  public RPC_RSP_SAVE_WORLD()
  {
  }

  public static UInt32 STATIC_CLASS_ID=203432613U;
  public UInt32 CLASS_ID()
  {
    return 203432613U;
  }

  public string CLASS_NAME()
  {
    return "RPC_RSP_SAVE_WORLD";
  }

  public void reset()
  {
    // The default state reports EnumRpcError.SUCCESS with version 0.
    error=EnumRpcError.SUCCESS;
    version=0;
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    // Written as a signed 32-bit integer through an int cast, matching the ReadI32 in readFields.
    rc = writer.WriteI32((int)error);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(version);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    {
      int _iEnumTmp = 0;
      // Reads through an int temporary and casts it, so any integer sent becomes an EnumRpcError
      // value, whether or not it names a member.
      rc = reader.ReadI32(ref _iEnumTmp);
      if (rc != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'RPC_RSP_SAVE_WORLD.error', " + rc);
        return rc;
      }
      error = (EnumRpcError)_iEnumTmp;
    }
    rc = reader.ReadU32(ref version);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_RSP_SAVE_WORLD.version', " + rc);
      return rc;
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 2;
  }

  public void copyFrom(RPC_RSP_SAVE_WORLD other)
  {
    reset();
    error = other.error;
    version = other.version;
  }


} // end of RPC_RSP_SAVE_WORLD class


/// <summary>
/// Has the same shape as RPC_REQ_SAVE_WORLD but carries a DataDiff instead of a DataWorld, and has
/// no force field.
/// </summary>
public class RPC_REQ_SAVE_WORLD_DIFF : IMetaStruct
{
  public string ticket = String.Empty;
  public DataDiff data= new DataDiff();
  public RPC_REQ_SAVE_WORLD_DIFF()
  {
  }

  public static UInt32 STATIC_CLASS_ID=171551687U;
  public UInt32 CLASS_ID()
  {
    return 171551687U;
  }

  public string CLASS_NAME()
  {
    return "RPC_REQ_SAVE_WORLD_DIFF";
  }

  public void reset()
  {
    ticket=String.Empty;
    if (data == null) {
      data = new DataDiff();
    }
    // Keeps and clears the existing DataDiff, creating one only when the field is null.
    data.reset();
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = writer.WriteString(ticket);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    // The DataDiff writes its own nested array after ticket.
    rc = data.write(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    rc = reader.ReadString(ref ticket);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_WORLD_DIFF.ticket', " + rc);
      return rc;
    }
    rc = data.read(reader);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_WORLD_DIFF.data', " + rc);
      return rc;
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 2;
  }

  public void copyFrom(RPC_REQ_SAVE_WORLD_DIFF other)
  {
    reset();
    ticket = other.ticket;
    // Copies into the DataDiff already held, so the two requests never share one.
    data.copyFrom(other.data);
  }


} // end of RPC_REQ_SAVE_WORLD_DIFF class


/// <summary>
/// Has the same wire layout as RPC_RSP_SAVE_WORLD, an I32 error followed by a U32 version. Only
/// CLASS_ID distinguishes the two.
/// </summary>
public class RPC_RSP_SAVE_WORLD_DIFF : IMetaStruct
{
  public EnumRpcError error;
  public UInt32 version;
  public RPC_RSP_SAVE_WORLD_DIFF()
  {
  }

  public static UInt32 STATIC_CLASS_ID=222330905U;
  public UInt32 CLASS_ID()
  {
    return 222330905U;
  }

  public string CLASS_NAME()
  {
    return "RPC_RSP_SAVE_WORLD_DIFF";
  }

  public void reset()
  {
    error=EnumRpcError.SUCCESS;
    version=0;
  }

  public MetaIoError write(IDataWriter writer)
  {
    MetaIoError rc= writer.BeginArray(getFieldsCount());
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writeFields(writer);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return writer.EndArray();
  }

  public MetaIoError writeFields(IDataWriter writer)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = writer.WriteI32((int)error);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = writer.WriteU32(version);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError read(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    rc = reader.BeginArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = readFields(reader);
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    rc = reader.EndArray();
    if (rc != MetaIoError.SUCCESS) {
      return rc;
    }
    return rc;
  }

  public MetaIoError readFields(IDataReader reader)
  {
    MetaIoError rc = MetaIoError.SUCCESS;
    reset();
    {
      int _iEnumTmp = 0;
      rc = reader.ReadI32(ref _iEnumTmp);
      if (rc != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'RPC_RSP_SAVE_WORLD_DIFF.error', " + rc);
        return rc;
      }
      // The same unchecked cast as in RPC_RSP_SAVE_WORLD, so out-of-range codes pass through
      // unchanged.
      error = (EnumRpcError)_iEnumTmp;
    }
    rc = reader.ReadU32(ref version);
    if (rc != MetaIoError.SUCCESS) {
      MetaHelper.LogError("Failed read 'RPC_RSP_SAVE_WORLD_DIFF.version', " + rc);
      return rc;
    }
    return rc;
  }

  public int getFieldsCount()
  {
    return 2;
  }

  /// <summary>
  /// Resets and then copies both scalars, so nothing is shared with other.
  /// </summary>
  public void copyFrom(RPC_RSP_SAVE_WORLD_DIFF other)
  {
    reset();
    error = other.error;
    version = other.version;
  }


} // end of RPC_RSP_SAVE_WORLD_DIFF class

} // end of namespace game
