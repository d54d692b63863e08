// Stand-in for the game's RPC server: HTTP on 127.0.0.1, reads [code, request] and answers [code, response] with the game's own records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using game;

namespace server
{
	/// <summary>
	/// POST /rpc: one RPC (codes from game.RpcCode); an unknown code or a refused call answers [-1, message].
	/// POST /s/: analytics lines, kept in stats. GET /any/path: a file under files_root (DLC bundles, extra configs).
	/// Players are the ones a test or the host added; IAP checks are refused, the purchase being unpaid;
	/// wall posts (friend invites) are kept until their recipient syncs; pendings and banned players are
	/// the ones a test added, or those files_root's pendings.txt and banned.txt list at Start; the social
	/// ids players save are kept.
	/// </summary>
	public class RpcServer : IDisposable
	{
		public const int ERROR_CODE = -1;
		public const int IAP_UNPAID = 1;
		/// <summary>
		/// IAP checks answer unpaid unless a test's own call sets this.
		/// </summary>
		public bool iap_paid;

		public readonly int port;
		public string files_root;
		public readonly List<DataPlayer> players = new List<DataPlayer>();
		public readonly List<DataItem> equipment = new List<DataItem>();
		public readonly Dictionary<string, string> push_tokens = new Dictionary<string, string>();
		public readonly List<DataPending> pendings = new List<DataPending>();
		public readonly List<string> stats = new List<string>();
		public readonly List<DataWall> wall = new List<DataWall>();
		public readonly HashSet<uint> banned = new HashSet<uint>();
		/// <summary>
		/// ticket -> the social id its player saved last (RPC_SAVE_SOC_ID).
		/// </summary>
		public readonly Dictionary<string, string> soc_ids = new Dictionary<string, string>();
		readonly HashSet<string> payloads = new HashSet<string>();
		uint wall_ids;

		HttpListener listener;
		Thread thread;

		public RpcServer(int port, string files_root = null)
		{
			this.port = port;
			this.files_root = files_root;
		}

		public string Url { get { return "http://127.0.0.1:" + port + "/rpc"; } }

		public void Start()
		{
			LoadFiles();
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			thread = new Thread(Run) { IsBackground = true, Name = "rpc-server" };
			thread.Start();
		}

		public void Stop()
		{
			if (listener == null)
				return;
			listener.Close();
			listener = null;
		}

		public void Dispose()
		{
			Stop();
		}

		public void AddPlayer(DataPlayer p, params DataItem[] equip)
		{
			lock (this)
			{
				players.RemoveAll(x => x.id == p.id);
				equipment.RemoveAll(x => x.player_id == p.id);
				players.Add(p);
				equipment.AddRange(equip);
			}
		}

		/// <summary>
		/// files_root/pendings.txt: one pending a line, "player_id stock amount" (the stock a config key
		/// such as @stock/gold, or its id); files_root/banned.txt: one banned player id a line.
		/// </summary>
		void LoadFiles()
		{
			if (files_root == null)
				return;
			var file = Path.Combine(files_root, "pendings.txt");
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
				{
					var f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
					if (f.Length < 3)
						continue;
					var p = new DataPending();
					p.reset();
					p.id = (uint)pendings.Count + 1;
					p.player_id = uint.Parse(f[0]);
					p.proto_id = f[1].StartsWith("@") ? Configs.ID(f[1]) : uint.Parse(f[1]);
					p.amount = uint.Parse(f[2]);
					p.ctime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					pendings.Add(p);
				}
			file = Path.Combine(files_root, "banned.txt");
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
					if (line.Trim().Length > 0)
						banned.Add(uint.Parse(line.Trim()));
		}

		/// <summary>
		/// The game's ticket is its player's id.
		/// </summary>
		static uint PlayerOf(string ticket)
		{
			uint id;
			return uint.TryParse(ticket, out id) ? id : 0;
		}

		void Run()
		{
			var l = listener;
			while (l.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = l.GetContext(); }
				catch (Exception) { return; }
				try { Serve(ctx); }
				// The answer fails too where the client or the server went away meanwhile.
				catch (Exception e) { Console.Error.WriteLine("rpc-server: " + e); try { ctx.Response.StatusCode = 500; } catch (Exception) { } }
				try { ctx.Response.Close(); } catch (Exception) { }
			}
		}

		void Serve(HttpListenerContext ctx)
		{
			var path = ctx.Request.Url.AbsolutePath;
			byte[] answer = null;
			if (ctx.Request.HttpMethod == "POST")
			{
				var body = new MemoryStream();
				ctx.Request.InputStream.CopyTo(body);
				if (path == "/rpc")
					lock (this) answer = Call(body.ToArray());
				else if (path == "/s/")
				{
					var text = System.Text.Encoding.ASCII.GetString(body.ToArray());
					lock (stats) stats.Add(text);
					foreach (var line in text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
						Console.WriteLine("rpc-server: analytics " + line);
					answer = new byte[0];
				}
			}
			else if (files_root != null)
			{
				var file = Path.Combine(files_root, Uri.UnescapeDataString(path).TrimStart('/'));
				if (File.Exists(file))
					answer = File.ReadAllBytes(file);
			}
			if (answer == null)
			{
				ctx.Response.StatusCode = 404;
				return;
			}
			ctx.Response.ContentLength64 = answer.Length;
			ctx.Response.OutputStream.Write(answer, 0, answer.Length);
		}

		/// <summary>
		/// One RPC: [code, request] in, [code, response] or [-1, message] out.
		/// </summary>
		public byte[] Call(byte[] body)
		{
			var reader = new MsgPackDataReader(new MemoryStream(body));
			int code = 0;
			string error = "bad request";
			IMetaStruct rsp = null;
			if (reader.BeginArray() == MetaIoError.SUCCESS && reader.ReadI32(ref code) == MetaIoError.SUCCESS)
				rsp = Handle(code, reader, ref error);

			var stream = new MemoryStream();
			var writer = new MsgPackDataWriter(stream);
			writer.BeginArray(2);
			if (rsp != null)
			{
				writer.WriteI32(code);
				rsp.write(writer);
			}
			else
			{
				writer.WriteI32(ERROR_CODE);
				writer.WriteString(error);
			}
			writer.EndArray();
			return stream.ToArray();
		}

		/// <summary>
		/// Reads the request and prints a line for it: the RPC's name (RPC_REQ_<name>) and the player's ticket.
		/// </summary>
		static T Read<T>(IDataReader reader) where T : IMetaStruct, new()
		{
			var req = new T();
			if (req.read(reader) != MetaIoError.SUCCESS)
				return default(T);
			Console.WriteLine("rpc-server: " + typeof(T).Name.Substring("RPC_REQ_".Length) + " from player " + typeof(T).GetField("ticket")?.GetValue(req));
			return req;
		}

		IMetaStruct Handle(int code, IDataReader reader, ref string error)
		{
			switch (code)
			{
			case RpcCode.REGISTER_PUSH_TOKEN:
			{
				var req = Read<RPC_REQ_REGISTER_PUSH_TOKEN>(reader);
				if (req == null)
					return null;
				push_tokens[req.ticket] = req.device_token;
				return new RPC_RSP_REGISTER_PUSH_TOKEN();
			}
			case RpcCode.GET_PLAYERS_INFO_BY_IDS:
			{
				var req = Read<RPC_REQ_GET_PLAYERS_INFO_BY_IDS>(reader);
				if (req == null)
					return null;
				var rsp = new RPC_RSP_GET_PLAYERS_INFO_BY_IDS();
				AddPlayers(p => req.player_ids.Contains(p.id), int.MaxValue, rsp.players, rsp.equip_players);
				return rsp;
			}
			case RpcCode.GET_PLAYERS_INFO:
			{
				var req = Read<RPC_REQ_GET_PLAYERS_INFO>(reader);
				if (req == null)
					return null;
				var rsp = new RPC_RSP_GET_PLAYERS_INFO();
				AddPlayers(p => (!string.IsNullOrEmpty(p.fb_id) && req.soc_ids.Contains(p.fb_id)) ||
					(!string.IsNullOrEmpty(p.vk_id) && req.soc_ids.Contains(p.vk_id)), int.MaxValue, rsp.players, rsp.equip_players);
				return rsp;
			}
			case RpcCode.GET_ONLINE_PLAYERS_INFO:
			{
				var req = Read<RPC_REQ_GET_ONLINE_PLAYERS_INFO>(reader);
				if (req == null)
					return null;
				var rsp = new RPC_RSP_GET_ONLINE_PLAYERS_INFO();
				// The client sends three quarters of its rating and asks for players within 25% of it.
				AddPlayers(p => p.rating >= req.rating && p.rating <= req.rating * 5 / 3, (int)req.limit, rsp.players, rsp.equip_players);
				return rsp;
			}
			case RpcCode.REGISTER_IAP:
			{
				if (Read<RPC_REQ_REGISTER_IAP>(reader) == null)
					return null;
				var rsp = new RPC_RSP_REGISTER_IAP();
				rsp.payload = Guid.NewGuid().ToString("N");
				payloads.Add(rsp.payload);
				return rsp;
			}
			case RpcCode.CHECK_IAP_ANDROID:
			{
				if (Read<RPC_REQ_CHECK_IAP_ANDROID>(reader) == null)
					return null;
				var rsp = new RPC_RSP_CHECK_IAP_ANDROID();
				rsp.error = iap_paid ? 0 : IAP_UNPAID;
				return rsp;
			}
			case RpcCode.CHECK_IAP_IOS:
			{
				if (Read<RPC_REQ_CHECK_IAP_IOS>(reader) == null)
					return null;
				var rsp = new RPC_RSP_CHECK_IAP_IOS();
				rsp.error = iap_paid ? 0 : IAP_UNPAID;
				return rsp;
			}
			case RpcCode.APPLY_PENDING:
			{
				var req = Read<RPC_REQ_APPLY_PENDING>(reader);
				if (req == null)
					return null;
				int idx = pendings.FindIndex(p => p.id == req.id);
				if (idx < 0)
				{
					error = "no pending " + req.id;
					return null;
				}
				pendings.RemoveAt(idx);
				return new RPC_RSP_APPLY_PENDING();
			}
			case RpcCode.SYNC_WALL:
			{
				var req = Read<RPC_REQ_SYNC_WALL>(reader);
				if (req == null)
					return null;
				// Posts are kept; the caller gets back, once, the posts addressed to him.
				for (int i = 0; i < req.outgoing.Count; ++i)
				{
					var msg = req.outgoing[i];
					msg.id = ++wall_ids;
					wall.Add(msg);
				}
				uint me = PlayerOf(req.ticket);
				var rsp = new RPC_RSP_SYNC_WALL();
				rsp.incoming.AddRange(wall.FindAll(x => x.recipient_id == me));
				wall.RemoveAll(x => x.recipient_id == me);
				return rsp;
			}
			case RpcCode.GET_PENDINGS:
			{
				var req = Read<RPC_REQ_GET_PENDINGS>(reader);
				if (req == null)
					return null;
				uint me = PlayerOf(req.ticket);
				var rsp = new RPC_RSP_GET_PENDINGS();
				rsp.items.AddRange(pendings.FindAll(p => p.player_id == me));
				return rsp;
			}
			case RpcCode.IS_MY_WORLD_BANNED:
			{
				var req = Read<RPC_REQ_IS_MY_WORLD_BANNED>(reader);
				if (req == null)
					return null;
				uint me = PlayerOf(req.ticket);
				var rsp = new RPC_RSP_IS_MY_WORLD_BANNED();
				rsp.banned = banned.Contains(me) || players.Exists(p => p.id == me && p.is_banned != 0) ? 1u : 0u;
				return rsp;
			}
			case RpcCode.SAVE_SOC_ID:
			{
				var req = Read<RPC_REQ_SAVE_SOC_ID>(reader);
				if (req == null)
					return null;
				soc_ids[req.ticket] = req.soc_id;
				Console.WriteLine("rpc-server: saved social id " + req.soc_id);
				uint me = PlayerOf(req.ticket);
				int idx = players.FindIndex(x => x.id == me);
				if (idx >= 0)
				{
					var p = players[idx];
					if (req.id_kind == (uint)EnumSocialNetwork.VK)
						p.vk_id = req.soc_id;
					else
						p.fb_id = req.soc_id;
					players[idx] = p;
				}
				return new RPC_RSP_SAVE_SOC_ID();
			}
			}
			error = "unknown rpc " + code;
			return null;
		}

		void AddPlayers(Predicate<DataPlayer> match, int limit, List<DataPlayer> dst, List<DataItem> equip)
		{
			for (int i = 0; i < players.Count && dst.Count < limit; ++i)
			{
				if (!match(players[i]))
					continue;
				dst.Add(players[i]);
				equip.AddRange(equipment.FindAll(x => x.player_id == players[i].id));
			}
		}
	}
}
