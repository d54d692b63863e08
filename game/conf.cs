/*
 * Defines configuration prototypes in one inheritance chain: ProtoBase adds tags and a name to
 * ConfBase, ProtoBaseLocation adds a map id, and ProtoGate and ProtoLocation each extend
 * ProtoBaseLocation. Each level's writeFields calls its base's writeFields first and then appends
 * its own fields. An object is therefore one flat array in base-to-derived order, whose length is
 * that class's getFieldsCount, and readFields mirrors the order after a reset. copyFrom likewise
 * resets, copies the base part, then its own fields. The members hide rather than override, so the
 * version that runs follows the static type of the reference.
 */
using cry;
using System;
using System.Collections.Generic;

namespace game
{
	public class ProtoBase : ConfBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 230940209U;
		public List<EnumTag> tags = new List<EnumTag>();
		
		/// <summary>
		/// Reads _name through MetaHelper.L_T when it is non-empty; otherwise it passes the __name
		/// list to MetaHelper.L_FromList. The setter changes only _name, so once a non-empty value
		/// is assigned the getter ignores the list; assigning an empty string brings the list back
		/// into use.
		/// </summary>
		public string name
		{
			get { return this._name.Length != 0 ? MetaHelper.L_T(this._name) : MetaHelper.L_FromList(this.__name); }
			set { this._name = value; }
		}
		/// <summary>
		/// Both backing fields are serialized and copied; the name property itself is never
		/// written.
		/// </summary>
		public string _name = String.Empty;
		public List<string> __name = new List<string>();
		
		public uint CLASS_ID()
		{
			return 230940209U;
		}
		
		public string CLASS_NAME()
		{
			return "ProtoBase";
		}
		
		/// <summary>
		/// Resets the ConfBase part first, then empties the lists in place, creating them if null,
		/// and clears _name.
		/// </summary>
		public void reset()
		{
			base.reset();
			if(this.tags == null)
				this.tags = new List<EnumTag>();
			this.tags.Clear();
			this._name = String.Empty;
			if(this.__name == null)
				this.__name = new List<string>();
			this.__name.Clear();
		}
		
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;
			err = writer.BeginArray(this.getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;

			err = this.writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;

			return writer.EndArray();
		}
		
		/// <summary>
		/// Appends to whatever ConfBase.writeFields wrote: tags as an array of Int32 values, then
		/// _name, then __name as an array of strings. Each list counts as one entry of the outer
		/// array, however many items it holds.
		/// </summary>
		public new MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.BeginArray((this.tags != null) ? this.tags.Count : 0)) != MetaIoError.SUCCESS) return err;
			for(int i0 = 0;(this.tags != null && i0 < this.tags.Count); ++i0)
			{
				if((err = writer.WriteI32((int)this.tags[i0])) != MetaIoError.SUCCESS) return err;
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteString(this._name)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.BeginArray((this.__name != null) ? this.__name.Count : 0)) != MetaIoError.SUCCESS) return err;
			for(int i1 = 0;(this.__name != null && i1 < this.__name.Count); ++i1)
			{
				if((err = writer.WriteString(this.__name[i1])) != MetaIoError.SUCCESS) return err;
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
			
			return err;
		}
		
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) return err;
			
			//read fields
			err = this.readFields(reader);
			if(err != MetaIoError.SUCCESS) return err;
			
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS) return err;
			
			return err;
		}
		
		public new MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// This reset is ProtoBase.reset, which also resets the ConfBase part before
			// base.readFields fills it.
			this.reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoBase.tags.BeginArray', " + err);
				return err;
			}
			
			int tagsCount = 0;
			if((err = reader.GetArraySize(ref tagsCount)) != MetaIoError.SUCCESS) return err;
			if(this.tags.Capacity < tagsCount) this.tags.Capacity = tagsCount;
			for(; tagsCount > 0; --tagsCount)
			{
				EnumTag tagsIter = EnumTag.NONE;
				int tagsIterTmpI = 0;
				if((err = reader.ReadI32(ref tagsIterTmpI)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoBase.tags.[]', " + err);
					return err;
				}
				// The cast does not check the number against EnumTag's members, so an unknown
				// value read here stays in tags and is written back unchanged.
				tagsIter = (EnumTag)tagsIterTmpI;
				this.tags.Add(tagsIter);
			}
			
			if((err = reader.EndArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoBase.tags.EndArray', " + err);
				return err;
			}
			if((err = reader.ReadString(ref this._name)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoBase._name', " + err);
				return err;
			}
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoBase.__name.BeginArray', " + err);
				return err;
			}
			
			int __nameCount = 0;
			if((err = reader.GetArraySize(ref __nameCount)) != MetaIoError.SUCCESS) return err;
			if(this.__name.Capacity < __nameCount) this.__name.Capacity = __nameCount;
			for(; __nameCount > 0; --__nameCount)
			{
				string __nameIter = String.Empty;
				if((err = reader.ReadString(ref __nameIter)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoBase.__name.[]', " + err);
					return err;
				}
				this.__name.Add(__nameIter);
			}
			
			if((err = reader.EndArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoBase.__name.EndArray', " + err);
				return err;
			}

			return err;
		}
			
		/// <summary>
		/// Counts the entries from ConfBase.writeFields together with the three written here. Every
		/// derived class builds its own count on top of this one, so change them together.
		/// </summary>
		public int getFieldsCount()
		{
			return 5;
		}
		
		/// <summary>
		/// reset comes first so the lists are empty before the loops append; the loops fill this
		/// object's own lists, so it never shares the tags or __name list with other.
		/// </summary>
		public void copyFrom(ProtoBase other)
		{
			this.reset();
			base.copyFrom(other);
			for(int i0 = 0;(other.tags != null && i0 < other.tags.Count); ++i0)
			{
				this.tags.Add(other.tags[i0]);
			}
			this._name = other._name;
			for(int i1 = 0;(other.__name != null && i1 < other.__name.Count); ++i1)
			{
				this.__name.Add(other.__name[i1]);
			}
		}
		
	}
	public class ProtoBaseLocation : ProtoBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 59408406U;
		public string map_id = String.Empty;
		
		public new uint CLASS_ID()
		{
			return 59408406U;
		}
		
		public new string CLASS_NAME()
		{
			return "ProtoBaseLocation";
		}
		
		/// <summary>
		/// Not virtual: a call to this.reset() inside ProtoBase code reaches ProtoBase.reset, so
		/// map_id is untouched by it.
		/// </summary>
		public new void reset()
		{
			base.reset();
			this.map_id = String.Empty;
		}
		
		/// <summary>
		/// Uses this class's getFieldsCount and writeFields, giving six entries. The same object
		/// written through a variable typed ProtoBase runs ProtoBase.write instead and gives five
		/// entries without map_id, because none of these methods is virtual.
		/// </summary>
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;
			err = writer.BeginArray(this.getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;

			err = this.writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;

			return writer.EndArray();
		}
		
		public new MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// map_id is written after everything ProtoBase.writeFields produced, and derived
			// classes append after it.
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteString(this.map_id)) != MetaIoError.SUCCESS) return err;
			
			return err;
		}
		
		public new MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) return err;
			
			//read fields
			err = this.readFields(reader);
			if(err != MetaIoError.SUCCESS) return err;
			
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS) return err;
			
			return err;
		}
		
		public new MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// Resets map_id and all base levels. base.readFields then resets the ProtoBase part
			// again, which clears nothing read so far.
			this.reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			if((err = reader.ReadString(ref this.map_id)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoBaseLocation.map_id', " + err);
				return err;
			}
			
			return err;
		}
			
		/// <summary>
		/// ProtoBase's 5 fields plus map_id.
		/// </summary>
		public new int getFieldsCount()
		{
			return 6;
		}
		
		public void copyFrom(ProtoBaseLocation other)
		{
			this.reset();
			base.copyFrom(other);
			this.map_id = other.map_id;
		}
		
	}
	public class ProtoGate : ProtoBaseLocation, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 89962692U;
		/// <summary>
		/// reset recreates banner_sprite if null before resetting it, so write, readFields and
		/// copyFrom can call into it without a null check once reset has run.
		/// </summary>
		public ConfAtlasItem banner_sprite = new ConfAtlasItem();
		public uint stars_required;
		public uint cost;
		public byte in_development;
		
		public new uint CLASS_ID()
		{
			return 89962692U;
		}
		
		public new string CLASS_NAME()
		{
			return "ProtoGate";
		}
		
		public new void reset()
		{
			base.reset();
			if(this.banner_sprite == null)
				this.banner_sprite = new ConfAtlasItem();
			this.banner_sprite.reset();
			this.stars_required = 0U;
			this.cost = 0U;
			this.in_development = 0;
		}
		
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;
			err = writer.BeginArray(this.getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;

			err = this.writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;

			return writer.EndArray();
		}
		
		public new MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
			
			// banner_sprite comes right after map_id, followed by stars_required, cost and
			// in_development.
			if((err = this.banner_sprite.write(writer)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteU32(this.stars_required)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteU32(this.cost)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteU8(this.in_development)) != MetaIoError.SUCCESS) return err;
			
			return err;
		}
		
		public new MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) return err;
			
			//read fields
			err = this.readFields(reader);
			if(err != MetaIoError.SUCCESS) return err;
			
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS) return err;
			
			return err;
		}
		
		public new MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// This reset is ProtoGate.reset, so banner_sprite and the three numbers are at their
			// defaults even if a base field fails. The reset inside the base readFields stops at
			// ProtoBaseLocation and does not touch them.
			this.reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			if((err = this.banner_sprite.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoGate.banner_sprite', " + err);
				return err;
			}
			if((err = reader.ReadU32(ref this.stars_required)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoGate.stars_required', " + err);
				return err;
			}
			if((err = reader.ReadU32(ref this.cost)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoGate.cost', " + err);
				return err;
			}
			// Unlike DataChatRoom.has_new, a missing in_development is a read error; DATA_MISSING
			// gets no special handling here.
			if((err = reader.ReadU8(ref this.in_development)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoGate.in_development', " + err);
				return err;
			}
			
			return err;
		}
			
		/// <summary>
		/// ProtoBaseLocation's 6 entries plus banner_sprite, stars_required, cost and
		/// in_development.
		/// </summary>
		public new int getFieldsCount()
		{
			return 10;
		}
		
		public void copyFrom(ProtoGate other)
		{
			this.reset();
			base.copyFrom(other);
			// Copies into this object's own banner_sprite, which reset has just cleared, instead
			// of sharing other's instance.
			this.banner_sprite.copyFrom(other.banner_sprite);
			this.stars_required = other.stars_required;
			this.cost = other.cost;
			this.in_development = other.in_development;
		}
		
	}
	public class ProtoLocation : ProtoBaseLocation, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 51467013U;
		public EnumGroundType ground_type;
		public string prefab = String.Empty;
		public List<string> parts = new List<string>();
		public List<string> prefab_deps = new List<string>();
		public List<ScriptBase> script_inline = new List<ScriptBase>();
		public string ambient_sound = String.Empty;
		public string bg_music = String.Empty;
		public string bg_battle = String.Empty;
		public string bg_override = String.Empty;
		
		public new uint CLASS_ID()
		{
			return 51467013U;
		}
		
		public new string CLASS_NAME()
		{
			return "ProtoLocation";
		}
		
		/// <summary>
		/// After base.reset the lists are emptied in place and the defaults are set: ground_type
		/// LAND and the four sound names "ambient", "background_idle", "background_battle" and
		/// "background_override". readFields and copyFrom overwrite all of them.
		/// </summary>
		public new void reset()
		{
			base.reset();
			this.prefab = String.Empty;
			if(this.parts == null)
				this.parts = new List<string>();
			this.parts.Clear();
			if(this.prefab_deps == null)
				this.prefab_deps = new List<string>();
			this.prefab_deps.Clear();
			if(this.script_inline == null)
				this.script_inline = new List<ScriptBase>();
			this.script_inline.Clear();
			this.ground_type = EnumGroundType.LAND;
			this.ambient_sound = "ambient";
			this.bg_music = "background_idle";
			this.bg_battle = "background_battle";
			this.bg_override = "background_override";
		}
		
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;
			err = writer.BeginArray(this.getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;

			err = this.writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;

			return writer.EndArray();
		}
		
		/// <summary>
		/// Wire order differs from declaration order: prefab, parts, prefab_deps, script_inline,
		/// ground_type, then the four sound strings. readFields follows this order, so keep the two
		/// methods in step.
		/// </summary>
		public new MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteString(this.prefab)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.BeginArray((this.parts != null) ? this.parts.Count : 0)) != MetaIoError.SUCCESS) return err;
			for(int i0 = 0;(this.parts != null && i0 < this.parts.Count); ++i0)
			{
				if((err = writer.WriteString(this.parts[i0])) != MetaIoError.SUCCESS) return err;
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.BeginArray((this.prefab_deps != null) ? this.prefab_deps.Count : 0)) != MetaIoError.SUCCESS) return err;
			for(int i1 = 0;(this.prefab_deps != null && i1 < this.prefab_deps.Count); ++i1)
			{
				if((err = writer.WriteString(this.prefab_deps[i1])) != MetaIoError.SUCCESS) return err;
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.BeginArray((this.script_inline != null) ? this.script_inline.Count : 0)) != MetaIoError.SUCCESS) return err;
			for(int i2 = 0;(this.script_inline != null && i2 < this.script_inline.Count); ++i2)
			{
				// Each script goes through MetaHelper.writeGeneric rather than its own write;
				// readFields reads it back with MetaHelper.readGeneric and casts the result to
				// ScriptBase.
				if((err = MetaHelper.writeGeneric(writer, this.script_inline[i2])) != MetaIoError.SUCCESS) return err;
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
			
			// ground_type is stored as Int32 and, like tags, is cast back without a range check.
			if((err = writer.WriteI32((int)this.ground_type)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteString(this.ambient_sound)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteString(this.bg_music)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteString(this.bg_battle)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteString(this.bg_override)) != MetaIoError.SUCCESS) return err;
			
			return err;
		}
		
		public new MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) return err;
			
			//read fields
			err = this.readFields(reader);
			if(err != MetaIoError.SUCCESS) return err;
			
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS) return err;
			
			return err;
		}
		
		public new MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// Sets the sound defaults. The base readFields resets only ProtoBaseLocation and
			// above, so these fields keep their defaults until they are read below.
			this.reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			if((err = reader.ReadString(ref this.prefab)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.prefab', " + err);
				return err;
			}
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.parts.BeginArray', " + err);
				return err;
			}
			
			int partsCount = 0;
			if((err = reader.GetArraySize(ref partsCount)) != MetaIoError.SUCCESS) return err;
			if(this.parts.Capacity < partsCount) this.parts.Capacity = partsCount;
			for(; partsCount > 0; --partsCount)
			{
				string partsIter = String.Empty;
				if((err = reader.ReadString(ref partsIter)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoLocation.parts.[]', " + err);
					return err;
				}
				this.parts.Add(partsIter);
			}
			
			if((err = reader.EndArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.parts.EndArray', " + err);
				return err;
			}
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.prefab_deps.BeginArray', " + err);
				return err;
			}
			
			int prefab_depsCount = 0;
			if((err = reader.GetArraySize(ref prefab_depsCount)) != MetaIoError.SUCCESS) return err;
			if(this.prefab_deps.Capacity < prefab_depsCount) this.prefab_deps.Capacity = prefab_depsCount;
			for(; prefab_depsCount > 0; --prefab_depsCount)
			{
				string prefab_depsIter = String.Empty;
				if((err = reader.ReadString(ref prefab_depsIter)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoLocation.prefab_deps.[]', " + err);
					return err;
				}
				this.prefab_deps.Add(prefab_depsIter);
			}
			
			if((err = reader.EndArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.prefab_deps.EndArray', " + err);
				return err;
			}
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.script_inline.BeginArray', " + err);
				return err;
			}
			
			int script_inlineCount = 0;
			if((err = reader.GetArraySize(ref script_inlineCount)) != MetaIoError.SUCCESS) return err;
			if(this.script_inline.Capacity < script_inlineCount) this.script_inline.Capacity = script_inlineCount;
			for(; script_inlineCount > 0; --script_inlineCount)
			{
				ScriptBase script_inlineIter = new ScriptBase();
				// A null result or an error ends the read, returning err without logging; the
				// scripts read before it stay in the list.
				if((script_inlineIter = (ScriptBase)MetaHelper.readGeneric(reader, ref err)) == null || err != MetaIoError.SUCCESS)
					return err;
				this.script_inline.Add(script_inlineIter);
			}
			
			if((err = reader.EndArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.script_inline.EndArray', " + err);
				return err;
			}
			
			int ground_typeTmpI = 0;
			if((err = reader.ReadI32(ref ground_typeTmpI)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.ground_type', " + err);
				return err;
			}
			this.ground_type = (EnumGroundType)ground_typeTmpI;
			
			if((err = reader.ReadString(ref this.ambient_sound)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.ambient_sound', " + err);
				return err;
			}
			if((err = reader.ReadString(ref this.bg_music)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.bg_music', " + err);
				return err;
			}
			if((err = reader.ReadString(ref this.bg_battle)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.bg_battle', " + err);
				return err;
			}
			if((err = reader.ReadString(ref this.bg_override)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLocation.bg_override', " + err);
				return err;
			}
			
			return err;
		}
			
		public new int getFieldsCount()
		{
			// ProtoBaseLocation's 6 entries plus prefab, the three lists at one entry each,
			// ground_type and the four sound strings: 6 + 9 = 15.
			return 15;
		}
		
		public void copyFrom(ProtoLocation other)
		{
			this.reset();
			base.copyFrom(other);
			this.prefab = other.prefab;
			for(int i0 = 0;(other.parts != null && i0 < other.parts.Count); ++i0)
			{
				this.parts.Add(other.parts[i0]);
			}
			for(int i1 = 0;(other.prefab_deps != null && i1 < other.prefab_deps.Count); ++i1)
			{
				this.prefab_deps.Add(other.prefab_deps[i1]);
			}
			// Each element's runtime type needs a public parameterless constructor for
			// Activator.CreateInstance. dynamic picks the copyFrom overload for that type when the
			// call runs, and a null element throws at GetType.
			for(int i2 = 0;(other.script_inline != null && i2 < other.script_inline.Count); ++i2)
			{
				// Each script is rebuilt as its own subtype and filled by that subtype's copyFrom.
				ScriptBase copyFromTmp0 = (ScriptBase)System.Activator.CreateInstance(other.script_inline[i2].GetType());
				((dynamic)copyFromTmp0).copyFrom((dynamic)other.script_inline[i2]);
				this.script_inline.Add(copyFromTmp0);
			}
			this.ground_type = other.ground_type;
			this.ambient_sound = other.ambient_sound;
			this.bg_music = other.bg_music;
			this.bg_battle = other.bg_battle;
			this.bg_override = other.bg_override;
		}
		
	}
}
