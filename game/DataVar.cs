/*
 * Holds a named variable made of four floats and a string, plus player_id and id, and serializes
 * it as an eight-element array. write and read frame writeFields and readFields, which share the
 * order name, x, y, z, w, s, player_id, id. The last two fields are optional on read; the first to
 * go missing ends the read successfully, leaving the rest at their reset values.
 */
namespace game {
	public struct DataVar : IMetaStruct {

		public static uint STATIC_CLASS_ID = 194288758;

		/// <summary>
		/// As struct fields, name and s are null in a default instance until reset or readFields
		/// runs; reset sets them to string.Empty.
		/// </summary>
		public string	name;
		public float	x;
		public float	y;
		public float	z;
		public float	w;
		public string	s;
		public uint	player_id;
		public uint	id;
		
		public uint CLASS_ID()
		{
			return 194288758;
		}
		
		public string CLASS_NAME()
		{
			return "DataVar";
		}
		
		public void reset()
		{
			name = string.Empty;
			x = 0.0f;
			y = 0.0f;
			z = 0.0f;
			w = 0.0f;
			s = string.Empty;
			player_id = 0;
			id = 0;

		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// getFieldsCount (8) sets the header size and must equal the number of Write calls in
			// writeFields.
			err = writer.BeginArray(getFieldsCount());
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = writeFields(writer);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// Strings and floats go through their own writer calls; the reader has to use the
			// matching ReadString and ReadFloat in the same slots.
			if ((err = writer.WriteString(name)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteFloat(x)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteFloat(y)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteFloat(z)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteFloat(w)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteString(s)) != MetaIoError.SUCCESS) {
				return err;
			}
			if ((err = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
				return err;
			}
			if ((err = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			err = reader.BeginArray();
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = readFields (reader);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = reader.EndArray();
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// reset runs before any read, so strings start empty instead of null and numbers start
			// at 0.
			reset ();

			if ((err = reader.ReadString(ref name)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataVar.name', " + err);
				return err;
			}

			if ((err = reader.ReadFloat(ref x)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataVar.x', " + err);
				return err;
			}

			if ((err = reader.ReadFloat(ref y)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataVar.y', " + err);
				return err;
			}

			if ((err = reader.ReadFloat(ref z)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataVar.z', " + err);
				return err;
			}

			if ((err = reader.ReadFloat(ref w)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataVar.w', " + err);
				return err;
			}

			if ((err = reader.ReadString(ref s)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataVar.s', " + err);
				return err;
			}

			// If player_id is missing, the method returns SUCCESS at once. id is then never read
			// and stays 0, so getPrimaryId returns 0 for such a record.
			if ((err = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
				if (err == MetaIoError.DATA_MISSING) {
					MetaHelper.LogWarn("Missing optional field"+"'DataVar.player_id'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError ("Failed read 'DataVar.player_id', " + err);
				return err;
			}

			// id is optional as well. Input holding everything except id loads with id 0, after
			// logging a warning.
			if ((err = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
				if (err == MetaIoError.DATA_MISSING) {
					MetaHelper.LogWarn("Missing optional field"+"'DataVar.id'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError ("Failed read 'DataVar.id', " + err);
				return err;
			}

			return err;
		}

		/// <summary>Gets the fields count.</summary>
		/// <returns>The fields count.</returns>
		public int getFieldsCount ()
		{
			// Eight values: two strings, four floats and two unsigned ids.
			return 8;
		}

		public void copyFrom(DataVar other)
		{
			// reset adds nothing here, because all eight fields are then assigned; the strings are
			// copied as shared references.
			reset();
			name = other.name;
			x = other.x;
			y = other.y;
			z = other.z;
			w = other.w;
			s = other.s;
			player_id = other.player_id;
			id = other.id;
		}
		
		/// <summary>
		/// The key is id, which is 0 when the input stopped before it.
		/// </summary>
		public uint getPrimaryId() { return this.id; }
	}
}
