// Stand-in for the game's chat server: WebSocket on 127.0.0.1, binary frames [class id, record] of the game's NetChat* records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using game;

namespace server
{
	/// <summary>
	/// Login, rooms entered and left (each with its last HISTORY messages), messages broadcast to the room,
	/// private messages kept for an absent player until he checks them. WebSockets of System.Net's HttpListener.
	/// </summary>
	public class ChatServer : IDisposable
	{
		public const int HISTORY = 50;
		public const string PATH = "/chat";

		public readonly int port;
		HttpListener listener;

		class Room
		{
			public List<NetChatMsg> history = new List<NetChatMsg>();
			public List<Session> members = new List<Session>();
		}
		readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
		readonly Dictionary<uint, List<NetChatMsg>> privates = new Dictionary<uint, List<NetChatMsg>>();
		readonly Dictionary<uint, Session> online = new Dictionary<uint, Session>();
		readonly List<Session> sessions = new List<Session>();

		class Session
		{
			public WebSocket ws;
			public uint pid;
			public string nick;
			Task sending = Task.CompletedTask;

			/// <summary>
			/// Frames go out in the order they are posted.
			/// </summary>
			public void Post(IMetaStruct m)
			{
				var stream = new MemoryStream();
				var writer = new MsgPackDataWriter(stream);
				writer.BeginArray(2);
				writer.WriteU32(m.CLASS_ID());
				m.write(writer);
				writer.EndArray();
				var data = new ArraySegment<byte>(stream.ToArray());
				lock (this)
					sending = sending.ContinueWith(_ => ws.SendAsync(data, WebSocketMessageType.Binary, true, CancellationToken.None)).Unwrap();
			}
		}

		public ChatServer(int port)
		{
			this.port = port;
		}

		public string Uri { get { return "ws://127.0.0.1:" + port + PATH; } }

		public bool IsOnline(uint pid)
		{
			lock (this)
				return online.ContainsKey(pid);
		}

		public void Start()
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(Accept);
		}

		public void Stop()
		{
			if (listener == null)
				return;
			listener.Close();
			listener = null;
			lock (this)
				foreach (var s in sessions)
					s.ws.Abort();
		}

		public void Dispose()
		{
			Stop();
		}

		async Task Accept()
		{
			var l = listener;
			while (true)
			{
				HttpListenerContext ctx;
				try { ctx = await l.GetContextAsync(); }
				catch (Exception) { return; }
				if (ctx.Request.Url.AbsolutePath != PATH || !ctx.Request.IsWebSocketRequest)
				{
					ctx.Response.StatusCode = 404;
					ctx.Response.Close();
					continue;
				}
				_ = Serve(ctx);
			}
		}

		async Task Serve(HttpListenerContext ctx)
		{
			var s = new Session();
			try
			{
				s.ws = (await ctx.AcceptWebSocketAsync(null)).WebSocket;
				lock (this)
					sessions.Add(s);
				var buf = new byte[16 * 1024];
				var msg = new MemoryStream();
				while (s.ws.State == WebSocketState.Open)
				{
					var r = await s.ws.ReceiveAsync(new ArraySegment<byte>(buf), CancellationToken.None);
					if (r.MessageType == WebSocketMessageType.Close)
					{
						await s.ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
						break;
					}
					msg.Write(buf, 0, r.Count);
					if (!r.EndOfMessage)
						continue;
					Receive(s, msg.ToArray());
					msg.SetLength(0);
				}
			}
			catch (Exception)
			{
			}
			Leave(s);
			lock (this)
				sessions.Remove(s);
		}

		static string Key(NetChatRoomId r)
		{
			return r.type + "," + r.id + "," + r.id2;
		}

		static bool MayEnter(Session s, NetChatRoomId r)
		{
			return r.type != (byte)ChatRoomType.Private || r.id == s.pid || r.id2 == s.pid;
		}

		void Receive(Session s, byte[] data)
		{
			var reader = new MsgPackDataReader(new MemoryStream(data));
			uint class_id = 0;
			if (reader.BeginArray() != MetaIoError.SUCCESS || reader.ReadU32(ref class_id) != MetaIoError.SUCCESS)
				return;
			IMetaStruct m = AutogenBundle.createById((int)class_id);
			if (m == null || m.read(reader) != MetaIoError.SUCCESS)
				return;
			Console.WriteLine("chat-server: " + m.GetType().Name + " from " + (m is NetChatLogin ? ((NetChatLogin)m).nick + " (" + ((NetChatLogin)m).pid + ")" : s.nick + " (" + s.pid + ")") + (m is NetChatMsg ? ": " + ((NetChatMsg)m).msg : string.Empty));
			lock (this)
				Dispatch(s, m);
		}

		void Dispatch(Session s, IMetaStruct m)
		{
			if (m is NetChatLogin)
			{
				var login = (NetChatLogin)m;
				Leave(s);
				s.pid = login.pid;
				s.nick = login.nick;
				online[s.pid] = s;
				s.Post(new NetChatEvent { code = (int)ChatEvent.LoggedIn, arg = s.pid });
				return;
			}
			// Everything else needs a login.
			if (s.pid == 0)
				return;
			if (m is NetChatLogout)
			{
				Leave(s);
			}
			else if (m is NetChatRoomEnter)
			{
				var rid = ((NetChatRoomEnter)m).room;
				if (!MayEnter(s, rid))
					return;
				Room room;
				if (!rooms.TryGetValue(Key(rid), out room))
					rooms[Key(rid)] = room = new Room();
				if (!room.members.Contains(s))
					room.members.Add(s);
				var info = new NetChatRoomInfo();
				info.room = rid;
				info.history.AddRange(room.history);
				s.Post(info);
			}
			else if (m is NetChatRoomExit)
			{
				Room room;
				if (rooms.TryGetValue(Key(((NetChatRoomExit)m).room), out room))
					room.members.Remove(s);
			}
			else if (m is NetChatMsg)
			{
				var msg = (NetChatMsg)m;
				Room room;
				if (!rooms.TryGetValue(Key(msg.room), out room) || !room.members.Contains(s))
					return;
				msg.pid = s.pid;
				msg.nick = s.nick;
				msg.time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				room.history.Add(msg);
				if (room.history.Count > HISTORY)
					room.history.RemoveAt(0);
				for (int i = 0; i < room.members.Count; ++i)
					room.members[i].Post(msg);
				if (msg.room.type == (byte)ChatRoomType.Private)
					KeepPrivate(room, msg);
			}
			else if (m is NetChatCheckPrivates)
			{
				List<NetChatMsg> items;
				if (!privates.TryGetValue(s.pid, out items) || items.Count == 0)
					return;
				if (((NetChatCheckPrivates)m).mode == 2)
				{
					var answer = new NetChatPrivates();
					answer.items.AddRange(items);
					items.Clear();
					s.Post(answer);
				}
				else
					s.Post(new NetChatEvent { code = (int)ChatEvent.NewPrivateNotification, arg = (uint)items.Count });
			}
		}

		/// <summary>
		/// A private message whose addressee is not in the room waits for him; if he is online he is told.
		/// </summary>
		void KeepPrivate(Room room, NetChatMsg msg)
		{
			uint to = msg.room.id == msg.pid ? msg.room.id2 : msg.room.id;
			if (room.members.Exists(x => x.pid == to))
				return;
			List<NetChatMsg> items;
			if (!privates.TryGetValue(to, out items))
				privates[to] = items = new List<NetChatMsg>();
			items.Add(msg);
			Session other;
			if (online.TryGetValue(to, out other))
				other.Post(new NetChatEvent { code = (int)ChatEvent.NewPrivateNotification, arg = (uint)items.Count });
		}

		void Leave(Session s)
		{
			lock (this)
			{
				foreach (var room in rooms.Values)
					room.members.Remove(s);
				Session cur;
				if (online.TryGetValue(s.pid, out cur) && cur == s)
					online.Remove(s.pid);
				s.pid = 0;
			}
		}
	}
}
