/*
 * Adds a damage ConfRange to the ConfItemLevel record and serializes it as the fifth element,
 * after the four base elements, in one flat array. damage reads and writes itself through its own
 * read and write. reset, readFields and copyFrom each handle the base part first and damage
 * second.
 */
namespace game
{
	public partial class ConfWeaponLevel : ConfItemLevel, IMetaStruct {
		public ConfRange damage = default(ConfRange);

		public void reset()
		{
            base.reset();
            damage = default(ConfRange);
			this.damage.reset();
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
			err = damage.write( writer ); { if( err != MetaIoError.SUCCESS ) return err; }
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
			
			reset();
			// Base elements must be read before damage to match the writeFields order. A failure
			// in the base part returns before damage is read, leaving damage as reset set it.
			err = base.readFields( reader ); if( err != MetaIoError.SUCCESS ) return err; 
			{ err = damage.read( reader ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfWeaponLevel.damage\', " + err ); return err; } }
			return err;
		} 
		
		/// <summary>
		/// The four base fields of ConfItemLevel plus damage: the five elements that writeFields emits.
		/// </summary>
		public int getFieldsCount()
		{
            return 5;
		} 
		public void copyFrom( ConfWeaponLevel other )
		{
			reset();
            base.copyFrom( other );
			             
			// Copied after base.copyFrom; the reset inside base.copyFrom touches only base fields,
			// so the copied damage stays.
			this.damage.copyFrom( other.damage );
		} 
	}
}
