/*
 * Holds one evolution rule made of two unsigned ids and an ItemAmount, and moves it to and from a
 * positional array stream. write wraps writeFields in an array header sized by getFieldsCount, and
 * read unwraps readFields the same way. The field order in writeFields and readFields must stay
 * identical. readFields starts with reset, so a failed read leaves the fields it has not reached
 * at their defaults rather than at stale values.
 */
using System.Runtime.CompilerServices;

namespace game
{
	public class ConfEvolutionSpec : IMetaStruct
	{
		public uint evolves_to;
		public uint required_gem;
		public ItemAmount required_resource = new ItemAmount();

		public ConfEvolutionSpec() {}

		public static uint STATIC_CLASS_ID = 170934188;

		public uint CLASS_ID()
		{
			return 170934188;
		}

		public string CLASS_NAME()
		{
			return "ConfEvolutionSpec";
		}

		public void reset()
		{

			evolves_to = 0;
			required_gem = 0;
			// A fresh ItemAmount is assigned instead of clearing the old one in place, so anything
			// else holding the previous instance keeps its values.
			this.required_resource = new ItemAmount();
			required_resource.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;

			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) { return err; }

			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) { return err; }

			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			if((err = writer.WriteU32(evolves_to)) != MetaIoError.SUCCESS) { return err; }
			if((err = writer.WriteU32(required_gem)) != MetaIoError.SUCCESS) { return err; }
			if((err = required_resource.write(writer)) != MetaIoError.SUCCESS) { return err; }
			return err;
		}
		
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) { return err; }

			err = readFields(reader);
			if(err != MetaIoError.SUCCESS) { return err; }

			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS) { return err; }

			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			reset();

			if((err = reader.ReadU32(ref evolves_to)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEvolutionSpec.evolves_to', " + err);
				return err;
			}

			if((err = reader.ReadU32(ref required_gem)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEvolutionSpec.required_gem', " + err);
				return err;
			}

			if((err = required_resource.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEvolutionSpec.required_resource', " + err);
				return err;
			}

			return err;
		}

		public int getFieldsCount()
		{
			// Matches the three values writeFields emits, and write declares this count before the
			// fields.
			return 3;
		}

		public void copyFrom(ConfEvolutionSpec other)
		{
			reset();
			evolves_to = other.evolves_to;
			required_gem = other.required_gem;
			// Copies into this object's existing required_resource instead of taking a reference
			// to other's instance.
			required_resource.copyFrom(other.required_resource);
		}
	}
}
