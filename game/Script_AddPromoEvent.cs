/*
 * Carries a list of ConfPromoEvent entries for one script step and serializes it as the ScriptBase
 * fields followed by a nested array of events. write and read wrap writeFields and readFields in
 * an outer array. Each event is written and read through MetaHelper.writeGeneric and readGeneric,
 * which handle the element type themselves. reset empties the list, creating it if it is null, and
 * it runs at the start of readFields and copyFrom, so both of them replace existing events rather
 * than append to them.
 */
using System;
using System.Collections.Generic;
using msgpack;

namespace game {
	public class Script_AddPromoEvent : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)199817663U;

		/// <summary>
		/// reset never leaves this null, and both read and copy add to this same list instance.
		/// </summary>
		public List<ConfPromoEvent> events = new List<ConfPromoEvent>();

		public Script_AddPromoEvent()
		{
		}

		
		public uint CLASS_ID()
		{
			return 199817663U;
		}

		public string CLASS_NAME()
		{
			return "Script_AddPromoEvent";
		}
		
		public  void reset()
		{
			base.reset();
			if (events == null) {
				this.events = new List<ConfPromoEvent>();
			}
			this.events.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = writer.BeginArray(getFieldsCount());
			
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
			
			if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
				return err;
			}

			// A null list is written as an array of length 0, so readers see the same shape as
			// they would for an empty list.
			if ((err = writer.BeginArray(this.events == null ? 0 : this.events.Count)) != MetaIoError.SUCCESS) {
				return err;
			}

			for (int i = 0; this.events != null && i < this.events.Count; i++) {
				if ((err = MetaHelper.writeGeneric(writer, this.events[i])) != MetaIoError.SUCCESS) {
					return err;
				}
			}

			if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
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
			
			err = readFields(reader);
			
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
			
			reset();
			
			var errBase = base.readFields(reader);
			err = errBase;
			
			if (errBase != MetaIoError.SUCCESS) {
				return err;
			}
			var errevents = reader.BeginArray();
			err = errevents;
			if (errevents != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_AddPromoEvent.events.BeginArray', " + err);
				return err;
			}
			
			// The element count comes from the array header. Capacity only grows: a header of 5
			// with Capacity 0 sets it to 5 before any Add.
			int tmp0size = 0;
			
			err = reader.GetArraySize(ref tmp0size);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}
			
			if (events.Capacity < tmp0size) {
				events.Capacity = tmp0size;
			}
			
			// The post-decrement runs the body exactly tmp0size times; a size of 3 iterates with
			// 3, 2 and 1, and a size of 0 skips the loop.
			while (0 < tmp0size--) {
				ConfPromoEvent tmp0 = new ConfPromoEvent();
				// Reading stops at the first element that fails or comes back null, and the events
				// already added stay in the list.
				tmp0 = (ConfPromoEvent)MetaHelper.readGeneric(reader, ref err);
				if (err != MetaIoError.SUCCESS || tmp0 == null) {
					return err;
				}
				
				events.Add(tmp0);
			}
			
			var errEvents = reader.EndArray();
			err = errEvents;
			if (errEvents != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_AddPromoEvent.events.EndArray', " + err);
				return err;
			}

			return err;
		}


		public int getFieldsCount()
		{
			return 1;
		}
		
		
		/// <summary>
		/// Each source event is copied into a new ConfPromoEvent through copyFrom rather than being
		/// shared; a null source list leaves this list empty.
		/// </summary>
		public void copyFrom(Script_AddPromoEvent other)
		{
			reset();
			base.copyFrom(other);
			for (int i = 0; other.events != null && i < other.events.Count; i++) {
				var tmp0 = new ConfPromoEvent();
				tmp0.copyFrom(other.events[i]);
				this.events.Add(tmp0);
			}
		}
	}
}
