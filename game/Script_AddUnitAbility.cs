/*
 * Serializable script record that extends ScriptBase with proto_id, index, a ConfTarget target and
 * level, and implements IMetaStruct. write frames the data as an array around writeFields; read
 * opens the array, calls readFields and closes it. Both field methods go ScriptBase first, then
 * proto_id, index, target and level, and each returns the first non-success code it meets.
 */
namespace game
{
public class Script_AddUnitAbility: ScriptBase, IMetaStruct
{
	public Script_AddUnitAbility() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 56217676u ;
//#endregion
//#region PUBLIC_FIELDS
	public uint proto_id ;
	public int index ;
	public ConfTarget target = new ConfTarget() ;
	public uint level ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		// Same number as STATIC_CLASS_ID; a change to one needs the other.
		return 56217676u;
	}
	public string CLASS_NAME()
	{
		return "Script_AddUnitAbility";
	}
	public void reset()
	{
		base.reset() ;
		proto_id = 0 ;
		index = 0 ;
		// Unlike the plain fields, target is cleared by ConfTarget's own reset after being
		// replaced with its default.
		target = default(ConfTarget) ;
		target.reset();
		level = 0 ;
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
        ret = writer.WriteI32( index );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        // target writes itself through the same writer, so its encoding sits nested between index
        // and level.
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
        // Every field returns to its default before decoding; if target fails to read, level stays
        // 0 while proto_id and index keep what was already read.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        ret = reader.ReadU32( ref proto_id );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_AddUnitAbility.proto_id', " + ret );
			return ret ;
		}
        ret = reader.ReadI32( ref index );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_AddUnitAbility.index', " + ret );
			return ret ;
		}
		ret = target.read( reader );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_AddUnitAbility.target', " + ret );
			return ret ;
		}
        ret = reader.ReadU32( ref level );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_AddUnitAbility.level', " + ret );
			return ret ;
		}
        return ret ;
    }
    /// <summary>
    /// Four fields are declared here; the ScriptBase fields are written too but not counted.
    /// </summary>
    public int getFieldsCount() { return 4; }

	public void copyFrom( Script_AddUnitAbility other )
	{
		reset();
		base.copyFrom( other );
		proto_id = other.proto_id ;
		index = other.index ;
		// target is filled through ConfTarget.copyFrom rather than by assigning other.target.
		target.copyFrom( other.target );
		level = other.level ;
	}
//#endregion
} // class Script_AddUnitAbility
} // namespace game
