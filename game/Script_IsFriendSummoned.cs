/*
 * Script record that extends ScriptBase with no fields of its own, implementing IMetaStruct for
 * write, read, reset and copy. All data comes from ScriptBase; write and read wrap it in one
 * array, and a failed step returns its error at once.
 */
namespace game
{
public class Script_IsFriendSummoned: ScriptBase, IMetaStruct
{
	public Script_IsFriendSummoned() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 137953224u ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		// Same literal as STATIC_CLASS_ID; keep the two equal.
		return 137953224u;
	}
	public string CLASS_NAME()
	{
		return "Script_IsFriendSummoned";
	}
	public void reset()
	{
		base.reset() ;
	}
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;

        // The count is 0 from getFieldsCount, while writeFields still calls base.writeFields.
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
        // reset clears only ScriptBase state here, before base.readFields fills it.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        return ret ;
    }
    /// <summary>
    /// No fields are declared here, so 0; ScriptBase fields are not counted.
    /// </summary>
    public int getFieldsCount() { return 0; }

	public void copyFrom( Script_IsFriendSummoned other )
	{
		reset();
		base.copyFrom( other );
	}
//#endregion
} // class Script_IsFriendSummoned
} // namespace game
