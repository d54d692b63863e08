namespace game
{
	/// <summary>
	/// Base of every Script_* record. It writes no fields of its own, so a subclass's array holds
	/// only the subclass's fields; scripts are kept in lists through MetaHelper.writeGeneric.
	/// </summary>
	public class ScriptBase : IMetaStruct
	{
		public ScriptBase()
		{
		}

		public static uint STATIC_CLASS_ID = 45003274;
		public uint CLASS_ID() { return 45003274; }
		public string CLASS_NAME() { return "ScriptBase"; }

		public virtual void reset()
		{
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		public virtual MetaIoError writeFields(IDataWriter writer)
		{
			return MetaIoError.SUCCESS;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) return err;
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS) return err;
			return reader.EndArray();
		}

		public virtual MetaIoError readFields(IDataReader reader)
		{
			return MetaIoError.SUCCESS;
		}

		public virtual int getFieldsCount()
		{
			return 0;
		}

		public virtual void copyFrom(ScriptBase other)
		{
		}
	}
}
