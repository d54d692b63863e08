/*
 * Script record that extends ScriptBase without adding any field, and implements IMetaStruct so it
 * can be written, read, reset and copied. Every method leaves the data to ScriptBase; write and
 * read only add the array framing around it.
 */
namespace game
{
public class Script_IsFriendHired: ScriptBase, IMetaStruct
{
	public Script_IsFriendHired() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 260644418u ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		return 260644418u;
	}
	public string CLASS_NAME()
	{
		return "Script_IsFriendHired";
	}
	public void reset()
	{
		base.reset() ;
	}
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;

        // getFieldsCount is 0, yet writeFields still calls base.writeFields inside this array.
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
        // With no own fields, reset only clears the ScriptBase state before base.readFields fills
        // it.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        return ret ;
    }
    public int getFieldsCount() { return 0; }

	public void copyFrom( Script_IsFriendHired other )
	{
		reset();
		// Only ScriptBase state is copied; the reset before it has no own fields to clear.
		base.copyFrom( other );
	}
//#endregion
} // class Script_IsFriendHired
} // namespace game
