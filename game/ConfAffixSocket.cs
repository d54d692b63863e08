/*
 * Holds five numeric settings and moves them through an IDataWriter or IDataReader as one array
 * with a fixed element order: level, affix, value, affix_p, affix_p_max. write and read wrap that
 * sequence in BeginArray and EndArray, while writeFields and readFields handle only the elements.
 * At every step the first non-SUCCESS error is returned and the remaining steps are skipped.
 */
namespace game
{
	public partial class ConfAffixSocket : IMetaStruct
	{
		public uint level;
		public uint affix;
		public float value;
		/// <summary>
		/// Defaults to 100, and reset restores 100 rather than 0, so a new instance and a reset one
		/// hold the same values.
		/// </summary>
		public uint affix_p = 100;
		public uint affix_p_max = 100;

		public void reset()
		{
			this.level = 0;
			this.affix = 0;
			this.value = 0;
			this.affix_p = 100;
			this.affix_p_max = 100;
		}

		public MetaIoError write(IDataWriter writer)
		{
			{
				// If BeginArray fails, its error is returned at once and neither the fields nor
				// EndArray are written.
				var err = writer.BeginArray(this.getFieldsCount());
				if (err != MetaIoError.SUCCESS)
					return err;
			}
			{
				var err = this.writeFields(writer);
				if (err != MetaIoError.SUCCESS)
					return err;
			}
			{
				var err = writer.EndArray();
				if (err != MetaIoError.SUCCESS)
					return err;
			}
			return MetaIoError.SUCCESS;
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			{
				err = writer.WriteU32(level);
				if (err != MetaIoError.SUCCESS) { return err; }
			}
			{
				err = writer.WriteU32(affix);
				if (err != MetaIoError.SUCCESS) { return err; }
			}
			{
				err = writer.WriteFloat(value);
				if (err != MetaIoError.SUCCESS) { return err; }
			}
			{
				err = writer.WriteU32(affix_p);
				if (err != MetaIoError.SUCCESS) { return err; }
			}
			{
				err = writer.WriteU32(affix_p_max);
				if (err != MetaIoError.SUCCESS) { return err; }
			}

			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			err = reader.BeginArray();
			if (err != MetaIoError.SUCCESS) { return err; }
			err = this.readFields(reader);
			if (err != MetaIoError.SUCCESS) { return err; }
			err = reader.EndArray();
			if (err != MetaIoError.SUCCESS) { return err; }

			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// Resetting first means a read that fails midway leaves the earlier fields with read
			// values and the rest at defaults. For example, a failure on value leaves level and
			// affix as read, value at 0 and both affix_p fields at 100.
			reset();
			{
				err = reader.ReadU32(ref this.level);
				if ( err != MetaIoError.SUCCESS )
				{
					MetaHelper.LogError("Failed read 'ConfAffixSocket.level', " + err );
					return err;
				}
			}
			{
				err = reader.ReadU32(ref this.affix);
				if ( err != MetaIoError.SUCCESS )
				{
					MetaHelper.LogError("Failed read 'ConfAffixSocket.affix', " + err );
					return err;
				}
			}
			{
				err = reader.ReadFloat(ref this.value);
				if ( err != MetaIoError.SUCCESS )
				{
					MetaHelper.LogError("Failed read 'ConfAffixSocket.value', " + err );
					return err;
				}
			}
			{
				err = reader.ReadU32(ref this.affix_p);
				if ( err != MetaIoError.SUCCESS )
				{
					MetaHelper.LogError("Failed read 'ConfAffixSocket.affix_p', " + err );
					return err;
				}
			}
			{
				err = reader.ReadU32(ref this.affix_p_max);
				if ( err != MetaIoError.SUCCESS )
				{
					MetaHelper.LogError("Failed read 'ConfAffixSocket.affix_p_max', " + err );
					return err;
				}
			}

			return err;
		}

		public int getFieldsCount()
		{
			// Must equal the five writes in writeFields and the five reads in readFields, or the
			// array header written by write will disagree with its contents.
			return 5;
		}

		/// <summary>
		/// Copies all five fields directly, so other must not be null.
		/// </summary>
		public void copyFrom(ConfAffixSocket other)
		{
			reset();
			this.level = other.level;
			this.affix = other.affix;
			this.value = other.value;
			this.affix_p = other.affix_p;
			this.affix_p_max = other.affix_p_max;
		}
	}
}
