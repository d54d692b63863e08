/*
 * Holds one player's record as 21 public fields and converts it to and from an array-shaped stream
 * through IDataWriter and IDataReader. write opens an array sized by getFieldsCount, emits the
 * fields in a fixed order through writeFields, then closes it. read mirrors that with readFields,
 * which resets the struct first so that any field it does not read keeps its reset value. The
 * first thirteen fields are required, while the last eight may be absent from the input and end
 * the read early without an error. reset, copyFrom and both field lists follow the same field
 * order.
 */
using msgpack;


namespace game
{
/// <summary>
/// As a struct, a default instance has null strings and lang 0, which differ from the values reset
/// assigns, so call reset or readFields before relying on those defaults.
/// </summary>
public struct DataPlayer : IMetaStruct
{
    public uint id;
    public uint level;
    public uint xp;
    public string version;
    public uint reg_time;
    public uint options;
    public string name;
    public uint last_dungeon;
    public string fb_id;
    public uint rating;
    public uint login_time;
    public string gplay_id;
    public string gcenter_id;
    public uint last_session_stamp;
    public uint total_sessions;
    public uint is_banned;
    public int utc_delta;
    public uint lang;
    public double xp_new;
    public uint bill_table_id;
    public string vk_id;

    /// <summary>
    /// Holds the same literal that CLASS_ID returns; the two are written separately, so a change to
    /// one must be made to the other.
    /// </summary>
    public static uint STATIC_CLASS_ID = 74407040;

    public uint CLASS_ID()
    {
        return 74407040;
    }
    
    public string CLASS_NAME()
    {
        return "DataPlayer";
    }
    
    /// <summary>
    /// Sets the values that readFields leaves in place for any optional field the input lacks:
    /// zeros, empty strings, and lang 1 rather than 0.
    /// </summary>
    public void reset()
    {
        id = 0;
        level = 0;
        xp = 0;
        version = string.Empty;
        reg_time = 0;
        options = 0;
        name = string.Empty;
        last_dungeon = 0;
        fb_id = string.Empty;
        rating = 0;
        login_time = 0;
        gplay_id = string.Empty;
        gcenter_id = string.Empty;
        last_session_stamp = 0;
        total_sessions = 0;
        is_banned = 0;
        utc_delta = 0;
        lang = 1;
        xp_new = 0;
        bill_table_id = 0;
        vk_id = string.Empty;
    }
    
    /// <summary>
    /// Wraps the fields in an array whose declared length comes from getFieldsCount. The first step
    /// that does not return SUCCESS ends the call and its error is passed back, so a failure inside
    /// writeFields leaves the array unclosed in the writer.
    /// </summary>
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if (err != MetaIoError.SUCCESS)
            return err;
        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
            return err;
        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
            return err;
        return MetaIoError.SUCCESS;
    }
    
    /// <summary>
    /// Emits the 21 values without the array wrapper, in the exact order readFields reads them
    /// back. Position is the only link between a value and its field, so reordering, inserting or
    /// removing a write here breaks reading unless readFields and getFieldsCount change with it.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        if ((err = writer.WriteU32(id)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(level)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(xp)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteString(version)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(reg_time)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(options)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteString(name)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(last_dungeon)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteString(fb_id)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(rating)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(login_time)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteString(gplay_id)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteString(gcenter_id)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(last_session_stamp)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(total_sessions)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(is_banned)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        // utc_delta is the only signed integer and goes through WriteI32, and xp_new is the only
        // double; the read side must use the matching ReadI32 and ReadDouble at the same
        // positions.
        if ((err = writer.WriteI32(utc_delta)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(lang)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteDouble(xp_new)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteU32(bill_table_id)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        if ((err = writer.WriteString(vk_id)) != MetaIoError.SUCCESS)
        {
            return err;
        }
        
        return err;
    }
    
    /// <summary>
    /// Expects the input to start with an array, reads the fields, then requires the array's end;
    /// any non-SUCCESS result from these steps is returned unchanged.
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
    /// Resets the struct, then reads the fields by position, logging and returning on the first
    /// failure. Fields before the failed one hold read values, and fields after it keep their reset
    /// values.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        if ((err = reader.ReadU32(ref id)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.id', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref level)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.level', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref xp)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.xp', " + err);
            return err;
        }
        if ((err = reader.ReadString(ref version)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.version', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref reg_time)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.reg_time', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref options)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.options', " + err);
            return err;
        }
        if ((err = reader.ReadString(ref name)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.name', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref last_dungeon)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.last_dungeon', " + err);
            return err;
        }
        if ((err = reader.ReadString(ref fb_id)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.fb_id', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref rating)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.rating', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref login_time)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.login_time', " + err);
            return err;
        }
        if ((err = reader.ReadString(ref gplay_id)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.gplay_id', " + err);
            return err;
        }
        if ((err = reader.ReadString(ref gcenter_id)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'DataPlayer.gcenter_id', " + err);
            return err;
        }
        // From here on a DATA_MISSING result counts as the end of the data rather than an error:
        // it logs a warning and returns SUCCESS. For example, if the reader reports DATA_MISSING
        // at is_banned, id through total_sessions hold read values. is_banned, utc_delta, xp_new
        // and bill_table_id stay 0, lang stays 1 and vk_id stays empty. Any other error still
        // fails the read.
        if ((err = reader.ReadU32(ref last_session_stamp)) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn("Missing optional field'DataPlayer.last_session_stamp'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError("Failed read 'DataPlayer.last_session_stamp', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref total_sessions)) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn("Missing optional field'DataPlayer.total_sessions'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError("Failed read 'DataPlayer.total_sessions', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref is_banned)) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn("Missing optional field'DataPlayer.is_banned'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError("Failed read 'DataPlayer.is_banned', " + err);
            return err;
        }
        if ((err = reader.ReadI32(ref utc_delta)) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn("Missing optional field'DataPlayer.utc_delta'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError("Failed read 'DataPlayer.utc_delta', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref lang)) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn("Missing optional field'DataPlayer.lang'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError("Failed read 'DataPlayer.lang', " + err);
            return err;
        }
        if ((err = reader.ReadDouble(ref xp_new)) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn("Missing optional field'DataPlayer.xp_new'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError("Failed read 'DataPlayer.xp_new', " + err);
            return err;
        }
        if ((err = reader.ReadU32(ref bill_table_id)) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn("Missing optional field'DataPlayer.bill_table_id'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError("Failed read 'DataPlayer.bill_table_id', " + err);
            return err;
        }
        if ((err = reader.ReadString(ref vk_id)) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn("Missing optional field'DataPlayer.vk_id'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError("Failed read 'DataPlayer.vk_id', " + err);
            return err;
        }
        
        return err;
    }
    
    /// <summary>
    /// Must equal the number of writes in writeFields, because write declares this as the array
    /// length; 13 required plus 8 optional fields give 21.
    /// </summary>
    public int getFieldsCount()
    {
        return 21;
    }
    
    /// <summary>
    /// Resets and then assigns all 21 fields from other, so the result matches other field for
    /// field. The string fields end up referring to the same string objects as other's.
    /// </summary>
    public void copyFrom(DataPlayer other)
    {
        reset();
        id = other.id;
        level = other.level;
        xp = other.xp;
        version = other.version;
        reg_time = other.reg_time;
        options = other.options;
        name = other.name;
        last_dungeon = other.last_dungeon;
        fb_id = other.fb_id;
        rating = other.rating;
        login_time = other.login_time;
        gplay_id = other.gplay_id;
        gcenter_id = other.gcenter_id;
        last_session_stamp = other.last_session_stamp;
        total_sessions = other.total_sessions;
        is_banned = other.is_banned;
        utc_delta = other.utc_delta;
        lang = other.lang;
        xp_new = other.xp_new;
        bill_table_id = other.bill_table_id;
        vk_id = other.vk_id;
    }

    /// <summary>
    /// Reports the id field as the record's primary identifier.
    /// </summary>
    public uint getPrimaryId()
    {
        return id;
    }
}
}
