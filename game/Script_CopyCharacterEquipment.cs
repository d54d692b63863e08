/*
 * Serializable script record that extends ScriptBase with one ConfTarget, target, and implements
 * IMetaStruct so it can be written, read, reset and copied. Serialization puts the ScriptBase
 * fields first and target after them inside one array, and target handles its own encoding through
 * write and read.
 */
namespace game
{
public class Script_CopyCharacterEquipment: ScriptBase, IMetaStruct
{
	public Script_CopyCharacterEquipment() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 83694435u ;
//#endregion
//#region PUBLIC_FIELDS
	public ConfTarget target = new ConfTarget() ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		return 83694435u;
	}
	public string CLASS_NAME()
	{
		return "Script_CopyCharacterEquipment";
	}
	public void reset()
	{
		base.reset() ;
		// Cleared through ConfTarget's own reset, so whatever ConfTarget treats as empty is what a
		// reset record holds.
		target = default(ConfTarget) ;
		target.reset();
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
        ret = target.write( writer );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        return ret ;
    }

    public MetaIoError read( IDataReader reader )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;
        // Each of the three steps returns on failure, so a failed readFields skips EndArray.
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
        // Clearing first means a target read that fails partway starts from the reset state, not
        // from old data.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
		ret = target.read( reader );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_CopyCharacterEquipment.target', " + ret );
			return ret ;
		}
        return ret ;
    }
    public int getFieldsCount() { return 1; }

	public void copyFrom( Script_CopyCharacterEquipment other )
	{
		reset();
		base.copyFrom( other );
		// target is filled through ConfTarget.copyFrom rather than by assigning other.target.
		target.copyFrom( other.target );
	}
//#endregion
} // class Script_CopyCharacterEquipment
} // namespace game
