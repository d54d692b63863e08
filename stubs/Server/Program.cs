// Starts the stand-ins of the game's RPC server and chat server on 127.0.0.1, ports from game.Settings.
using System;
using System.Threading;
using game;

namespace server
{
	public static class Program
	{
		/// <summary>
		/// dotnet run --project stubs/Server [folder served over GET: DLC bundles and extra configs]
		/// </summary>
		public static void Main(string[] args)
		{
			using (var rpc = new RpcServer(Settings.RPC_PORT, args.Length > 0 ? args[0] : null))
			using (var chat = new ChatServer(Settings.CHAT_PORT))
			{
				rpc.Start();
				chat.Start();
				Console.WriteLine("rpc server " + rpc.Url + ", chat server " + chat.Uri + "; Ctrl+C stops");
				var quit = new ManualResetEvent(false);
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
				quit.WaitOne();
			}
		}
	}
}
