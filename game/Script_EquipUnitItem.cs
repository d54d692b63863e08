/*
 * Serializable script record that extends ScriptBase with proto_id, a ConfTarget target and level,
 * and implements IMetaStruct. write and read frame an array around writeFields and readFields.
 * Those handle the ScriptBase fields first and then proto_id, target and level, stopping at the
 * first non-success code. level defaults to 1, both on construction and after reset.
 */
namespace game
{
public class Script_EquipUnitItem: ScriptBase, IMetaStruct
{
	public Script_EquipUnitItem() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 122479618u ;
//#endregion
//#region PUBLIC_FIELDS
	public uint proto_id ;
	public ConfTarget target = new ConfTarget() ;
	public uint level = 1 ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		// Returns the same literal as STATIC_CLASS_ID; keep them equal.
		return 122479618u;
	}
	public string CLASS_NAME()
	{
		return "Script_EquipUnitItem";
	}
	public void reset()
	{
		base.reset() ;
		proto_id = 0 ;
		target = default(ConfTarget) ;
		target.reset();
		// Same 1 as the initializer; unlike proto_id, level does not fall back to 0.
		level = 1 ;
	}
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;

        ret = writer.BeginArray( getFieldsCount() );
        if( ret != MetaIoError.SUCCESS )
            return ret ;

        ret = writeFields( writer );
        if( ret != MetaIoError.SUCCESS )
            return ret ;

        return writer.EndArray();
    }

    public MetaIoError writeFields( IDataWriter writer )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;
		ret = base.writeFields( writer );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        ret = writer.WriteU32( proto_id );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        // target writes through the same writer, between proto_id and level.
        ret = target.write( writer );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        ret = writer.WriteU32( level );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        return ret ;
    }

    public MetaIoError read( IDataReader reader )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;
        ret = reader.BeginArray() ;
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        ret = readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        ret = reader.EndArray() ;
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        return ret ;
    }

    public MetaIoError readFields( IDataReader reader )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;
        // Because reset runs first, a failure on target leaves level at 1 while proto_id already
        // holds its decoded value.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        ret = reader.ReadU32( ref proto_id );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_EquipUnitItem.proto_id', " + ret );
			return ret ;
		}
		ret = target.read( reader );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_EquipUnitItem.target', " + ret );
			return ret ;
		}
        ret = reader.ReadU32( ref level );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_EquipUnitItem.level', " + ret );
			return ret ;
		}
        return ret ;
    }
    /// <summary>
    /// Three own fields: proto_id, target and level; ScriptBase fields are not counted.
    /// </summary>
    public int getFieldsCount() { return 3; }

	public void copyFrom( Script_EquipUnitItem other )
	{
		reset();
		base.copyFrom( other );
		// reset runs first, then ScriptBase's copy, then each own field, with target going through
		// ConfTarget.copyFrom.
		proto_id = other.proto_id ;
		target.copyFrom( other.target );
		level = other.level ;
	}
//#endregion
} // class Script_EquipUnitItem
} // namespace game
