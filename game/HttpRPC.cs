/*
 * Sends RPC calls to one HTTP endpoint one at a time. Call and CallAsync only queue a request. The
 * Thread coroutine must be running after Init has set the URL; it takes requests in order, encodes
 * each as a MessagePack array of code and request, posts it and hands the reply to Decode. Each
 * queued request ends with its error result set and its callback run once, whether it succeeds,
 * fails or is cancelled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace game {
	public class RpcError : IRpcError {
		MetaIoError merr;
		EnumRpcError rerr;
		public RpcError(MetaIoError merr) { this.merr = merr; }
		public RpcError(EnumRpcError rerr) { this.rerr = rerr; }
		/// <summary>
		/// Both fields must be NONE; each constructor sets one of them and leaves the other at its
		/// enum default.
		/// </summary>
		public bool isOk() {
			return merr == MetaIoError.NONE && rerr == EnumRpcError.NONE;
		}
	}

	public class HttpRPC {
		public delegate void RPCCb(IRpc p);
		string server_url;
		public bool ignore_requests = false;
		struct Request {
			public IRpc p;
			public RPCCb cb;
		}
		Request current;
		List<Request> reqs = new List<Request>();

		public HttpRPC() {
		}
		public void Init(string _server_url) {
			server_url = _server_url;
		}
		/// <summary>
		/// Yields once per frame until p reports done, so a coroutine can wait on it. With
		/// ignore_requests set, nothing is queued and no callback runs.
		/// </summary>
		public IEnumerator Call(IRpc p, RPCCb cb=null) {
			if (ignore_requests)
				yield break;
			var r = new Request();
			r.p = p;
			r.cb = cb;
			reqs.Add(r);
			while(!p.isDone()) {
				yield return null;
			}
		}
		public void CallAsync(IRpc p, RPCCb cb=null) {
			if (ignore_requests)
				return;
			var r = new Request();
			r.p = p;
			r.cb = cb;
			reqs.Add(r);
		}
		public void Cancel() {
			if (current.p != null) {
				current.p.setError(new RpcError(EnumRpcError.E_CANCELLED));
				if (current.cb != null)
					current.cb(current.p);
				// Clearing p makes Thread skip Decode when the download in flight finishes, so the
				// callback is not run a second time.
				current.p = null;
				current.cb = null;
			}

			while (reqs.Count > 0) {
				var r = reqs[0];
				reqs.RemoveAt(0);
				r.p.setError(new RpcError(EnumRpcError.E_CANCELLED));
				if (r.cb != null)
					r.cb(r.p);
			}
		}
		public IEnumerator Thread() {
			var wstream = new MemoryStream();
			var writer = new MsgPackDataWriter(wstream);
			var rstream = new MemoryStream();
			var reader = new MsgPackDataReader(rstream);
			for (;;) {
				if (reqs.Count == 0) {
					yield return null;
					continue;
				}
				current = reqs[0];
				reqs.RemoveAt(0);
				var p = current.p;
				var cb = current.cb;

				// The one buffer is reused, so it must be truncated and rewound, or bytes from the
				// previous request would trail into this body.
				wstream.SetLength(0);
				wstream.Position = 0;
				writer.reset(wstream);

				if (!Encode(p, writer)) {
					if (cb != null)
						cb(p);
					continue;
				}

				var www = new WWW(server_url, wstream.ToArray());
				while(!www.isDone) {
					yield return www;
				}
				if (current.p != null) {
					Decode(www, reader, rstream, p, cb);
					if (p.getError().isOk()) {
					}
				}
				// This also keeps a later Cancel from calling back a request that has already
				// finished.
				current.p = null; // mark to stop
				www.Dispose();
			}
		}
		bool Encode(IRpc p, MsgPackDataWriter writer) {
			var err = MetaIoError.NONE;
			// Each step runs only while no error has occurred, so the first error is the one
			// reported.
			err = err == MetaIoError.NONE ? writer.BeginArray(2) : err;
			err = err == MetaIoError.NONE ? writer.WriteI32(p.getCode()) : err;
			err = err == MetaIoError.NONE ? p.getRequest().write(writer) : err;
			err = err == MetaIoError.NONE ? writer.EndArray() : err;
			if (err != MetaIoError.NONE) {
				p.setError(new RpcError(err));
				return false;
			}
			return true;
		}
		// decode response
		void Decode(WWW www, MsgPackDataReader reader, MemoryStream stream, IRpc p, RPCCb cb) {
			if (!string.IsNullOrEmpty(www.error)) {
				p.setError(new RpcError(EnumRpcError.E_NETWORK));
				if (cb != null)
					cb(p);
				return;
			}
			var www_data = www.bytes;
			stream.SetLength(0);
			stream.Write(www_data, 0, www_data.Length);
			stream.Position = 0;
			reader.reset(stream);
			var err = MetaIoError.NONE;
			int code = 0;
			err = err == MetaIoError.NONE ? reader.BeginArray() : err;
			err = err == MetaIoError.NONE ? reader.ReadI32(ref code) : err;
			if (err != MetaIoError.NONE) {
				p.setError(new RpcError(err));
				if (cb != null)
					cb(p);
				return;
			}
			// A negative code marks a failure reported by the server; the string after it is read
			// and the call fails with OTHER.
			if (code < 0) {
				string s = string.Empty;
				reader.ReadString(ref s);
				p.setError(new RpcError(MetaIoError.OTHER));
				if (cb != null)
					cb(p);
				return;
			}

			var response = p.getResponse();
			// A reply for a different call code is treated as a failure before the response object
			// is touched.
			if (p.getCode() != code) {
				p.setError(new RpcError(MetaIoError.OTHER));
				if (cb != null)
					cb(p);
				return;
			}
			response.reset();
			err = response.read(reader);

			if (err != MetaIoError.NONE) {
				p.setError(new RpcError(MetaIoError.OTHER));
				if (cb != null)
					cb(p);
				return;
			}
			p.setError(new RpcError(MetaIoError.NONE));
			if (cb != null)
				cb(p);
		}
	}
}
