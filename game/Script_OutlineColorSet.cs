/*
 * Holds a ConfTarget, a ConfColor and a float width after the ScriptBase fields, serialized
 * through MetaConfig. The stream order is base fields, target, color, width. writeFields and
 * readFields set that order, not the declarations, where width comes first. write and read only
 * add the array begin and end around those two methods, and readFields and copyFrom both begin
 * from reset.
 */
using MetaConfig;

namespace game
{
	public class Script_OutlineColorSet : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 151284051U;

		public uint CLASS_ID()
		{
			return 151284051U;
		}

		public string CLASS_NAME()
		{
			return "Script_OutlineColorSet";
		}

		public void reset()
		{
			base.reset();
			this.target = default(ConfTarget);
			this.target.reset();
			this.color = default(ConfColor);
			this.color.reset();
			// 0 is also what a new object holds, since width has no initializer.
			this.width = 0f;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = this.writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if((metaIoError = base.writeFields(writer)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if((metaIoError = this.target.write(writer)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if((metaIoError = this.color.write(writer)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			// width goes last in the stream even though it is declared first; readFields reads it
			// last to match.
			if((metaIoError = writer.WriteFloat(this.width)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = this.readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			// With reset first, any field not reached after a failure keeps its reset value; if
			// color fails, for example, width stays 0.
			this.reset();
			MetaIoError metaIoError2;
			if((metaIoError2 = base.readFields(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				return metaIoError;
			}
			if((metaIoError2 = this.target.read(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_OutlineColorSet.target\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = this.color.read(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_OutlineColorSet.color\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadFloat(ref this.width)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_OutlineColorSet.width\', " + metaIoError.ToString());
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// Three, for target, color and width, excluding the base fields.
			return 3;
		}

		public void copyFrom(Script_OutlineColorSet other)
		{
			this.reset();
			base.copyFrom(other);
			this.target.copyFrom(other.target);
			this.color.copyFrom(other.color);
			this.width = other.width;
		}

		/// <summary>
		/// Moving this declaration does not change the stream; only writeFields and readFields set
		/// the order.
		/// </summary>
		public float width;

		public ConfTarget target;

		public ConfColor color;
	}
}
