/*
 * Extends ConfItemLevel with an ability id, three float multipliers and a list of ConfModifier
 * entries, serialized after the four base elements as one flat array of nine. The wire order is
 * ability, mana_mult, rating_mult, abs_level, then a nested array of modifiers. This order differs
 * from the declaration order, and writeFields and readFields must both keep it. Each modifier goes
 * through its own write or read, and readFields and copyFrom create new ConfModifier objects
 * rather than sharing existing ones.
 */
using System;
using System.Collections.Generic;

namespace game
{
	public partial class ConfGemLevel : ConfItemLevel, IMetaStruct {
		public uint ability;
		public float rating_mult;
		/// <summary>
		/// mana_mult and abs_level default to 1 while rating_mult defaults to 0; reset restores
		/// these same values.
		/// </summary>
		public float mana_mult = 1;
		public float abs_level = 1;
		public List<ConfModifier> modifiers = new List<ConfModifier>();

		public void reset()
		{
            base.reset();
            ability = 0;
            mana_mult = 1;
            rating_mult = 0;
            abs_level = 1;
            // A null list is replaced before Clear, so the later Add calls in readFields and
            // copyFrom always have a list to work on.
            if( modifiers == null ) { modifiers = new List<ConfModifier>(); }
			modifiers.Clear();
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
			{ err = writer.WriteU32( ability ); if( err != MetaIoError.SUCCESS ) return err;}
			{ err = writer.WriteFloat( mana_mult ); if( err != MetaIoError.SUCCESS ) return err;}
			{ err = writer.WriteFloat( rating_mult ); if( err != MetaIoError.SUCCESS ) return err;}
			{ err = writer.WriteFloat( abs_level ); if( err != MetaIoError.SUCCESS ) return err;}
			if( err != MetaIoError.SUCCESS ) return err;
			{
				// A null list is written as a zero-length array, so a reader gets count 0 and,
				// after its reset, an empty list.
				err = writer.BeginArray( modifiers == null ? 0 : modifiers.Count);
				if( err != MetaIoError.SUCCESS ) return err;
				for( int i1 = 0; ( modifiers != null && i1 < modifiers.Count ); i1++ )
				{
					// Each modifier is written through its full write, so it appears as a nested
					// array inside this one rather than as flat fields.
					ConfModifier v_1 = this.modifiers[i1];
					{ err = v_1.write( writer ); if( err != MetaIoError.SUCCESS ) return err;}
					if( err != MetaIoError.SUCCESS ) return err;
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
			
			// Needed because modifiers are appended with Add. Without clearing, reading into a
			// used instance would keep the old entries ahead of the new ones.
			reset();
			err = base.readFields( reader ); if( err != MetaIoError.SUCCESS ) return err; 
			{ err = reader.ReadU32( ref ability ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfGemLevel.ability\', " + err ); return err; } }
			{ err = reader.ReadFloat( ref mana_mult ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfGemLevel.mana_mult\', " + err ); return err; } }
			{ err = reader.ReadFloat( ref rating_mult ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfGemLevel.rating_mult\', " + err ); return err; } }
			{ err = reader.ReadFloat( ref abs_level ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfGemLevel.abs_level\', " + err ); return err; } }
			{
				err = reader.BeginArray(); if( err != MetaIoError.SUCCESS ) 
					{ MetaHelper.LogError( "Failed read \'ConfGemLevel.modifiers.BeginArray\', " + err ); return err; }
				int array_count_2 = 0;
				{ err = reader.GetArraySize( ref array_count_2 ); if( err != MetaIoError.SUCCESS ) return err; }
				// Raises capacity once to the announced count. For example, 3 modifiers on a list
				// of capacity 0 cause one allocation instead of growth during the Adds. A count of
				// zero or less changes neither the capacity nor runs the loop.
				if( modifiers.Capacity < array_count_2 ) { modifiers.Capacity = array_count_2; }
				for( int array_size = array_count_2; array_size > 0; array_size-- )
				{
					// Creates a fresh object for each element, so no two list entries share state.
					ConfModifier i2 = new ConfModifier();
					{ err = i2.read( reader ); if( err != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read \'ConfGemLevel.modifiers.[]\', " + err ); return err; } }
					modifiers.Add( i2 );
				}
				err = reader.EndArray(); if( err != MetaIoError.SUCCESS ) 
					{ MetaHelper.LogError( "Failed read \'ConfGemLevel.modifiers.EndArray\', " + err ); return err; }
			}
			return err;
		} 
		
		/// <summary>
		/// 9 elements: 4 base fields plus ability, mana_mult, rating_mult, abs_level and modifiers.
		/// </summary>
		public int getFieldsCount()
		{
            return 9;
		} 
		public void copyFrom( ConfGemLevel other )
		{
			reset();
            base.copyFrom( other );
			             
			ability = other.ability;
			mana_mult = other.mana_mult;
			rating_mult = other.rating_mult;
			abs_level = other.abs_level;
			// Deep copy: each modifier is cloned through copyFrom, so later changes to other's
			// modifiers do not reach this list. A null list in other leaves this one empty.
			for( int i1 = 0; ( other.modifiers != null && i1 < other.modifiers.Count ); i1++ )
			{
				ConfModifier v_2 = new ConfModifier();
				v_2.copyFrom( other.modifiers[i1] );
				modifiers.Add( v_2 );
			}
		} 
	}
}
