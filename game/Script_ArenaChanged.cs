/*
 * Serializable script record that extends ScriptBase with a single byte, skip_additional, and
 * implements IMetaStruct for write, read, reset and copy. The byte travels after the ScriptBase
 * fields as an unsigned 8-bit value.
 */
namespace game
{
public class Script_ArenaChanged: ScriptBase, IMetaStruct
{
	public Script_ArenaChanged() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 101362207u ;
//#endregion
//#region PUBLIC_FIELDS
	public byte skip_additional ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		// Must match STATIC_CLASS_ID, which holds the same literal.
		return 101362207u;
	}
	public string CLASS_NAME()
	{
		return "Script_ArenaChanged";
	}
	public void reset()
	{
		base.reset() ;
		skip_additional = 0 ;
	}
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;

        // The header count comes from getFieldsCount, which is 1 here even though writeFields also
        // calls base.writeFields.
        ret = writer.BeginArray( getFieldsCount() );
        if( ret != MetaIoError.SUCCESS )
            return ret ;

        ret = writeFields( writer );
        // On a failed writeFields the method returns early, so EndArray is not reached.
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
        ret = writer.WriteU8( skip_additional );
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
        // Clearing first means a failed ReadU8 leaves skip_additional at 0.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        ret = reader.ReadU8( ref skip_additional );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_ArenaChanged.skip_additional', " + ret );
			return ret ;
		}
        return ret ;
    }
    public int getFieldsCount() { return 1; }

	public void copyFrom( Script_ArenaChanged other )
	{
		reset();
		base.copyFrom( other );
		skip_additional = other.skip_additional ;
	}
//#endregion
} // class Script_ArenaChanged
} // namespace game
