/*
 * Extends ProtoBaseLocation with dungeon visibility flags, a loot setting and a banner sprite, and
 * serializes them after the base class's fields in one array. Every I/O method, reset and the
 * class id members hide the base versions with new instead of overriding them, so a call made
 * through a ProtoBaseLocation reference runs the base code and skips these fields. writeFields and
 * readFields call the base field methods first, then handle auto_open, hidden, never_show,
 * loot_config and banner_sprite in that order. readFields and copyFrom reset first, which also
 * resets the base part.
 */
using System;

namespace game
{

    public class ProtoBaseDungeon : ProtoBaseLocation, IMetaStruct
    {
        /// <summary>
        /// Defaults to 1, not 0; reset sets the same value, so a new object and a reset one agree.
        /// </summary>
        public UInt32 auto_open = 1;
        public UInt32 hidden;
        public UInt32 never_show;
        public UInt32 loot_config;
        /// <summary>
        /// Serialized through its own write/read and dereferenced without a null check; reset
        /// recreates it if it was set to null.
        /// </summary>
        public ConfAtlasItem banner_sprite = new ConfAtlasItem();
        /// <summary>
        /// Hides the base class's static id with this type's own value, which matches what CLASS_ID
        /// returns.
        /// </summary>
        public static new UInt32 STATIC_CLASS_ID = 217403749;
        #region IMetaStruct implementation
        public new UInt32 CLASS_ID() { return 217403749; }
        public new String CLASS_NAME() { return "ProtoBaseDungeon"; }
        // ------------------------------------------------------------------------
        #region Constructor, copy constructor and reset
        public ProtoBaseDungeon()
        {
        }

        /// <summary>
        /// Resets the base fields first and then restores this class's defaults, including
        /// auto_open = 1.
        /// </summary>
        public new void reset()
        {
            base.reset();
            auto_open = 1;
            hidden = 0;
            never_show = 0;
            loot_config = 0;
            if (this.banner_sprite == null) this.banner_sprite = new ConfAtlasItem();
            banner_sprite.reset();
        }
        #endregion
        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region object I/O
        // ------------------------------------------------------------------------
        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError result;
            // The array covers the base fields and this class's fields together, so getFieldsCount
            // must count both.
            result = writer.BeginArray(getFieldsCount());
            if (result != MetaIoError.SUCCESS) return result;

            result = this.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;

            return writer.EndArray();
        }

        /// <summary>
        /// The base fields always come first in the stream; readFields depends on the same order.
        /// </summary>
        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // A failure in the base fields stops the write before any dungeon field is written.
            result = base.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(auto_open);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(hidden);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(never_show);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(loot_config);
            if (result != MetaIoError.SUCCESS) return result;

            result = banner_sprite.write(writer);
            if (result != MetaIoError.SUCCESS) return result;

            return result;
        }
        // ------------------------------------------------------------------------
        public new MetaIoError read(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS) return result;

            result = this.readFields(reader);
            if (result != MetaIoError.SUCCESS) return result;

            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS) return result;

            return result;
        }
        // ------------------------------------------------------------------------
        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // The reset here also resets the base part, because this reset calls base.reset.
            this.reset();

            // A base failure is returned without adding a log message at this level.
            result = base.readFields(reader);
            if (result != MetaIoError.SUCCESS)
                return result;

            result = reader.ReadU32(ref auto_open);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoBaseDungeon.auto_open', " + result);
                return result;
            }

            result = reader.ReadU32(ref hidden);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoBaseDungeon.hidden', " + result);
                return result;
            }

            result = reader.ReadU32(ref never_show);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoBaseDungeon.never_show', " + result);
                return result;
            }

            result = reader.ReadU32(ref loot_config);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoBaseDungeon.loot_config', " + result);
                return result;
            }

            result = banner_sprite.read(reader);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoBaseDungeon.banner_sprite', " + result);
                return result;
            }

            return result;
        }
        /// <summary>
        /// Must equal the number of entries base.writeFields writes plus the five written here;
        /// changing either class means updating this value.
        /// </summary>
        public new Int32 getFieldsCount()
        {
            return 11;
        }
        #endregion
        #endregion
        // ------------------------------------------------------------------------
        public void copyFrom(ProtoBaseDungeon other)
        {
            // The reset clears both levels before copying; other must not be null.
            reset();

            // Passes other as a ProtoBaseLocation, so the base class copies only its own fields.
            base.copyFrom(other);

            this.auto_open = other.auto_open;
            this.hidden = other.hidden;
            this.never_show = other.never_show;
            this.loot_config = other.loot_config;
            // Copies the sprite through its own copyFrom, so each object keeps a separate
            // banner_sprite instance.
            this.banner_sprite.copyFrom(other.banner_sprite);
        }
    }
}
