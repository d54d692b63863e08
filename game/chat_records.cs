/*
 * Holds chat records that are written to and read from a stream: a list of private messages, one
 * chat room entry and a list of recent rooms. Each type writes itself as one array whose length is
 * getFieldsCount. writeFields emits the bare fields in a fixed order, and readFields consumes them
 * in the same order after reset has cleared the object. The list types nest each element's own
 * write and read, so DataChatLastRooms calls DataChatRoom.read once per entry. copyFrom resets the
 * target and then builds new elements from the source.
 */
using cry;
using System;
using System.Collections.Generic;

namespace game
{
	public class NetChatPrivates : IMetaStruct
	{
		/// <summary>
		/// Matches the number CLASS_ID returns, as in every type of this file; change both
		/// together.
		/// </summary>
		public static uint STATIC_CLASS_ID = 179629796U;
		public List<NetChatMsg> items = new List<NetChatMsg>();
		
		public uint CLASS_ID()
		{
			return 179629796U;
		}
		
		public string CLASS_NAME()
		{
			return "NetChatPrivates";
		}
		
		/// <summary>
		/// Keeps the existing list object and its capacity, replacing it only when null, so
		/// repeated reads can reuse storage already grown.
		/// </summary>
		public void reset()
		{
			if(this.items == null)
				this.items = new List<NetChatMsg>();
			this.items.Clear();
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
		
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// A null list is written as an array of count 0, so after a round trip through
			// readFields it comes back as an empty list, not null.
			if((err = writer.BeginArray((this.items != null) ? this.items.Count : 0)) != MetaIoError.SUCCESS) return err;
			for(int i0 = 0;(this.items != null && i0 < this.items.Count); ++i0)
			{
				if((err = this.items[i0].write(writer)) != MetaIoError.SUCCESS) return err;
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
		
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// Clearing first means a failed read leaves only the messages decoded before the
			// failure: if the third of five fails, two remain in items and the error is returned.
			this.reset();
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'NetChatPrivates.items.BeginArray', " + err);
				return err;
			}
			
			int itemsCount = 0;
			if((err = reader.GetArraySize(ref itemsCount)) != MetaIoError.SUCCESS) return err;
			// Capacity is only ever raised, never lowered, to the count read from the stream. With
			// a count of 3 it becomes at least 3, and the loop below runs three times, counting
			// the value down to 0.
			if(this.items.Capacity < itemsCount) this.items.Capacity = itemsCount;
			for(; itemsCount > 0; --itemsCount)
			{
				NetChatMsg itemsIter = new NetChatMsg();
				if((err = itemsIter.read(reader)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'NetChatPrivates.items.[]', " + err);
					return err;
				}
				this.items.Add(itemsIter);
			}
			
			if((err = reader.EndArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'NetChatPrivates.items.EndArray', " + err);
				return err;
			}

			return err;
		}
			
		/// <summary>
		/// One entry: the whole items list is a single nested array.
		/// </summary>
		public int getFieldsCount()
		{
			return 1;
		}
		
		/// <summary>
		/// Each message is a new NetChatMsg filled by its own copyFrom, so the two lists do not
		/// share message objects.
		/// </summary>
		public void copyFrom(NetChatPrivates other)
		{
			this.reset();
			for(int i0 = 0;(other.items != null && i0 < other.items.Count); ++i0)
			{
				NetChatMsg copyFromTmp0 = new NetChatMsg();
				copyFromTmp0.copyFrom(other.items[i0]);
				this.items.Add(copyFromTmp0);
			}
		}
		
	}
	/// <summary>
	/// As a struct, a DataChatRoom is copied on assignment and when stored in or taken from a List.
	/// Fields of rooms[i] in DataChatLastRooms therefore cannot be assigned in place; copy the
	/// element out, change it and store it back.
	/// </summary>
	public struct DataChatRoom : IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 235458520U;
		public NetChatRoomId id;
		public string label;
		public uint time;
		public byte has_new;
		
		public uint CLASS_ID()
		{
			return 235458520U;
		}
		
		public string CLASS_NAME()
		{
			return "DataChatRoom";
		}
		
		public void reset()
		{
			this.id = new NetChatRoomId();
			this.id.reset();
			this.label = String.Empty;
			this.time = 0U;
			this.has_new = 0;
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
		/// Order on the wire is id, label, time, has_new; readFields must read them in exactly this
		/// order.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			if((err = this.id.write(writer)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteString(this.label)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteU32(this.time)) != MetaIoError.SUCCESS) return err;
			
			if((err = writer.WriteU8(this.has_new)) != MetaIoError.SUCCESS) return err;
			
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
		
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			this.reset();
			if((err = this.id.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'DataChatRoom.id', " + err);
				return err;
			}
			if((err = reader.ReadString(ref this.label)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'DataChatRoom.label', " + err);
				return err;
			}
			if((err = reader.ReadU32(ref this.time)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'DataChatRoom.time', " + err);
				return err;
			}
			// has_new is the only field here whose absence is tolerated. A DATA_MISSING result
			// logs a warning and returns SUCCESS with has_new still 0 from reset, so such a record
			// reads with has_new = 0. Any other error, or a failure on id, label or time, fails
			// the read.
			if((err = reader.ReadU8(ref this.has_new)) != MetaIoError.SUCCESS)
			{
				if(err == MetaIoError.DATA_MISSING)
				{
					MetaHelper.LogWarn("Missing optional field'DataChatRoom.has_new'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError("Failed read 'DataChatRoom.has_new', " + err);
				return err;
			}
			
			return err;
		}
			
		public int getFieldsCount()
		{
			return 4;
		}
		
		/// <summary>
		/// On a struct this fills the copy it is called on; DataChatLastRooms.copyFrom fills a
		/// local and then adds it, which stores another copy in the list.
		/// </summary>
		public void copyFrom(DataChatRoom other)
		{
			this.reset();
			this.id.copyFrom(other.id);
			this.label = other.label;
			this.time = other.time;
			this.has_new = other.has_new;
		}
	}
	public class DataChatLastRooms : IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 252568145U;
		public List<DataChatRoom> rooms = new List<DataChatRoom>();
		
		public uint CLASS_ID()
		{
			return 252568145U;
		}
		
		public string CLASS_NAME()
		{
			return "DataChatLastRooms";
		}
		
		public void reset()
		{
			if(this.rooms == null)
				this.rooms = new List<DataChatRoom>();
			this.rooms.Clear();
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
		
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			if((err = writer.BeginArray((this.rooms != null) ? this.rooms.Count : 0)) != MetaIoError.SUCCESS) return err;
			for(int i0 = 0;(this.rooms != null && i0 < this.rooms.Count); ++i0)
			{
				if((err = this.rooms[i0].write(writer)) != MetaIoError.SUCCESS) return err;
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
		
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			this.reset();
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'DataChatLastRooms.rooms.BeginArray', " + err);
				return err;
			}
			
			int roomsCount = 0;
			if((err = reader.GetArraySize(ref roomsCount)) != MetaIoError.SUCCESS) return err;
			if(this.rooms.Capacity < roomsCount) this.rooms.Capacity = roomsCount;
			for(; roomsCount > 0; --roomsCount)
			{
				// Read into a fresh local and added only afterwards; on a failed read the method
				// returns before Add, so a partly read room is never stored.
				DataChatRoom roomsIter = new DataChatRoom();
				if((err = roomsIter.read(reader)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'DataChatLastRooms.rooms.[]', " + err);
					return err;
				}
				this.rooms.Add(roomsIter);
			}
			
			if((err = reader.EndArray()) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'DataChatLastRooms.rooms.EndArray', " + err);
				return err;
			}

			return err;
		}
			
		public int getFieldsCount()
		{
			return 1;
		}
		
		/// <summary>
		/// reset comes first, so copying into a list that already holds rooms replaces them instead
		/// of appending.
		/// </summary>
		public void copyFrom(DataChatLastRooms other)
		{
			this.reset();
			for(int i0 = 0;(other.rooms != null && i0 < other.rooms.Count); ++i0)
			{
				DataChatRoom copyFromTmp0 = new DataChatRoom();
				copyFromTmp0.copyFrom(other.rooms[i0]);
				this.rooms.Add(copyFromTmp0);
			}
		}
		
	}
}
