// Stand-in for UnityEngine.WWW and WWWForm: real HTTP through HttpClient (loopback hosts only) and file:// reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly MultipartFormDataContent m_content = new MultipartFormDataContent();
		readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
		bool m_multipart;
		public void AddField(string name, string value) { m_fields.Add(new KeyValuePair<string, string>(name, value)); m_content.Add(new StringContent(value ?? ""), name); }
		public void AddField(string name, int value) => AddField(name, value.ToString());
		public void AddBinaryData(string name, byte[] data, string fileName = null, string mimeType = null) { m_multipart = true; m_content.Add(new ByteArrayContent(data), name, fileName ?? name); }
		/// <summary>
		/// Always empty in this stub, unlike Unity, where the form's headers carry its
		/// Content-Type.
		/// </summary>
		public Dictionary<string, string> headers => new Dictionary<string, string>();
		public byte[] data => content.ReadAsByteArrayAsync().Result;
		internal HttpContent content => m_multipart ? m_content : new FormUrlEncodedContent(m_fields);
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task m_task;
		byte[] m_bytes;
		string m_error;
		Dictionary<string, string> m_headers = new Dictionary<string, string>();
		AssetBundle m_bundle;
		readonly int m_version;
		public string url { get; }
		public int bytesDownloaded => m_bytes?.Length ?? 0;
		public float uploadProgress => isDone ? 1f : 0f;
		public ThreadPriority threadPriority;

		public WWW(string url) : this(url, (byte[])null, null) { }
		public WWW(string url, WWWForm form) : this(url, form?.content, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData == null ? null : new ByteArrayContent(postData), headers) { }
		WWW(string url, HttpContent post, Dictionary<string, string> headers, int version = -1)
		{
			this.url = url;
			m_version = version;
			m_task = Task.Run(() => Fetch(url, post, headers));
		}
		WWW(string url, int version) : this(url, null, null, version) { }
		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url, version);
		/// <summary>
		/// The crc is ignored in this stub; Unity checks the bundle against it and fails on a
		/// mismatch.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url, version);
		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
		public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);

		async Task Fetch(string url, HttpContent post, Dictionary<string, string> headers)
		{
			try
			{
				var uri = new Uri(url);
				if (m_version >= 0 && Caching.Get(url, m_version) is byte[] cached) { m_bytes = cached; return; }
				if (uri.IsFile) { m_bytes = Directory.Exists(uri.LocalPath) ? new byte[0] : File.ReadAllBytes(uri.LocalPath); if (m_version >= 0) Caching.Add(url, m_version, m_bytes); return; }
				if (uri.Scheme != "http" && uri.Scheme != "https") { m_error = "unsupported URL"; return; }
				if (!uri.IsLoopback) { m_error = "Could not resolve host: " + uri.Host + " (the engine stand-in reaches loopback hosts only)"; return; }
				var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, uri) { Content = post };
				if (headers != null)
					foreach (var kv in headers)
						if (!req.Headers.TryAddWithoutValidation(kv.Key, kv.Value)) req.Content?.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
				using var resp = await s_http.SendAsync(req).ConfigureAwait(false);
				m_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				var h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["STATUS"] = $"HTTP/1.1 {(int)resp.StatusCode} {resp.ReasonPhrase}" };
				foreach (var kv in resp.Headers.Concat(resp.Content.Headers)) h[kv.Key.ToUpperInvariant()] = string.Join(", ", kv.Value);
				m_headers = h;
				if (!resp.IsSuccessStatusCode) m_error = $"{(int)resp.StatusCode} {resp.ReasonPhrase}";
				else if (m_version >= 0) Caching.Add(url, m_version, m_bytes);
			}
			catch (Exception e) { m_error = (e is AggregateException a ? a.InnerException : e).Message; }
		}

		internal void WaitDone() { try { m_task.Wait(TimeSpan.FromSeconds(30)); } catch (AggregateException) { } }
		public bool isDone => m_task.IsCompleted;
		/// <summary>
		/// Only 0 or 1 in this stub; Unity reports the fraction downloaded so far.
		/// </summary>
		public float progress => isDone ? 1f : 0f;
		public string error { get { if (!isDone) return null; return m_error; } }
		public byte[] bytes { get { WaitDone(); return m_bytes ?? new byte[0]; } }
		public string text { get { WaitDone(); return m_bytes == null ? "" : Encoding.UTF8.GetString(m_bytes); } }
		public Dictionary<string, string> responseHeaders { get { WaitDone(); return m_headers; } }
		public Texture2D texture { get { var t = new Texture2D(4, 4); t.LoadImage(bytes); return t; } }
		public Texture2D textureNonReadable => texture;
		/// <summary>
		/// A blank clip in this stub whatever was downloaded; Unity decodes the response into the
		/// clip.
		/// </summary>
		public AudioClip audioClip => new AudioClip();
		public AudioClip GetAudioClip(bool threeD) => new AudioClip();
		public void LoadImageIntoTexture(Texture2D t) => t.LoadImage(bytes);
		public AssetBundle assetBundle
		{
			get
			{
				WaitDone();
				if (m_bundle == null && m_bytes != null && m_error == null)
				{
					var uri = new Uri(url);
					m_bundle = uri.IsFile && Directory.Exists(uri.LocalPath) ? AssetBundle.LoadFromFile(uri.LocalPath) : AssetBundle.FromBytes(m_bytes);
				}
				return m_bundle;
			}
		}
		public void Dispose() { }
	}
	public enum ThreadPriority { Low, BelowNormal, Normal, High = 4 }
}
