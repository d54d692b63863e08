// Stand-in for websocket-sharp's client (WebSocketSharp.WebSocket): the served package's ConnectAsync, SendAsync and CloseAsync use delegate BeginInvoke, which .NET does not run; this one runs on System.Net.WebSockets.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

namespace WebSocketSharp
{
	public enum LogLevel { Trace, Debug, Info, Warn, Error, Fatal }

	public class Logger
	{
		public LogLevel Level { get; set; } = LogLevel.Error;
	}

	/// <summary>
	/// Only the raw bytes are kept here; websocket-sharp's MessageEventArgs also offers Data,
	/// IsText and IsBinary.
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		public MessageEventArgs(byte[] data) { RawData = data; }
		public byte[] RawData { get; }
	}

	public class ErrorEventArgs : EventArgs
	{
		public ErrorEventArgs(Exception e) { Exception = e; }
		public Exception Exception { get; }
		public string Message => Exception.Message;
	}

	/// <summary>
	/// Only WasClean is carried here; websocket-sharp's CloseEventArgs also gives the close Code
	/// and Reason.
	/// </summary>
	public class CloseEventArgs : EventArgs
	{
		public CloseEventArgs(bool clean) { WasClean = clean; }
		public bool WasClean { get; }
	}

	/// <summary>
	/// One connection: events come on pool threads, as websocket-sharp raises them; sends go out in call order.
	/// </summary>
	public class WebSocket : IDisposable
	{
		readonly Uri uri;
		readonly ClientWebSocket ws = new ClientWebSocket();
		Task sending = Task.CompletedTask;

		public WebSocket(string url)
		{
			uri = new Uri(url);
		}

		public Logger Log { get; } = new Logger();
		public event EventHandler OnOpen;
		public event EventHandler<MessageEventArgs> OnMessage;
		public event EventHandler<ErrorEventArgs> OnError;
		public event EventHandler<CloseEventArgs> OnClose;

		public void ConnectAsync()
		{
			Task.Run(Run);
		}

		async Task Run()
		{
			bool clean = false;
			try
			{
				await ws.ConnectAsync(uri, CancellationToken.None);
				OnOpen?.Invoke(this, EventArgs.Empty);
				var buf = new byte[16 * 1024];
				var msg = new MemoryStream();
				while (ws.State == WebSocketState.Open)
				{
					var r = await ws.ReceiveAsync(new ArraySegment<byte>(buf), CancellationToken.None);
					if (r.MessageType == WebSocketMessageType.Close)
					{
						clean = true;
						break;
					}
					msg.Write(buf, 0, r.Count);
					if (!r.EndOfMessage)
						continue;
					var data = msg.ToArray();
					msg.SetLength(0);
					OnMessage?.Invoke(this, new MessageEventArgs(data));
				}
			}
			catch (Exception e)
			{
				OnError?.Invoke(this, new ErrorEventArgs(e));
			}
			OnClose?.Invoke(this, new CloseEventArgs(clean));
		}

		public void SendAsync(byte[] data, Action<bool> completed)
		{
			lock (this)
				sending = sending.ContinueWith(_ => Send(data, completed)).Unwrap();
		}

		async Task Send(byte[] data, Action<bool> completed)
		{
			bool ok = false;
			try
			{
				await ws.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Binary, true, CancellationToken.None);
				ok = true;
			}
			catch (Exception e)
			{
				OnError?.Invoke(this, new ErrorEventArgs(e));
			}
			completed?.Invoke(ok);
		}

		public void CloseAsync()
		{
			lock (this)
				sending = sending.ContinueWith(_ => Close()).Unwrap();
		}

		async Task Close()
		{
			try
			{
				await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
			}
			catch (Exception)
			{
			}
		}

		public void Dispose()
		{
			ws.Dispose();
		}
	}
}
