/*
 * Defines request and response message types for remote calls, each holding its data in public
 * fields and moving them to and from a data stream as one positional array. A type's write opens
 * the array with the count from getFieldsCount, hands the values to writeFields and closes the
 * array; read mirrors this with BeginArray, readFields and EndArray. Because values carry no names
 * on the wire, the order in writeFields and readFields is the layout, and the two must match.
 * Every step returns a MetaIoError and stops at the first non-SUCCESS; read failures are logged
 * through MetaHelper with the field name. readFields calls reset first, so fields a failed or
 * shortened read never reaches keep their defaults, and in the two purchase-check requests some
 * trailing fields may be absent without failing the read.
 */
namespace game
{
	/// <summary>
	/// Request with two values on the wire, ticket (string) then level (unsigned 32-bit), in that
	/// order.
	/// </summary>
	public class RPC_REQ_VK_NOTIFY_EVENT : IMetaStruct
	{
		public RPC_REQ_VK_NOTIFY_EVENT()
		{
		}
		/// <summary>
		/// Holds the same number that CLASS_ID returns. CLASS_ID returns its own literal rather
		/// than reading this field, so a change to one needs the same change to the other for them
		/// to agree.
		/// </summary>
		public static uint STATIC_CLASS_ID = 224988032u;
		
		public uint CLASS_ID()
		{
			return 224988032u;
		}
		
		public string CLASS_NAME()
		{
			return "RPC_REQ_VK_NOTIFY_EVENT";
		}
		
		/// <summary>
		/// Puts both fields back to their initializer values. readFields and copyFrom call this
		/// first, so neither keeps data from an earlier use of the instance.
		/// </summary>
		public void reset()
		{
			this.ticket = string.Empty;
			this.level = 0U;
		}
		
		/// <summary>
		/// Calls BeginArray with the count from getFieldsCount (2 here), then writeFields, then
		/// EndArray. An error from BeginArray or writeFields is returned at once, and EndArray is
		/// then never called for the opened array.
		/// </summary>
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
		
		/// <summary>
		/// Writes ticket, then level. This order is the layout readFields expects. A new field must
		/// be added here, in readFields, reset, copyFrom and the count from getFieldsCount
		/// together, or writer and reader fall out of step.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteString(this.ticket)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteU32(this.level)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Opens the array, reads the fields and closes it, returning the first error met. A
		/// failure in readFields still leaves the fields it already read set on this instance.
		/// </summary>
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Resets, then reads ticket and, only if that succeeds, level. If ticket reads but level
		/// fails, ticket keeps the read text, level stays 0 from reset, the error is logged with
		/// the field name and returned.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			this.reset();
			MetaIoError metaIoError2 = reader.ReadString(ref this.ticket);
			metaIoError = metaIoError2;
			MetaIoError result;
			if (metaIoError2 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_VK_NOTIFY_EVENT.ticket', " + metaIoError);
				result = metaIoError;
			}
			else
			{
				MetaIoError metaIoError3 = reader.ReadU32(ref this.level);
				metaIoError = metaIoError3;
				if (metaIoError3 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_VK_NOTIFY_EVENT.level', " + metaIoError);
					result = metaIoError;
				}
				else
				{
					result = MetaIoError.SUCCESS;
				}
			}
			return result;
		}

		
		/// <summary>
		/// Passed to BeginArray by write, so it must equal the number of values writeFields writes
		/// (ticket and level).
		/// </summary>
		public int getFieldsCount()
		{
			return 2;
		}
		
		/// <summary>
		/// Resets, then assigns each field from other. Strings are immutable in C#, so a later
		/// reassignment on other does not reach this instance. A null other throws when its first
		/// field is read.
		/// </summary>
		public void copyFrom(RPC_REQ_VK_NOTIFY_EVENT other)
		{
			this.reset();
			this.ticket = other.ticket;
			this.level = other.level;
		}
		
		/// <summary>
		/// Starts as string.Empty, the same value reset restores.
		/// </summary>
		public string ticket = string.Empty;
		public uint level;
	}
	
	/// <summary>
	/// Response with no fields: write emits an array with a count of 0 and read expects an array
	/// with nothing between its start and end.
	/// </summary>
	public class RPC_RSP_VK_NOTIFY_EVENT : IMetaStruct
	{
		public RPC_RSP_VK_NOTIFY_EVENT()
		{
		}
		
		public static uint STATIC_CLASS_ID = 168829022u;
		
		public uint CLASS_ID()
		{
			return 168829022u;
		}
		
		public string CLASS_NAME()
		{
			return "RPC_RSP_VK_NOTIFY_EVENT";
		}
		
		/// <summary>
		/// Empty because the type has no fields; readFields and copyFrom still call it like every
		/// other type here.
		/// </summary>
		public void reset()
		{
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
		
		/// <summary>
		/// Writes nothing and returns SUCCESS, so write produces only the array start and end.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			return result;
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Reads no values. Whether extra elements inside the array are accepted is left to the
		/// reader's EndArray.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			this.reset();
			return result;
		}
		
		/// <summary>
		/// Zero, matching the nothing written by writeFields.
		/// </summary>
		public int getFieldsCount()
		{
			return 0;
		}
		
		public void copyFrom(RPC_RSP_VK_NOTIFY_EVENT other)
		{
			this.reset();
		}
	}
	
	/// <summary>
	/// Request carrying only a ticket string.
	/// </summary>
	public class RPC_REQ_REGISTER_IAP : IMetaStruct
	{
		public RPC_REQ_REGISTER_IAP()
		{
		}
		
		public static uint STATIC_CLASS_ID = 115069781u;
		
		public uint CLASS_ID()
		{
			return 115069781u;
		}
		
		public string CLASS_NAME()
		{
			return "RPC_REQ_REGISTER_IAP";
		}
		
		public void reset()
		{
			this.ticket = string.Empty;
		}
		
		/// <summary>
		/// Same write sequence as the other types, with a count of 1 from getFieldsCount.
		/// </summary>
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
			if ((metaIoError = writer.WriteString(this.ticket)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return MetaIoError.SUCCESS;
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Resets ticket to empty, then reads it. On failure the error is logged with the field
		/// name and returned, and ticket stays empty.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			this.reset();
			MetaIoError metaIoError2 = reader.ReadString(ref this.ticket);
			metaIoError = metaIoError2;
			MetaIoError result;
			if (metaIoError2 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_REGISTER_IAP.ticket', " + metaIoError);
				result = metaIoError;
			}
			else
			{
				result = MetaIoError.SUCCESS;
			}
			return result;
		}
		
		/// <summary>
		/// One value, the ticket written by writeFields.
		/// </summary>
		public int getFieldsCount()
		{
			return 1;
		}
		
		/// <summary>
		/// Resets, then copies the one ticket string from other.
		/// </summary>
		public void copyFrom(RPC_REQ_REGISTER_IAP other)
		{
			this.reset();
			this.ticket = other.ticket;
		}
		
		public string ticket = string.Empty;
	}
	
	/// <summary>
	/// Response carrying one string, payload.
	/// </summary>
	public class RPC_RSP_REGISTER_IAP : IMetaStruct
	{
		public RPC_RSP_REGISTER_IAP()
		{
		}
		
		/// <summary>
		/// Keeps the same value as the literal in CLASS_ID; the two are not linked by code.
		/// </summary>
		public static uint STATIC_CLASS_ID = 223115678u;
		public uint CLASS_ID()
		{
			return 223115678u;
		}
		
		public string CLASS_NAME()
		{
			return "RPC_RSP_REGISTER_IAP";
		}
		
		public void reset()
		{
			this.payload = string.Empty;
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
			if ((metaIoError = writer.WriteString(this.payload)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return MetaIoError.SUCCESS;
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Resets payload to empty, then reads it; a failed read is logged and returned with
		/// payload still empty.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			this.reset();
			MetaIoError metaIoError2 = reader.ReadString(ref this.payload);
			metaIoError = metaIoError2;
			MetaIoError result;
			if (metaIoError2 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_REGISTER_IAP.payload', " + metaIoError);
				result = metaIoError;
			}
			else
			{
				result = MetaIoError.SUCCESS;
			}
			return result;
		}
		
		public int getFieldsCount()
		{
			return 1;
		}
		
		/// <summary>
		/// Resets, then copies payload from other.
		/// </summary>
		public void copyFrom(RPC_RSP_REGISTER_IAP other)
		{
			this.reset();
			this.payload = other.payload;
		}
		
		public string payload = string.Empty;
	}
	
	/// <summary>
	/// Request with nine values. On read, the first six must be present, while gold, table_id and
	/// user_currency may be cut off at the end of the data.
	/// </summary>
	public class RPC_REQ_CHECK_IAP_ANDROID : IMetaStruct
	{
		public RPC_REQ_CHECK_IAP_ANDROID()
		{
		}
		
		public static uint STATIC_CLASS_ID = 6317768u;
		
		public uint CLASS_ID()
		{
			return 6317768u;
		}
		
		public string CLASS_NAME()
		{
			return "RPC_REQ_CHECK_IAP_ANDROID";
		}
		
		/// <summary>
		/// Sets all eight strings to empty and gold to 0. These are the values the optional fields
		/// keep when a read ends before reaching them.
		/// </summary>
		public void reset()
		{
			this.ticket = string.Empty;
			this.payload = string.Empty;
			this.signature = string.Empty;
			this.signed_data = string.Empty;
			this.sku = string.Empty;
			this.order_id = string.Empty;
			this.gold = 0U;
			this.table_id = string.Empty;
			this.user_currency = string.Empty;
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
		
		/// <summary>
		/// Writes all nine values every time, optional ones included, in this order: ticket,
		/// payload, signature, signed_data, sku, order_id, gold, table_id, user_currency.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteString(this.ticket)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.payload)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.signature)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.signed_data)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.sku)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.order_id)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteU32(this.gold)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.table_id)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.user_currency)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return MetaIoError.SUCCESS;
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Resets, then reads the fields in write order. A ticket failure goes through result;
		/// later failures return directly. Each read runs only if every earlier one succeeded.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			this.reset();
			MetaIoError metaIoError2 = reader.ReadString(ref this.ticket);
			metaIoError = metaIoError2;
			MetaIoError result;
			if (metaIoError2 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_ANDROID.ticket', " + metaIoError);
				result = metaIoError;
			}
			else
			{
				// payload, signature, signed_data, sku and order_id have no DATA_MISSING branch,
				// so any failure here, a missing value included, is logged and returned as an
				// error.
				MetaIoError metaIoError3;
				metaIoError3 = reader.ReadString(ref this.payload);
				metaIoError = metaIoError3;
				if (metaIoError3 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_ANDROID.payload', " + metaIoError);
					return metaIoError;
				}
				MetaIoError metaIoError4;
				metaIoError4 = reader.ReadString(ref this.signature);
				metaIoError = metaIoError4;
				if (metaIoError4 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_ANDROID.signature', " + metaIoError);
					return metaIoError;
				}
				MetaIoError metaIoError5;
				metaIoError5 = reader.ReadString(ref this.signed_data);
				metaIoError = metaIoError5;
				if (metaIoError5 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_ANDROID.signed_data', " + metaIoError);
					return metaIoError;
				}
				MetaIoError metaIoError6;
				metaIoError6 = reader.ReadString(ref this.sku);
				metaIoError = metaIoError6;
				if (metaIoError6 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_ANDROID.sku', " + metaIoError);
					return metaIoError;
				}
				MetaIoError metaIoError7;
				metaIoError7 = reader.ReadString(ref this.order_id);
				metaIoError = metaIoError7;
				if (metaIoError7 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_ANDROID.order_id', " + metaIoError);
					return metaIoError;
				}
				// gold is the first optional field. If the data stops here, DATA_MISSING gives a
				// warning and SUCCESS. Example: input with only the first six strings yields gold
				// 0 and table_id and user_currency empty, and readFields returns SUCCESS.
				MetaIoError metaIoError8;
				metaIoError8 = reader.ReadU32(ref this.gold);
				metaIoError = metaIoError8;
				if (metaIoError8 != MetaIoError.SUCCESS)
				{
					// metaIoError was just set to metaIoError8, so this tests the gold read's own
					// result; any error other than DATA_MISSING still fails the read.
					if (metaIoError == MetaIoError.DATA_MISSING)
					{
						MetaHelper.LogWarn("Missing optional field'RPC_REQ_CHECK_IAP_ANDROID.gold'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_ANDROID.gold', " + metaIoError);
					return metaIoError;
				}
				// Reached only when gold was read. A missing table_id ends the read with SUCCESS
				// and leaves user_currency empty.
				MetaIoError metaIoError9;
				metaIoError9 = reader.ReadString(ref this.table_id);
				metaIoError = metaIoError9;
				if (metaIoError9 != MetaIoError.SUCCESS)
				{
					if (metaIoError == MetaIoError.DATA_MISSING)
					{
						MetaHelper.LogWarn("Missing optional field'RPC_REQ_CHECK_IAP_ANDROID.table_id'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_ANDROID.table_id', " + metaIoError);
					return metaIoError;
				}
				// Last optional field; if it alone is missing, all other fields keep their read
				// values and SUCCESS is returned.
				MetaIoError metaIoError10;
				metaIoError10 = reader.ReadString(ref this.user_currency);
				metaIoError = metaIoError10;
				if (metaIoError10 != MetaIoError.SUCCESS)
				{
					if (metaIoError == MetaIoError.DATA_MISSING)
					{
						MetaHelper.LogWarn("Missing optional field'RPC_REQ_CHECK_IAP_ANDROID.user_currency'");
						return MetaIoError.SUCCESS;
					}
					MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_ANDROID.user_currency', " + metaIoError);
					return metaIoError;
				}
				// Reached only after all nine reads succeed.
				result = MetaIoError.SUCCESS;
			}
			return result;
		}
		
		/// <summary>
		/// Counts the three optional fields too, since writeFields always writes them.
		/// </summary>
		public int getFieldsCount()
		{
			return 9;
		}
		
		/// <summary>
		/// Resets, then copies all nine fields from other.
		/// </summary>
		public void copyFrom(RPC_REQ_CHECK_IAP_ANDROID other)
		{
			this.reset();
			this.ticket = other.ticket;
			this.payload = other.payload;
			this.signature = other.signature;
			this.signed_data = other.signed_data;
			this.sku = other.sku;
			this.order_id = other.order_id;
			this.gold = other.gold;
			this.table_id = other.table_id;
			this.user_currency = other.user_currency;
		}
		
		public string ticket = string.Empty;
		
		public string payload = string.Empty;
		
		public string signature = string.Empty;
		
		public string signed_data = string.Empty;
		
		public string sku = string.Empty;
		
		public string order_id = string.Empty;
		
		/// <summary>
		/// Unsigned 32-bit, read with ReadU32 and 0 when absent.
		/// </summary>
		public uint gold;
		
		public string table_id = string.Empty;
		
		public string user_currency = string.Empty;
	}

	/// <summary>
	/// Response carrying one signed 32-bit value, error.
	/// </summary>
	public class RPC_RSP_CHECK_IAP_ANDROID : IMetaStruct
	{
		public RPC_RSP_CHECK_IAP_ANDROID()
		{
		}
		
		public static uint STATIC_CLASS_ID = 57135200u;
		
		public uint CLASS_ID()
		{
			return 57135200u;
		}
		
		public string CLASS_NAME()
		{
			return "RPC_RSP_CHECK_IAP_ANDROID";
		}
		
		/// <summary>
		/// Sets error back to 0, the value it holds if a read fails.
		/// </summary>
		public void reset()
		{
			this.error = 0;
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
		
		/// <summary>
		/// Writes error with WriteI32, so the reader must use ReadI32 for the same width and sign.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteI32(this.error)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return MetaIoError.SUCCESS;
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Resets error to 0, then reads it; a failure is logged with the field name and returned.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			this.reset();
			MetaIoError metaIoError2 = reader.ReadI32(ref this.error);
			metaIoError = metaIoError2;
			MetaIoError result;
			if (metaIoError2 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_CHECK_IAP_ANDROID.error', " + metaIoError);
				result = metaIoError;
			}
			else
			{
				result = MetaIoError.SUCCESS;
			}
			return result;
		}

		
		public int getFieldsCount()
		{
			return 1;
		}
		
		/// <summary>
		/// Resets, then copies error from other.
		/// </summary>
		public void copyFrom(RPC_RSP_CHECK_IAP_ANDROID other)
		{
			this.reset();
			this.error = other.error;
		}
		
		/// <summary>
		/// Signed 32-bit; this type gives no meaning to its values.
		/// </summary>
		public int error;
	}
	
	/// <summary>
	/// Request with seven values, all required on read: ticket, status, error_code, item_id,
	/// transaction_id, time_stamp and extra_info.
	/// </summary>
	public class RPC_REQ_LOG_MONEY_BILLING : IMetaStruct
	{
		public RPC_REQ_LOG_MONEY_BILLING()
		{
		}
		
		public static uint STATIC_CLASS_ID = 30046908u;
		
		public uint CLASS_ID()
		{
			return 30046908u;
		}
		
		public string CLASS_NAME()
		{
			return "RPC_REQ_LOG_MONEY_BILLING";
		}
		
		/// <summary>
		/// Puts the four strings back to empty and the three numbers to 0.
		/// </summary>
		public void reset()
		{
			this.ticket = string.Empty;
			this.status = 0;
			this.error_code = 0;
			this.item_id = string.Empty;
			this.transaction_id = string.Empty;
			this.time_stamp = 0U;
			this.extra_info = string.Empty;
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
		
		/// <summary>
		/// Writes the seven values in order, with status and error_code as signed 32-bit and
		/// time_stamp as unsigned 32-bit. The reader must use the same types in the same order.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteString(this.ticket)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteI32(this.status)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteI32(this.error_code)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.item_id)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.transaction_id)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteU32(this.time_stamp)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.extra_info)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return MetaIoError.SUCCESS;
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Resets, then reads each field only if the one before it succeeded. The first failure is
		/// logged and becomes the result. Nothing here is optional: if extra_info is missing,
		/// readFields returns that error, though the six earlier fields keep the values read.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			this.reset();
			MetaIoError metaIoError2 = reader.ReadString(ref this.ticket);
			metaIoError = metaIoError2;
			MetaIoError result;
			if (metaIoError2 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_LOG_MONEY_BILLING.ticket', " + metaIoError);
				result = metaIoError;
			}
			else
			{
				// status and error_code are read as signed 32-bit, matching WriteI32 in
				// writeFields.
				MetaIoError metaIoError3 = reader.ReadI32(ref this.status);
				metaIoError = metaIoError3;
				if (metaIoError3 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_LOG_MONEY_BILLING.status', " + metaIoError);
					result = metaIoError;
				}
				else
				{
					MetaIoError metaIoError4 = reader.ReadI32(ref this.error_code);
					metaIoError = metaIoError4;
					if (metaIoError4 != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'RPC_REQ_LOG_MONEY_BILLING.error_code', " + metaIoError);
						result = metaIoError;
					}
					else
					{
						MetaIoError metaIoError5 = reader.ReadString(ref this.item_id);
						metaIoError = metaIoError5;
						if (metaIoError5 != MetaIoError.SUCCESS)
						{
							MetaHelper.LogError("Failed read 'RPC_REQ_LOG_MONEY_BILLING.item_id', " + metaIoError);
							result = metaIoError;
						}
						else
						{
							MetaIoError metaIoError6 = reader.ReadString(ref this.transaction_id);
							metaIoError = metaIoError6;
							if (metaIoError6 != MetaIoError.SUCCESS)
							{
								MetaHelper.LogError("Failed read 'RPC_REQ_LOG_MONEY_BILLING.transaction_id', " + metaIoError);
								result = metaIoError;
							}
							else
							{
								// time_stamp is read as unsigned 32-bit, matching WriteU32 in
								// writeFields.
								MetaIoError metaIoError7 = reader.ReadU32(ref this.time_stamp);
								metaIoError = metaIoError7;
								if (metaIoError7 != MetaIoError.SUCCESS)
								{
									MetaHelper.LogError("Failed read 'RPC_REQ_LOG_MONEY_BILLING.time_stamp', " + metaIoError);
									result = metaIoError;
								}
								else
								{
									MetaIoError metaIoError8 = reader.ReadString(ref this.extra_info);
									metaIoError = metaIoError8;
									if (metaIoError8 != MetaIoError.SUCCESS)
									{
										MetaHelper.LogError("Failed read 'RPC_REQ_LOG_MONEY_BILLING.extra_info', " + metaIoError);
										result = metaIoError;
									}
									else
									{
										result = MetaIoError.SUCCESS;
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		
		/// <summary>
		/// Seven, the number of values writeFields writes.
		/// </summary>
		public int getFieldsCount()
		{
			return 7;
		}
		
		/// <summary>
		/// Resets, then copies all seven fields from other.
		/// </summary>
		public void copyFrom(RPC_REQ_LOG_MONEY_BILLING other)
		{
			this.reset();
			this.ticket = other.ticket;
			this.status = other.status;
			this.error_code = other.error_code;
			this.item_id = other.item_id;
			this.transaction_id = other.transaction_id;
			this.time_stamp = other.time_stamp;
			this.extra_info = other.extra_info;
		}
		
		public string ticket = string.Empty;
		
		public int status;
		
		public int error_code;
		
		public string item_id = string.Empty;
		
		public string transaction_id = string.Empty;
		
		/// <summary>
		/// Unsigned 32-bit, 0 after reset.
		/// </summary>
		public uint time_stamp;
		
		public string extra_info = string.Empty;
	}
	
	/// <summary>
	/// Response with no fields; write and read handle only an empty array.
	/// </summary>
	public class RPC_RSP_LOG_MONEY_BILLING : IMetaStruct
	{
		public RPC_RSP_LOG_MONEY_BILLING()
		{
		}
		
		public static uint STATIC_CLASS_ID = 47041556u;
		
		public uint CLASS_ID()
		{
			return 47041556u;
		}

		public string CLASS_NAME()
		{
			return "RPC_RSP_LOG_MONEY_BILLING";
		}
		
		public void reset()
		{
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
		
		/// <summary>
		/// Writes nothing and returns SUCCESS.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			return result;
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Reads no values; readFields only calls reset, which clears nothing here.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			this.reset();
			return result;
		}
		
		/// <summary>
		/// Zero, matching the nothing written by writeFields.
		/// </summary>
		public int getFieldsCount()
		{
			return 0;
		}
		
		public void copyFrom(RPC_RSP_LOG_MONEY_BILLING other)
		{
			this.reset();
		}
	}
	
	/// <summary>
	/// Request with seven values. On read, ticket, receipt, tx_id, sku and gold are required, and
	/// only table_id and user_currency may be missing at the end.
	/// </summary>
	public class RPC_REQ_CHECK_IAP_IOS : IMetaStruct
	{
		public RPC_REQ_CHECK_IAP_IOS()
		{
		}
		
		public static uint STATIC_CLASS_ID = 257744920u;
		
		public uint CLASS_ID()
		{
			return 257744920u;
		}
		
		public string CLASS_NAME()
		{
			return "RPC_REQ_CHECK_IAP_IOS";				
		}
		
		/// <summary>
		/// Sets all six strings to empty and gold to 0; table_id and user_currency keep these
		/// values when a read ends before them.
		/// </summary>
		public void reset()
		{
			this.ticket = string.Empty;
			this.receipt = string.Empty;
			this.tx_id = string.Empty;
			this.sku = string.Empty;
			this.gold = 0U;
			this.table_id = string.Empty;
			this.user_currency = string.Empty;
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
		
		/// <summary>
		/// Writes all seven values every time in this order: ticket, receipt, tx_id, sku, gold,
		/// table_id, user_currency.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteString(this.ticket)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.receipt)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.tx_id)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.sku)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteU32(this.gold)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.table_id)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(this.user_currency)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return MetaIoError.SUCCESS;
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Resets, then reads each field only if the one before it succeeded, passing the first
		/// error back through result.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			this.reset();
			MetaIoError metaIoError2 = reader.ReadString(ref this.ticket);
			metaIoError = metaIoError2;
			MetaIoError result;
			if (metaIoError2 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_IOS.ticket', " + metaIoError);
				result = metaIoError;
			}
			else
			{
				MetaIoError metaIoError3 = reader.ReadString(ref this.receipt);
				metaIoError = metaIoError3;
				if (metaIoError3 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_IOS.receipt', " + metaIoError);
					result = metaIoError;
				}
				else
				{
					MetaIoError metaIoError4 = reader.ReadString(ref this.tx_id);
					metaIoError = metaIoError4;
					if (metaIoError4 != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_IOS.tx_id', " + metaIoError);
						result = metaIoError;
					}
					else
					{
						MetaIoError metaIoError5 = reader.ReadString(ref this.sku);
						metaIoError = metaIoError5;
						if (metaIoError5 != MetaIoError.SUCCESS)
						{
							MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_IOS.sku', " + metaIoError);
							result = metaIoError;
						}
						else
						{
							// gold has no DATA_MISSING branch here, unlike in
							// RPC_REQ_CHECK_IAP_ANDROID, so input that stops after sku fails the
							// whole read.
							MetaIoError metaIoError6 = reader.ReadU32(ref this.gold);
							metaIoError = metaIoError6;
							if (metaIoError6 != MetaIoError.SUCCESS)
							{
								MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_IOS.gold', " + metaIoError);
								result = metaIoError;
							}
							else
							{
								// First optional field. If the data ends after gold, a warning is
								// logged and SUCCESS returned with table_id and user_currency
								// empty.
								MetaIoError metaIoError7 = reader.ReadString(ref this.table_id);
								metaIoError = metaIoError7;
								if (metaIoError7 != MetaIoError.SUCCESS)
								{
									if (metaIoError == MetaIoError.DATA_MISSING)
									{
										MetaHelper.LogWarn("Missing optional field'RPC_REQ_CHECK_IAP_IOS.table_id'");
										return MetaIoError.SUCCESS;
									}
									MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_IOS.table_id', " + metaIoError);
									result = metaIoError;
								}
								else
								{
									// Last optional field; a missing user_currency still gives
									// SUCCESS with all earlier fields as read.
									MetaIoError metaIoError8 = reader.ReadString(ref this.user_currency);
									metaIoError = metaIoError8;
									if (metaIoError8 != MetaIoError.SUCCESS)
									{
										if (metaIoError == MetaIoError.DATA_MISSING)
										{
											MetaHelper.LogWarn("Missing optional field'RPC_REQ_CHECK_IAP_IOS.user_currency'");
											return MetaIoError.SUCCESS;
										}
										MetaHelper.LogError("Failed read 'RPC_REQ_CHECK_IAP_IOS.user_currency', " + metaIoError);
										result = metaIoError;
									}
									else
									{
										result = MetaIoError.SUCCESS;
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		
		/// <summary>
		/// Seven, counting the two optional fields, since writeFields always writes them.
		/// </summary>
		public int getFieldsCount()
		{
			return 7;
		}
		
		/// <summary>
		/// Resets, then copies all seven fields from other.
		/// </summary>
		public void copyFrom(RPC_REQ_CHECK_IAP_IOS other)
		{
			this.reset();
			this.ticket = other.ticket;
			this.receipt = other.receipt;
			this.tx_id = other.tx_id;
			this.sku = other.sku;
			this.gold = other.gold;
			this.table_id = other.table_id;
			this.user_currency = other.user_currency;
		}
		
		public string ticket = string.Empty;

		public string receipt = string.Empty;
		
		public string tx_id = string.Empty;
		
		public string sku = string.Empty;
		
		public uint gold;
		
		public string table_id = string.Empty;
		
		public string user_currency = string.Empty;
	}
	
	/// <summary>
	/// Response carrying one signed 32-bit error, with the same layout as RPC_RSP_CHECK_IAP_ANDROID
	/// but its own class id.
	/// </summary>
	public class RPC_RSP_CHECK_IAP_IOS : IMetaStruct
	{
		public RPC_RSP_CHECK_IAP_IOS()
		{
		}
		
		public static uint STATIC_CLASS_ID = 51473546u;
		
		public uint CLASS_ID()
		{
			return 51473546u;
		}
		
		public string CLASS_NAME()
		{
			return "RPC_RSP_CHECK_IAP_IOS";
		}
		
		public void reset()
		{
			this.error = 0;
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
			if ((metaIoError = writer.WriteI32(this.error)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return MetaIoError.SUCCESS;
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
			return MetaIoError.SUCCESS;
		}
		
		/// <summary>
		/// Resets error to 0, then reads it with ReadI32. A failure is logged with the field name
		/// and returned, leaving error at 0.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			this.reset();
			MetaIoError metaIoError2 = reader.ReadI32(ref this.error);
			metaIoError = metaIoError2;
			MetaIoError result;
			if (metaIoError2 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_CHECK_IAP_IOS.error', " + metaIoError);
				result = metaIoError;
			}
			else
			{
				result = MetaIoError.SUCCESS;
			}
			return result;
		}
		
		public int getFieldsCount()
		{
			return 1;
		}
		
		/// <summary>
		/// Resets, then copies error from other.
		/// </summary>
		public void copyFrom(RPC_RSP_CHECK_IAP_IOS other)
		{
			this.reset();
			this.error = other.error;
		}
		
		public int error;
	}
}
