/*
 * Base record for per-level item settings: a rating, a name held either as a single string or as a
 * list of strings, and an icon. Its four elements are serialized in the order rating, _name, icon,
 * __name. Subclasses call writeFields and readFields to place these four before their own fields
 * inside one array. reset, read and write are plain methods that subclasses hide, while CLASS_ID
 * and CLASS_NAME are virtual.
 */
using System;
using System.Collections.Generic;

namespace game
{
	public partial class ConfItemLevel : IMetaStruct {
		public uint rating;
		public string _name = string.Empty;
		public ConfAtlasItem icon = new ConfAtlasItem();
		public List<string> __name = new List<string>();

		public string name
		{
			// A non-empty _name takes priority and goes through MetaHelper.L_T; otherwise the
			// __name list goes to MetaHelper.L_FromList. The setter changes only _name, so setting
			// a non-empty value makes the getter ignore __name.
			get { return _name.Length != 0 ? MetaHelper.L_T( _name ) : MetaHelper.L_FromList( __name ); }
			set { _name = value; }
		}

		public void reset()
		{
            rating = 0;
            _name = string.Empty;
			// Keeps an existing icon and resets it in place, creating one only when the field is
			// null, so icon.read and icon.copyFrom always have a target.
			icon = (icon == null) ? new ConfAtlasItem() : icon;
			icon.reset();
			__name = (__name == null) ? new List<string>() : __name;
			__name.Clear();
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
			{ err = writer.WriteU32( rating ); if( err != MetaIoError.SUCCESS ) return err;}
			{ err = writer.WriteString( _name ); if( err != MetaIoError.SUCCESS ) return err;}
			{ err = icon.write( writer ); if( err != MetaIoError.SUCCESS ) return err;}
			// A null __name list is written as a zero-length array, so the element count stays at
			// 4.
			err = writer.BeginArray(__name == null ? 0 : __name.Count); if (err != MetaIoError.SUCCESS)   return err; for( int i = 0; (__name != null && i < __name.Count); i++ ) {  { err = writer.WriteString( __name[i] ); if( err != MetaIoError.SUCCESS ) return err; }  }  err = writer.EndArray();  if (err != MetaIoError.SUCCESS)   return err;; 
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
			
			// Resets first because __name is filled with Add; otherwise a read into a used
			// instance would append after the old strings.
			reset();
			{ err = reader.ReadU32( ref rating ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfItemLevel.rating\', " + err ); return err; } }
			{ err = reader.ReadString( ref _name ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfItemLevel._name\', " + err ); return err; } }
			{ err = icon.read( reader ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfItemLevel.icon\', " + err ); return err; } }
			err = reader.BeginArray();  if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfItemLevel.__name.BeginArray\', " + err ); return err; } int array_count_1 = 0; 
            err = reader.GetArraySize( ref array_count_1 ); if( err != MetaIoError.SUCCESS ) return err; 
			// Capacity is raised once to the announced count before the Adds. Each element starts
			// as String.Empty and is replaced by ReadString.
			if( __name.Capacity < array_count_1 )  { __name.Capacity = array_count_1; } for( int array_size = array_count_1; array_size > 0; array_size-- ) { string i1 = String.Empty;  { err = reader.ReadString( ref i1 ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfItemLevel.__name.[]\', " + err ); return err; } } __name.Add( i1); } err = reader.EndArray();  if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfItemLevel.__name.EndArray\', " + err ); return err; }
			return err;
		} 
		
		public int getFieldsCount()
		{
            // Matches the four element writes in writeFields: rating, _name, icon and the __name
            // array.
            return 4;
		} 
		public void copyFrom( ConfItemLevel other )
		{
			reset();
			             
			rating = other.rating;
			_name = other._name;
			// Copies into the existing icon object instead of sharing other's reference.
			icon.copyFrom( other.icon );
			// Strings are immutable, so copying the references gives an independent list. A null
			// list in other leaves this one empty.
			for( int i1 = 0; (other.__name != null && i1 < other.__name.Count); i1++ ) { __name.Add( other.__name[i1] ); }
		} 
	}
}
