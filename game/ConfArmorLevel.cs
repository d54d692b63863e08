/*
 * Extends the ConfItemLevel record with one armor value and serializes both as a single flat
 * array: first the four base elements from ConfItemLevel.writeFields, then armor. readFields keeps
 * the same order, so the base part is read before armor.
 */
namespace game
{
	public partial class ConfArmorLevel : ConfItemLevel, IMetaStruct {
		public uint armor;

		/// <summary>
		/// Hides the base reset rather than overriding it. Calling base.reset() first clears
		/// rating, the name data and icon before armor is cleared.
		/// </summary>
		public void reset()
		{
            base.reset();
            armor = 0;
		}
		
		public MetaIoError write( IDataWriter writer )
		{
			MetaIoError err = writer.BeginArray( this.getFieldsCount() ); if( err != MetaIoError.SUCCESS ) return err;
			err = this.writeFields( writer ); if( err != MetaIoError.SUCCESS ) return err;
			err = writer.EndArray(); if( err != MetaIoError.SUCCESS ) return err;
			return err;
		} 
		
		public MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = base.writeFields( writer ); { if( err != MetaIoError.SUCCESS ) return err; }
			{ err = writer.WriteU32( armor ); if( err != MetaIoError.SUCCESS ) return err;}
			return err;
		} 
  
		public MetaIoError read( IDataReader reader )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray(); if( err != MetaIoError.SUCCESS ) return err;
			err = this.readFields( reader ); if( err != MetaIoError.SUCCESS ) return err;
			err = reader.EndArray(); if( err != MetaIoError.SUCCESS ) return err;
			return err;
		} 
		public MetaIoError readFields( IDataReader reader )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// Clears armor before base.readFields runs; base.readFields then clears the base
			// fields again through its own reset.
			reset();
			err = base.readFields( reader ); if( err != MetaIoError.SUCCESS ) return err; 
			{ err = reader.ReadU32( ref armor ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfArmorLevel.armor\', " + err ); return err; } }
			return err;
		} 
		
		/// <summary>
		/// The four base fields plus armor: the five elements that writeFields emits.
		/// </summary>
		public int getFieldsCount()
		{
            return 5;
		} 
		public void copyFrom( ConfArmorLevel other )
		{
			reset();
            base.copyFrom( other );
			             
			// Assigned after base.copyFrom, whose internal reset clears only base fields, so the
			// copied armor value is not overwritten.
			armor = other.armor;
		} 
	}
}
