/*
 * Holds two lists of unsigned values, min and max, and serializes them as a two-element array
 * whose elements are themselves arrays of U32. write and read add the outer BeginArray and
 * EndArray, while writeFields and readFields handle the inner arrays in the order min, then max.
 * Each list length is written and read separately, and nothing here checks that the two lengths
 * match. reset clears the lists in place, readFields refills them, and copyFrom copies them value
 * by value.
 */
using System;
using System.Collections.Generic;

namespace game
{
	public partial class ConfWeaponBaseDamage : IMetaStruct {
		public List<uint> min = new List<uint>();
		public List<uint> max = new List<uint>();

		public void reset()
		{
			// Replaces a null list before Clear, so the later Add calls in readFields and copyFrom
			// cannot reach a null list.
			if( min == null ) { min = new List<uint>(); }
			min.Clear();
			if( max == null ) { max = new List<uint>(); }
			max.Clear();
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
			{
				// A null list is written as count 0, and the loop condition also guards against
				// null, so a null list becomes an empty array.
				err = writer.BeginArray( min == null ? 0 : min.Count );
				if( err != MetaIoError.SUCCESS ) return err;
				for( int i1 = 0; ( min != null && i1 < min.Count ); i1++ )
				{
					{ err = writer.WriteU32( min[i1] ); if( err != MetaIoError.SUCCESS ) return err; }
				}
				err = writer.EndArray(); if( err != MetaIoError.SUCCESS ) return err;
			}
			{
				err = writer.BeginArray( max == null ? 0 : max.Count );
				if( err != MetaIoError.SUCCESS ) return err;
				for( int i2 = 0; ( max != null && i2 < max.Count ); i2++ )
				{
					{ err = writer.WriteU32( max[i2] ); if( err != MetaIoError.SUCCESS ) return err; }
				}
				err = writer.EndArray(); if( err != MetaIoError.SUCCESS ) return err;
			}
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
			
			// Clearing is required because values are appended. Reading twice into one instance
			// would otherwise leave, for example, 2 old and 2 new values in min.
			reset();
			{
				err = reader.BeginArray(); if( err != MetaIoError.SUCCESS ) 
					{ MetaHelper.LogError( "Failed read \'ConfWeaponBaseDamage.min.BeginArray\', " + err ); return err; }
				int array_count_1 = 0;
				{ err = reader.GetArraySize( ref array_count_1 ); if( err != MetaIoError.SUCCESS ) return err; }
				// Raises capacity to the announced count in one step. A count of 0 skips both this
				// step and the loop, leaving min empty.
				if( min.Capacity < array_count_1 ) { min.Capacity = array_count_1; }
				for( int array_size = array_count_1; array_size > 0; array_size-- )
				{
					uint i1 = 0;
					{ err = reader.ReadU32( ref i1 ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfWeaponBaseDamage.min.[]\', " + err ); return err; } }
					min.Add( i1 );
				}
				err = reader.EndArray(); if( err != MetaIoError.SUCCESS ) 
					{ MetaHelper.LogError( "Failed read \'ConfWeaponBaseDamage.min.EndArray\', " + err ); return err; }
			}
			{
				// max is read only after min's EndArray succeeds, matching the write order.
				err = reader.BeginArray(); if( err != MetaIoError.SUCCESS ) 
					{ MetaHelper.LogError( "Failed read \'ConfWeaponBaseDamage.max.BeginArray\', " + err ); return err; }
				int array_count_2 = 0;
				{ err = reader.GetArraySize( ref array_count_2 ); if( err != MetaIoError.SUCCESS ) return err; }
				if( max.Capacity < array_count_2 ) { max.Capacity = array_count_2; }
				for( int array_size = array_count_2; array_size > 0; array_size-- )
				{
					uint i2 = 0;
					{ err = reader.ReadU32( ref i2 ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfWeaponBaseDamage.max.[]\', " + err ); return err; } }
					max.Add( i2 );
				}
				err = reader.EndArray(); if( err != MetaIoError.SUCCESS ) 
					{ MetaHelper.LogError( "Failed read \'ConfWeaponBaseDamage.max.EndArray\', " + err ); return err; }
			}
			return err;
		} 
		
		public int getFieldsCount()
		{
            // Two elements: the min array and the max array.
            return 2;
		} 
		public void copyFrom( ConfWeaponBaseDamage other )
		{
			reset();
			// uint values are copied one by one, so the result shares no storage with other's
			// lists.
			for( int i1 = 0; (other.min != null && i1 < other.min.Count); i1++ ) { min.Add( other.min[i1] ); }
			for( int i2 = 0; (other.max != null && i2 < other.max.Count); i2++ ) { max.Add( other.max[i2] ); }
		} 
	}
}
