/*
 * Chat client over a WebSocket. Calls such as Login, Enter and Say only queue messages. The Run
 * coroutine sends each queued message as a MsgPack array of class id and body, but only while the
 * socket is open. Socket callbacks arrive on other threads and push connection events and raw
 * frames into a thread queue. Run drains that queue each frame, decodes the frames and dispatches
 * them to the OnEvent, OnMessage, OnPrivates and OnRoomEnter callbacks. Init must run before Run,
 * and reconnection after a close is driven by a shared timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using Debug = UnityEngine.Debug;
using System.Collections;


namespace game {
	public class Chat
	{
		public delegate void ChatEventCb( NetChatEvent ev );
		public ChatEventCb OnEvent;
		public delegate void OnRoomEnterCb( NetChatRoomId rid, List<NetChatMsg> hist );
		public OnRoomEnterCb OnRoomEnter;
		public delegate void ChatMessageCb( NetChatRoomId rid, NetChatMsg m );
		public ChatMessageCb OnMessage;
		public delegate void ChatPrivatesCb( List<NetChatMsg> items );
		public ChatPrivatesCb OnPrivates;

		bool quit = false;

		string uri;
		System.IO.MemoryStream wstream;
		MsgPackDataWriter writer;
		System.IO.MemoryStream rstream;
		MsgPackDataReader reader;

		WebSocketSharp.WebSocket ws;

		//next connect in, sec
		const float AUTO_RECONNECT_TIME = 5;
		/// <summary>
		/// This is -1 while idle or connecting, 0 once the socket has opened, and a positive
		/// countdown in seconds after a close. Run flushes outgoing only at exactly 0 and
		/// reconnects once the countdown drops to zero or below.
		/// </summary>
		float reconnect_retry_timer = -1;
			
		/// <summary>
		/// Messages queued by the public request methods and sent in order by Run, so calls made
		/// before the socket opens wait here.
		/// </summary>
		List<IMetaStruct> outgoing = new List<IMetaStruct>();

		struct WS_Data
		{
			public ChatEvent evt;
			public byte[] data;
		}
		/// <summary>
		/// Carries socket callbacks to the coroutine; an entry with null data is a connection
		/// event, otherwise it is a raw frame.
		/// </summary>
		ThreadQueue<WS_Data> incoming = new ThreadQueue<WS_Data>();

		/// <summary>
		/// Must run before Run, since Connect and the send and receive paths use the uri, streams
		/// and codec set up here.
		/// </summary>
		public void Init( string uri )
		{
			this.uri = uri;
			wstream = new System.IO.MemoryStream();
			writer = new MsgPackDataWriter( wstream );
			rstream = new System.IO.MemoryStream();
			reader = new MsgPackDataReader( rstream );
		}

		const string PREFS_KEY = "chat_rooms_";
		public static bool LoadRoomsHistory(ref DataChatLastRooms data)
		{
			// History is stored per player under a key built from G.self.player.id; a parse error
			// and an exception both return false.
			string s = PlayerPrefs.GetString(PREFS_KEY+G.self.player.id);
			try
			{
				var err = StateHelper.LoadFromString<DataChatLastRooms>(ref data, s);
				return GameExtensions.isOK( err );
			}
			catch( Exception )
			{
			}
			return false;
		}

		public static bool SaveRoomsHistory( DataChatLastRooms data )
		{
			string s;
			var err = StateHelper.SaveToString<DataChatLastRooms>(data, out s);
			if( !GameExtensions.isOK( err ) )
			{
				return false;
			}
			PlayerPrefs.SetString( PREFS_KEY+G.self.player.id, s );
			return true;
		}


		void Connect()
		{
			reconnect_retry_timer = -1;

			ws = new WebSocketSharp.WebSocket( uri );
			ws.Log.Level = WebSocketSharp.LogLevel.Trace;
			ws.OnOpen += WS_OnOpen;
			ws.OnMessage += WS_OnMessage;
			ws.OnError	+= WS_OnError;
			ws.OnClose +=  WS_OnClose;

			ws.ConnectAsync();
		}

		public void Stop()
		{
			// Runs once, because the quit flag makes later calls return early. The handlers are
			// detached first, so the close does not start a reconnect countdown.
			if( ws == null || quit == true )
				return;
			quit = true;

			reconnect_retry_timer = -1;
			ws.OnOpen -= WS_OnOpen;
			ws.OnMessage -= WS_OnMessage;
			ws.OnError	-= WS_OnError;
			ws.OnClose -=  WS_OnClose;

			ws.CloseAsync();
		}


		void DispatchIncoming( IMetaStruct m )
		{
			if( m is NetChatEvent )
			{
				NetChatEvent ev = m as NetChatEvent;

				if( OnEvent != null )
					OnEvent( ev );
				return;
			}
			if( m is NetChatMsg )
			{
				NetChatMsg message = m as NetChatMsg;
				if( OnMessage != null )
					OnMessage( message.room, message );
				return;
			}
			if( m is NetChatPrivates )
			{
				if( OnPrivates != null )
					OnPrivates( (m as NetChatPrivates).items );
				return;
			}
			if( m is NetChatRoomInfo )
			{
				NetChatRoomInfo ri = m as NetChatRoomInfo;
				if( OnRoomEnter != null )
					OnRoomEnter( ri.room, ri.history );
			}
		}


		public IEnumerator Run()
		{
			Connect();

			quit = false;
			
			while( !quit )
			{
				if( reconnect_retry_timer > 0 )
				{
					reconnect_retry_timer -= Time.deltaTime;
					if( reconnect_retry_timer <= 0 )
						Connect();
				}
				
				if( reconnect_retry_timer == 0 )
					while( outgoing.Count > 0 )
					{
						IMetaStruct m = outgoing[0];
						outgoing.RemoveAt( 0 );
						WS_Send( m );
					}
				
				WS_Data wd;
				// Null-data entries become a NetChatEvent whose code is the ChatEvent value, such
				// as Connected or Disconnected.
				while( incoming.TryGet( out wd ) )
				{
					if( wd.data != null )
						WS_Recv( wd.data );
					else
						if( OnEvent != null )
						OnEvent( new NetChatEvent(){ code = (int)wd.evt } );
				}

				yield return null;
			}

		}


		public void Login( uint pid, string nick )
		{
			var m = new NetChatLogin();
			m.pid = pid;
			m.nick = nick;

			outgoing.Add( m );
		}

		public void Logout()
		{
			var m = new NetChatLogout();

			outgoing.Add( m );
		}

		public void EnterToGlobalRoom( uint partition_id = 0 )
		{
			NetChatRoomId rid = new NetChatRoomId().InitGlobal();
			rid = rid.SetPartition( partition_id );

			Enter( rid );
		}

		public void Enter( NetChatRoomId rid )
		{
			var m = new NetChatRoomEnter();
			m.room = rid;

			outgoing.Add( m );
		}

		public void Exit( NetChatRoomId rid )
		{
			var m = new NetChatRoomExit();
			m.room = rid;

			outgoing.Add( m );
		}


		public void Say( NetChatRoomId rid, string msg )
		{
			var m = new NetChatMsg();
			m.room = rid;
			m.msg = msg;

			outgoing.Add( m );
		}

		public void CheckPrivates( bool extract )
		{
			NetChatCheckPrivates m = new NetChatCheckPrivates();
			// The mode is 2 when extract is true and 1 otherwise; the request goes out with the
			// next flush.
			m.mode = (byte)( extract ? 2 : 1 );

			outgoing.Add( m );
		}


		bool WS_Send( IMetaStruct m, System.Action<bool> completed = null )
		{
			// The same write stream is reused for every message, so it is emptied and rewound
			// before encoding.
			wstream.SetLength(0);
			wstream.Position = 0;
			writer.reset( wstream );

			MetaIoError err = MetaIoError.OK;

			// Each step runs only while err is still OK, so the first failure is kept and nothing
			// is sent.
			err = err != MetaIoError.OK ? err : writer.BeginArray( 2 );

			err = err != MetaIoError.OK ? err : writer.WriteU32( m.CLASS_ID() );

			err = err != MetaIoError.OK ? err : m.write( writer );
			
			err = err != MetaIoError.OK ? err : writer.EndArray();

			if( err != MetaIoError.OK )
			{
				return false;
			}

			ws.SendAsync( wstream.ToArray(), completed );
			return true;
		}


		void WS_OnOpen( object a, EventArgs e )
		{
			// Setting 0 lets Run start flushing the outgoing queue on its next frame.
			reconnect_retry_timer = 0;

			incoming.Add( new WS_Data(){ evt = ChatEvent.Connected, data = null } );
		}


		void WS_OnError( object a, WebSocketSharp.ErrorEventArgs e )
		{
		}

		void WS_OnMessage( object a, WebSocketSharp.MessageEventArgs e )
		{
			if( e.RawData == null )
			{
				return;
			}

			//publish into main thread
			incoming.Add( new WS_Data(){ data = e.RawData } );
		}


		void WS_OnClose( object a, WebSocketSharp.CloseEventArgs e )
		{
			// Starts the countdown in Run; after AUTO_RECONNECT_TIME seconds, Connect opens a
			// fresh socket.
			reconnect_retry_timer = AUTO_RECONNECT_TIME;
			incoming.Add( new WS_Data(){ evt = ChatEvent.Disconnected, data = null } );
		}


		void WS_Recv( byte[] data )
		{
			// The frame is copied into the reused read stream, replacing the previous one, and the
			// stream is rewound for reading.
			rstream.SetLength( 0 );
			rstream.Write( data, 0, data.Length );
			rstream.Position = 0;

			reader.reset( rstream );

			MetaIoError err = MetaIoError.OK;


			uint class_id = 0;
			err = err != MetaIoError.OK ? err : reader.BeginArray();
			err = err != MetaIoError.OK ? err : reader.ReadU32( ref class_id );

			if( err != MetaIoError.OK )
				return;

			// The class id picks which message type is created; unknown ids and body read errors
			// are logged and the frame is dropped.
			IMetaStruct m = AutogenBundle.createById( (int)class_id );
			if( m == null )
			{
				Debug.LogWarning("Unknown Chat msg: "+class_id);
				return;
			}

			err = err != MetaIoError.OK ? err : m.read( reader );

			if( err != MetaIoError.OK )
			{
				Debug.LogWarning("Failed to read "+class_id);
				return;
			}

			DispatchIncoming( m );
		}

	}
}
