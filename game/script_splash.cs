/*
 * Three configuration types each reset a fixed set of public fields to defaults, write them as one
 * array, read them back, and deep-copy them from another instance of the same type. Writing runs
 * write, then base.writeFields, then the type's own fields in declaration order. Reading runs
 * read, readFields, reset, base.readFields, then the same fields in the same order, so the two
 * orders must stay identical. Every step stops at the first MetaIoError other than SUCCESS.
 * Script_KeepSplashHit and Script_SplashHit share one sixteen-field layout and differ only in
 * class id and name, while Script_SplashInject has five fields.
 */
using System.Collections.Generic;

namespace game
{
	//##################### Script_KeepSplashHit #####################
	public class Script_KeepSplashHit: ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Fields of Script_KeepSplashHit. The initializers give the same values that reset
		/// assigns, so a newly constructed object and a reset one hold equal field values.
		/// </summary>
		public ConfMatcher matcher = new ConfMatcher();
		public EnumHit hit_type;
		/// <summary>
		/// use_attack starts at 1 and sector at 360 rather than zero, both here and in reset. A
		/// change to either default has to be made in both places.
		/// </summary>
		public uint use_attack = 1;
		public ConfRange damage = new ConfRange();
		public float multiply_damage;
		public ConfPosition pos = new ConfPosition();
		public float radius;
		public float width;
		public float sector = 360;
		public string prefab_hit = string.Empty;
		public byte knock_down;
		/// <summary>
		/// Holds nested scripts of any ScriptBase subtype. write and read handle each element
		/// through MetaHelper generic calls rather than a fixed element type, and copyFrom rebuilds
		/// each element from its runtime type.
		/// </summary>
		public List<ScriptBase> inject_script = new List<ScriptBase>();
		public byte inject_force;
		public byte silent;
		public ConfAttackSoundFX sfx = new ConfAttackSoundFX();
		public ConfVarName hits_counter_var = new ConfVarName();

		// generated constructor
		public Script_KeepSplashHit() {}

		// generated rtti
		public static uint STATIC_CLASS_ID = 165609147u;
		/// <summary>
		/// Must return the same number as STATIC_CLASS_ID. The two literals are kept separately, so
		/// a change to one has to be repeated in the other.
		/// </summary>
		public uint        CLASS_ID() { return 165609147u; }
		public string CLASS_NAME() { return "Script_KeepSplashHit"; }

		// generated code
		public void reset()
		{
			// Base fields are reset before this class's own fields.
			base.reset();
			// matcher, damage and pos are replaced by new objects, so a caller that kept a
			// reference to the old object keeps the old values. sfx and hits_counter_var below are
			// instead reused and reset in place when they are not null.
			matcher = new ConfMatcher();
			matcher.reset();
			hit_type = EnumHit.MELEE;
			use_attack = 1;
			damage = new ConfRange();
			damage.reset();
			multiply_damage = 0;
			pos = new ConfPosition();
			pos.reset();
			radius = 0;
			width = 0;
			sector = 360;
			prefab_hit = string.Empty;
			knock_down = 0;
			// The list is cleared in place instead of being replaced, so any outside reference to
			// it sees it empty afterward.
			if(inject_script == null) { inject_script = new List<ScriptBase>(); }
			else { inject_script.Clear(); }
			inject_force = 0;
			silent = 0;
			if(sfx == null) { sfx = new ConfAttackSoundFX(); }
			sfx.reset();
			if(hits_counter_var == null) { hits_counter_var = new ConfVarName(); }
			hits_counter_var.reset();
		}

		public MetaIoError write( IDataWriter writer )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// The array header carries getFieldsCount (16) as its size, and the base fields
			// written by writeFields go into the same array. If a step fails, the array is left
			// unclosed and that error is returned as is.
			err = writer.BeginArray( getFieldsCount() ); if( err != MetaIoError.SUCCESS ) { return err; }
			{
				err = writeFields( writer ); if( err != MetaIoError.SUCCESS ) { return err; }
			}
			return writer.EndArray();
		}

		public MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Base fields come first, so on the wire they come before matcher; readFields reads
			// them at the same position.
			if( (err = base.writeFields( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = matcher.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			// The enum is written as its underlying int value.
			if( (err = writer.WriteI32(((int)hit_type))) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteU32(use_attack)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = damage.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteFloat(multiply_damage)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = pos.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteFloat(radius)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteFloat(width)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteFloat(sector)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteString(prefab_hit)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteU8(knock_down)) != MetaIoError.SUCCESS ) { return err; }
			// A null list is written as an empty array of size 0, and the loop guard below skips
			// it. readFields then rebuilds it as an empty list, because reset has already made the
			// list non-null.
			if( (err = writer.BeginArray(inject_script != null? inject_script.Count: 0)) != MetaIoError.SUCCESS ) { return err; }
			// Each element goes through MetaHelper.writeGeneric, and the first failing element
			// stops the whole write.
			for(int _i0 = 0; inject_script != null && _i0 < inject_script.Count; ++_i0) { if( (err = MetaHelper.writeGeneric( writer, inject_script[_i0])) != MetaIoError.SUCCESS ) { return err; } }
			if( (err = writer.EndArray()) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteU8(inject_force)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteU8(silent)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = sfx.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = hits_counter_var.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			return err;
		}

		public MetaIoError read( IDataReader reader )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Reading mirrors write: the enclosing array is opened before the fields and closed
			// after them. An error in readFields returns before EndArray, leaving the reader
			// inside the array.
			err = reader.BeginArray(); if( err != MetaIoError.SUCCESS ) { return err; }
			{
				err = readFields( reader ); if( err != MetaIoError.SUCCESS ) { return err; }
			}
			err = reader.EndArray(); if( err != MetaIoError.SUCCESS ) { return err; }
			return err;
		}

		public MetaIoError readFields( IDataReader reader )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Resetting first keeps the list from gathering elements across repeated reads into
			// the same object. If a read fails partway, earlier fields hold read values and later
			// ones hold their defaults.
			reset();
			if( (err = base.readFields( reader )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = matcher.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.matcher', "+err); return err; }
			int val_hit_type = (int)0;
			             // hit_type is read into a temporary int because the ref argument needs an
			             // int variable. The cast below does not check the value, so an int with
			             // no matching EnumHit member is stored unchanged.
			             if( (err = reader.ReadI32(ref val_hit_type)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.hit_type', "+err); return err; }
			hit_type = (EnumHit)val_hit_type;
			             if( (err = reader.ReadU32(ref use_attack)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.use_attack', "+err); return err; }
			if( (err = damage.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.damage', "+err); return err; }
			             if( (err = reader.ReadFloat(ref multiply_damage)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.multiply_damage', "+err); return err; }
			if( (err = pos.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.pos', "+err); return err; }
			             if( (err = reader.ReadFloat(ref radius)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.radius', "+err); return err; }
			             if( (err = reader.ReadFloat(ref width)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.width', "+err); return err; }
			             if( (err = reader.ReadFloat(ref sector)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.sector', "+err); return err; }
			             if( (err = reader.ReadString(ref prefab_hit)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.prefab_hit', "+err); return err; }
			             if( (err = reader.ReadU8(ref knock_down)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.knock_down', "+err); return err; }
			             // The list has its own nested array header. Its size is then read and
			             // used to raise the capacity before any Add: for example, a size of 3 on
			             // an empty list sets Capacity to 3, so the three Adds do not regrow it,
			             // and a size of 0 skips the loop.
			             if( (err = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.inject_script.BeginArray', "+err); return err; }
			{ int _c0 = 0; if( (err = reader.GetArraySize(ref _c0)) != MetaIoError.SUCCESS ) { return err; } if(inject_script.Capacity < _c0) { inject_script.Capacity = _c0; }
				// Elements are read one at a time through MetaHelper.readGeneric and cast to
				// ScriptBase; the cast throws InvalidCastException if the returned object is not a
				// ScriptBase. The loop returns err at the first null result or error, and the list
				// keeps the elements already added.
				while(_c0 > 0) { _c0 -= 1; ScriptBase _e0 = new ScriptBase(); if( (_e0 = (ScriptBase)(MetaHelper.readGeneric( reader, ref err ))) == null || err != MetaIoError.SUCCESS ) { return err; } inject_script.Add( _e0 ); }
				if( (err = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.inject_script.EndArray', "+err); return err; }
			}
			             if( (err = reader.ReadU8(ref inject_force)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.inject_force', "+err); return err; }
			             if( (err = reader.ReadU8(ref silent)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.silent', "+err); return err; }
			if( (err = sfx.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.sfx', "+err); return err; }
			if( (err = hits_counter_var.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_KeepSplashHit.hits_counter_var', "+err); return err; }
			return err;
		}

		public int getFieldsCount()
		{
			// Counts the sixteen fields declared in this class, which are the own fields written
			// by writeFields. It is the size given to BeginArray in write and has to change
			// whenever a field is added or removed.
			return 16;
		}

		public void copyFrom( Script_KeepSplashHit other )
		{
			// Reset runs before base.copyFrom, so every field starts at its default and the list
			// starts empty before other's elements are appended. Without it, the copied elements
			// would be added after any existing ones.
			reset();
			base.copyFrom( other );
			// Nested objects are copied into this object's own instances through their copyFrom,
			// not shared with other.
			matcher.copyFrom( other.matcher );
			hit_type = other.hit_type;
			use_attack = other.use_attack;
			damage.copyFrom( other.damage );
			multiply_damage = other.multiply_damage;
			pos.copyFrom( other.pos );
			radius = other.radius;
			width = other.width;
			sector = other.sector;
			// The string reference is shared. .NET strings are immutable, so neither object can
			// change the other's text through it.
			prefab_hit = other.prefab_hit;
			knock_down = other.knock_down;
			// Each element is created with Activator.CreateInstance from its runtime type, so a
			// subclass element is copied as that subclass. That type needs a public parameterless
			// constructor, and a null element throws NullReferenceException at GetType. The
			// dynamic call picks the copyFrom overload at run time from the runtime types of both
			// objects.
			for(int _i0 = 0; other.inject_script != null && _i0 < other.inject_script.Count; ++_i0) { ScriptBase _e0 = (ScriptBase)System.Activator.CreateInstance(other.inject_script[_i0].GetType()); ((dynamic)_e0).copyFrom((dynamic)other.inject_script[_i0]); inject_script.Add( _e0 ); }
			inject_force = other.inject_force;
			silent = other.silent;
			sfx.copyFrom( other.sfx );
			hits_counter_var.copyFrom( other.hits_counter_var );
		}
	}

	//##################### Script_SplashHit #####################
	public class Script_SplashHit: ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Same fields, defaults, wire order and copy rules as Script_KeepSplashHit; only the class
		/// id and name differ. A layout change made in one class does not reach the other.
		/// </summary>
		public ConfMatcher matcher = new ConfMatcher();
		public EnumHit hit_type;
		public uint use_attack = 1;
		public ConfRange damage = new ConfRange();
		public float multiply_damage;
		public ConfPosition pos = new ConfPosition();
		public float radius;
		public float width;
		public float sector = 360;
		public string prefab_hit = string.Empty;
		public byte knock_down;
		public List<ScriptBase> inject_script = new List<ScriptBase>();
		public byte inject_force;
		public byte silent;
		public ConfAttackSoundFX sfx = new ConfAttackSoundFX();
		public ConfVarName hits_counter_var = new ConfVarName();

		// generated constructor
		public Script_SplashHit() {}

		// generated rtti
		public static uint STATIC_CLASS_ID = 196028490u;
		/// <summary>
		/// Kept equal to STATIC_CLASS_ID, as in the class above.
		/// </summary>
		public uint        CLASS_ID() { return 196028490u; }
		public string CLASS_NAME() { return "Script_SplashHit"; }

		// generated code
		public void reset()
		{
			base.reset();
			// As above, matcher, damage and pos get new objects, while sfx and hits_counter_var
			// are reset in place and inject_script is cleared in place.
			matcher = new ConfMatcher();
			matcher.reset();
			hit_type = EnumHit.MELEE;
			use_attack = 1;
			damage = new ConfRange();
			damage.reset();
			multiply_damage = 0;
			pos = new ConfPosition();
			pos.reset();
			radius = 0;
			width = 0;
			sector = 360;
			prefab_hit = string.Empty;
			knock_down = 0;
			if(inject_script == null) { inject_script = new List<ScriptBase>(); }
			else { inject_script.Clear(); }
			inject_force = 0;
			silent = 0;
			if(sfx == null) { sfx = new ConfAttackSoundFX(); }
			sfx.reset();
			if(hits_counter_var == null) { hits_counter_var = new ConfVarName(); }
			hits_counter_var.reset();
		}

		public MetaIoError write( IDataWriter writer )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Writes an array header of 16, then base and own fields, then closes the array; an
			// error returns before EndArray.
			err = writer.BeginArray( getFieldsCount() ); if( err != MetaIoError.SUCCESS ) { return err; }
			{
				err = writeFields( writer ); if( err != MetaIoError.SUCCESS ) { return err; }
			}
			return writer.EndArray();
		}

		public MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if( (err = base.writeFields( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = matcher.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteI32(((int)hit_type))) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteU32(use_attack)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = damage.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteFloat(multiply_damage)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = pos.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteFloat(radius)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteFloat(width)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteFloat(sector)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteString(prefab_hit)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteU8(knock_down)) != MetaIoError.SUCCESS ) { return err; }
			// A null list is written as size 0, and the loop below writes nothing.
			if( (err = writer.BeginArray(inject_script != null? inject_script.Count: 0)) != MetaIoError.SUCCESS ) { return err; }
			for(int _i0 = 0; inject_script != null && _i0 < inject_script.Count; ++_i0) { if( (err = MetaHelper.writeGeneric( writer, inject_script[_i0])) != MetaIoError.SUCCESS ) { return err; } }
			if( (err = writer.EndArray()) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteU8(inject_force)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteU8(silent)) != MetaIoError.SUCCESS ) { return err; }
			if( (err = sfx.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = hits_counter_var.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			return err;
		}

		public MetaIoError read( IDataReader reader )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray(); if( err != MetaIoError.SUCCESS ) { return err; }
			{
				err = readFields( reader ); if( err != MetaIoError.SUCCESS ) { return err; }
			}
			err = reader.EndArray(); if( err != MetaIoError.SUCCESS ) { return err; }
			return err;
		}

		public MetaIoError readFields( IDataReader reader )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Resetting before reading makes a reused object start from defaults with an empty
			// inject_script.
			reset();
			if( (err = base.readFields( reader )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = matcher.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.matcher', "+err); return err; }
			int val_hit_type = (int)0;
			             if( (err = reader.ReadI32(ref val_hit_type)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.hit_type', "+err); return err; }
			hit_type = (EnumHit)val_hit_type;
			             if( (err = reader.ReadU32(ref use_attack)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.use_attack', "+err); return err; }
			if( (err = damage.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.damage', "+err); return err; }
			             if( (err = reader.ReadFloat(ref multiply_damage)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.multiply_damage', "+err); return err; }
			if( (err = pos.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.pos', "+err); return err; }
			             if( (err = reader.ReadFloat(ref radius)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.radius', "+err); return err; }
			             if( (err = reader.ReadFloat(ref width)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.width', "+err); return err; }
			             if( (err = reader.ReadFloat(ref sector)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.sector', "+err); return err; }
			             if( (err = reader.ReadString(ref prefab_hit)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.prefab_hit', "+err); return err; }
			             if( (err = reader.ReadU8(ref knock_down)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.knock_down', "+err); return err; }
			             if( (err = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.inject_script.BeginArray', "+err); return err; }
			{ int _c0 = 0; if( (err = reader.GetArraySize(ref _c0)) != MetaIoError.SUCCESS ) { return err; } if(inject_script.Capacity < _c0) { inject_script.Capacity = _c0; }
				// Reads elements generically and stops at the first null result or error, keeping
				// the elements already added.
				while(_c0 > 0) { _c0 -= 1; ScriptBase _e0 = new ScriptBase(); if( (_e0 = (ScriptBase)(MetaHelper.readGeneric( reader, ref err ))) == null || err != MetaIoError.SUCCESS ) { return err; } inject_script.Add( _e0 ); }
				if( (err = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.inject_script.EndArray', "+err); return err; }
			}
			             if( (err = reader.ReadU8(ref inject_force)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.inject_force', "+err); return err; }
			             if( (err = reader.ReadU8(ref silent)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.silent', "+err); return err; }
			if( (err = sfx.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.sfx', "+err); return err; }
			if( (err = hits_counter_var.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashHit.hits_counter_var', "+err); return err; }
			return err;
		}

		public int getFieldsCount()
		{
			// Sixteen own fields; this value has to change with any change to writeFields and
			// readFields.
			return 16;
		}

		public void copyFrom( Script_SplashHit other )
		{
			reset();
			base.copyFrom( other );
			matcher.copyFrom( other.matcher );
			hit_type = other.hit_type;
			use_attack = other.use_attack;
			damage.copyFrom( other.damage );
			multiply_damage = other.multiply_damage;
			pos.copyFrom( other.pos );
			radius = other.radius;
			width = other.width;
			sector = other.sector;
			prefab_hit = other.prefab_hit;
			knock_down = other.knock_down;
			// Deep copy by runtime type. Each element must be non-null and its type needs a public
			// parameterless constructor.
			for(int _i0 = 0; other.inject_script != null && _i0 < other.inject_script.Count; ++_i0) { ScriptBase _e0 = (ScriptBase)System.Activator.CreateInstance(other.inject_script[_i0].GetType()); ((dynamic)_e0).copyFrom((dynamic)other.inject_script[_i0]); inject_script.Add( _e0 ); }
			inject_force = other.inject_force;
			silent = other.silent;
			sfx.copyFrom( other.sfx );
			hits_counter_var.copyFrom( other.hits_counter_var );
		}
	}

	//##################### Script_SplashInject #####################
	public class Script_SplashInject: ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Five own fields, serialized after the base fields in this order: matcher, pos, radius,
		/// the nested script list, and check_mass.
		/// </summary>
		public ConfMatcher matcher = new ConfMatcher();
		public ConfPosition pos = new ConfPosition();
		public float radius;
		public List<ScriptBase> inject_script = new List<ScriptBase>();
		public byte check_mass;

		// generated constructor
		public Script_SplashInject() {}

		// generated rtti
		public static uint STATIC_CLASS_ID = 124152335u;
		/// <summary>
		/// Must equal STATIC_CLASS_ID.
		/// </summary>
		public uint        CLASS_ID() { return 124152335u; }
		public string CLASS_NAME() { return "Script_SplashInject"; }

		// generated code
		public void reset()
		{
			base.reset();
			// matcher and pos are replaced by new objects, while the list below is cleared in
			// place.
			matcher = new ConfMatcher();
			matcher.reset();
			pos = new ConfPosition();
			pos.reset();
			radius = 0;
			if(inject_script == null) { inject_script = new List<ScriptBase>(); }
			else { inject_script.Clear(); }
			check_mass = 0;
		}

		public MetaIoError write( IDataWriter writer )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray( getFieldsCount() ); if( err != MetaIoError.SUCCESS ) { return err; }
			{
				err = writeFields( writer ); if( err != MetaIoError.SUCCESS ) { return err; }
			}
			return writer.EndArray();
		}

		public MetaIoError writeFields( IDataWriter writer )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if( (err = base.writeFields( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = matcher.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = pos.write( writer )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = writer.WriteFloat(radius)) != MetaIoError.SUCCESS ) { return err; }
			// A null list goes out as an empty array.
			if( (err = writer.BeginArray(inject_script != null? inject_script.Count: 0)) != MetaIoError.SUCCESS ) { return err; }
			for(int _i0 = 0; inject_script != null && _i0 < inject_script.Count; ++_i0) { if( (err = MetaHelper.writeGeneric( writer, inject_script[_i0])) != MetaIoError.SUCCESS ) { return err; } }
			if( (err = writer.EndArray()) != MetaIoError.SUCCESS ) { return err; }
			// check_mass is the last field, written as a single byte after the list's array is
			// closed.
			if( (err = writer.WriteU8(check_mass)) != MetaIoError.SUCCESS ) { return err; }
			return err;
		}

		public MetaIoError read( IDataReader reader )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray(); if( err != MetaIoError.SUCCESS ) { return err; }
			{
				err = readFields( reader ); if( err != MetaIoError.SUCCESS ) { return err; }
			}
			err = reader.EndArray(); if( err != MetaIoError.SUCCESS ) { return err; }
			return err;
		}

		public MetaIoError readFields( IDataReader reader )
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Resetting first keeps a reused object from holding list elements from an earlier
			// read.
			reset();
			if( (err = base.readFields( reader )) != MetaIoError.SUCCESS ) { return err; }
			if( (err = matcher.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashInject.matcher', "+err); return err; }
			if( (err = pos.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashInject.pos', "+err); return err; }
			             if( (err = reader.ReadFloat(ref radius)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashInject.radius', "+err); return err; }
			             if( (err = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashInject.inject_script.BeginArray', "+err); return err; }
			{ int _c0 = 0; if( (err = reader.GetArraySize(ref _c0)) != MetaIoError.SUCCESS ) { return err; } if(inject_script.Capacity < _c0) { inject_script.Capacity = _c0; }
				// The capacity was raised to the array size just before this loop. Elements are
				// read generically, and the loop stops at the first null result or error.
				while(_c0 > 0) { _c0 -= 1; ScriptBase _e0 = new ScriptBase(); if( (_e0 = (ScriptBase)(MetaHelper.readGeneric( reader, ref err ))) == null || err != MetaIoError.SUCCESS ) { return err; } inject_script.Add( _e0 ); }
				if( (err = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashInject.inject_script.EndArray', "+err); return err; }
			}
			             // Read last, matching its position in writeFields.
			             if( (err = reader.ReadU8(ref check_mass)) != MetaIoError.SUCCESS ) { MetaHelper.LogError("Failed read 'Script_SplashInject.check_mass', "+err); return err; }
			return err;
		}

		public int getFieldsCount()
		{
			// Five own fields; this value has to match the own fields written by writeFields.
			return 5;
		}

		public void copyFrom( Script_SplashInject other )
		{
			reset();
			base.copyFrom( other );
			matcher.copyFrom( other.matcher );
			pos.copyFrom( other.pos );
			radius = other.radius;
			// Deep copy by runtime type as in the classes above, appended to the list that reset
			// emptied.
			for(int _i0 = 0; other.inject_script != null && _i0 < other.inject_script.Count; ++_i0) { ScriptBase _e0 = (ScriptBase)System.Activator.CreateInstance(other.inject_script[_i0].GetType()); ((dynamic)_e0).copyFrom((dynamic)other.inject_script[_i0]); inject_script.Add( _e0 ); }
			check_mass = other.check_mass;
		}
	}
}
