/*
 * Serializes ConfBase's fields followed by a nested array of script nodes, each written and read
 * polymorphically by MetaHelper. write and read frame the whole record as an array of
 * getFieldsCount entries. readFields resets, reads the base fields, then the nodes array size, and
 * then that many nodes, stopping at the first failure. copyFrom resets and then copies the base
 * fields and the node references.
 */
using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// A script that stands on its own in the config bundle: a list of script nodes of any
	/// Script_* type, each written through MetaHelper.writeGeneric after the ConfBase fields.
	/// </summary>
	public class ConfStandaloneScript : ConfBase, IMetaStruct
	{
		public List<ScriptBase> nodes = new List<ScriptBase>();

		public ConfStandaloneScript()
		{
		}

		public static new uint STATIC_CLASS_ID = 198802932;
		public new uint CLASS_ID() { return 198802932; }
		public new string CLASS_NAME() { return "ConfStandaloneScript"; }

		public new void reset()
		{
			base.reset();
			nodes.Clear();
		}

		public new MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		public new MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
			// The nested array's length is the node count, so an empty list writes an empty array.
			if((err = writer.BeginArray(nodes.Count)) != MetaIoError.SUCCESS) return err;
			for(int i = 0; i < nodes.Count; ++i)
				if((err = MetaHelper.writeGeneric(writer, nodes[i])) != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		public new MetaIoError read(IDataReader reader)
		{
			MetaIoError err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) return err;
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS) return err;
			return reader.EndArray();
		}

		public new MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err;
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
			int count = 0;
			// The size is read after BeginArray so the loop knows how many nodes follow; a failure
			// in either call is logged under the same BeginArray message.
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS || (err = reader.GetArraySize(ref count)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfStandaloneScript.nodes.BeginArray', " + err);
				return err;
			}
			for(; count > 0; --count)
			{
				var node = MetaHelper.readGeneric<ScriptBase>(reader, ref err);
				// A null node returned with SUCCESS still fails the read and is reported as OTHER,
				// so a missing node never passes as success. Nodes added before the failure stay
				// in the list.
				if(node == null || err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfStandaloneScript.nodes.[]', " + err); return err != MetaIoError.SUCCESS ? err : MetaIoError.OTHER; }
				nodes.Add(node);
			}
			return reader.EndArray();
		}

		public new int getFieldsCount()
		{
			// ConfBase's 2 fields and nodes.
			return 3;
		}

		public void copyFrom(ConfStandaloneScript other)
		{
			reset();
			base.copyFrom(other);
			// AddRange copies references, so both scripts share the same ScriptBase objects
			// afterwards.
			nodes.AddRange(other.nodes);
		}
	}
}
