/*
 * Serializable script record that extends ScriptBase with one 32-bit integer, tag, and implements
 * IMetaStruct so it can be written, read, reset and copied. write and read wrap the field data in
 * an array. writeFields and readFields handle the ScriptBase fields first and tag after them, so
 * the two orders must stay matched.
 */
namespace game
{
public class Script_ActivateFriendChest: ScriptBase, IMetaStruct
{
	public Script_ActivateFriendChest() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 217680310u ;
//#endregion
//#region PUBLIC_FIELDS
	public int tag ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		return 217680310u;
	}
	public string CLASS_NAME()
	{
		return "Script_ActivateFriendChest";
	}
	public void reset()
	{
		base.reset() ;
		tag = 0 ;
	}
    public MetaIoError write( IDataWriter writer )
    {
        // Any failed step returns its code at once, so on failure EndArray is never reached.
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
        ret = writer.WriteI32( tag );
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
        // Clearing first means a read that fails partway leaves tag at 0 instead of a value from
        // earlier use.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        ret = reader.ReadI32( ref tag );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_ActivateFriendChest.tag', " + ret );
			return ret ;
		}
        return ret ;
    }
    /// <summary>
    /// Counts only tag, not the ScriptBase fields, and is the size write passes to BeginArray.
    /// </summary>
    public int getFieldsCount() { return 1; }

	public void copyFrom( Script_ActivateFriendChest other )
	{
		// reset runs before base.copyFrom so nothing from the previous state survives the copy.
		reset();
		base.copyFrom( other );
		tag = other.tag ;
	}
//#endregion
} // class Script_ActivateFriendChest
} // namespace game
