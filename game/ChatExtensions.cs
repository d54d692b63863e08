/*
 * Extension helpers for the network chat types. They give typed views of raw int fields, fill in
 * NetChatRoomId for global, private and guild rooms, and test or read its type, id and id2 fields.
 */
using System;

namespace game {
	public static class ChatExtensions
	{
		public static ChatEvent Type( this NetChatEvent ev )
		{
			return (ChatEvent)ev.code;
		}

		public static ChatMsgType Type( this NetChatMsg m )
		{
			return (ChatMsgType)m.type;
		}

		public static DateTime Time( this NetChatMsg m )
		{
			return m.time.ToDateTime();
		}


		public static ChatRoomType Type( this NetChatRoomId rid )
		{
			return (ChatRoomType)rid.type;
		}

		public static bool IsEqual( this NetChatRoomId rid, NetChatRoomId other_rid )
		{
			// Global rooms match on type alone, ignoring locale and partition; other room types
			// need both ids to match.
			return ( rid.type == other_rid.type ) && ( rid.Type() == ChatRoomType.Global || ( rid.id == other_rid.id && rid.id2 == other_rid.id2 ) );

		}

		/// <summary>
		/// Fills in and returns the id, so callers use the returned value, as
		/// Chat.EnterToGlobalRoom does. Here id holds the language and id2 the partition.
		/// </summary>
		public static NetChatRoomId InitGlobal( this NetChatRoomId rid, uint partition_id = 0 )
		{
			rid.type = (int)ChatRoomType.Global;
			rid.id = (uint)L.language;
			rid.id2 = partition_id;
			return rid;
		}

		public static NetChatRoomId InitPrivate( this NetChatRoomId rid, uint pid, uint other_pid )
		{
			rid.type = (int)ChatRoomType.Private;
			uint id1 = pid;
			uint id2 = other_pid;
			//id1 must be <= id2
			if( other_pid < pid )
			{
				// Sorting the pair makes both players build the same id: pids 5 and 3 give id 3
				// and id2 5 whichever order they are passed in.
				id1 = other_pid;
				id2 = pid;
			}

			rid.id = id1;
			rid.id2 = id2;			
			return rid;
		}


		public static NetChatRoomId InitGuild( this NetChatRoomId rid, uint gid )
		{
			rid.type = (int)ChatRoomType.Guild;
			rid.id = gid;
			rid.id2 = 0;
			return rid;
		}


		public static bool IsPartitioned( this NetChatRoomId rid )
		{
			// A global room with partition 0 counts as unpartitioned.
			return rid.Type() == ChatRoomType.Global && rid.id2 != 0;
		}

		public static bool IsPrivateWith( this NetChatRoomId rid, uint pid )
		{
			return rid.Type() == ChatRoomType.Private && ( rid.id == pid || rid.id2 == pid );
		}

		public static bool IsPrivate( this NetChatRoomId rid )
		{
			return rid.Type() == ChatRoomType.Private;
		}

		public static bool IsGlobal( this NetChatRoomId rid )
		{
			return rid.Type() == ChatRoomType.Global;
		}


		public static NetChatRoomId SetPartition( this NetChatRoomId rid, uint partition_id )
		{
			rid.id2 = partition_id;
			return rid;
		}

		public static uint GetPartition( this NetChatRoomId rid )
		{
			return rid.id2;
		}


		public static uint GetLocale( this NetChatRoomId rid )
		{
			return rid.id;
		}


		public static string Str( this NetChatRoomId rid )
		{
			return ((ChatRoomType)rid.type).ToString() + "," + rid.id + "," + rid.id2;
		}


		public static uint FindGlobalRoomPartition(this DataChatLastRooms data)
		{
			for (int i = 0; i < data.rooms.Count; i++)
			{
				var room = data.rooms[i];
				if (room.id.IsGlobal())
					return room.id.GetPartition();
			}
			// Returns the partition of the first global room, or 0 when there is none.
			return 0;
		}

	}

}
