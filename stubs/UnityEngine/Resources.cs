// Stand-in for Unity's Resources, assets (TextAsset, textures, sprites, bundles) and the plain-text prefab format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;
		public TextAsset() { m_bytes = new byte[0]; }
		public TextAsset(byte[] bytes) { m_bytes = bytes; }
		public byte[] bytes => m_bytes;
		public string text => Encoding.UTF8.GetString(m_bytes);
		public override string ToString() => text;
	}
	public enum TextureFormat { Alpha8 = 1, ARGB4444, RGB24, RGBA32, ARGB32, RGB565 = 7, DXT1 = 10, DXT5 = 12, ETC_RGB4 = 34, PVRTC_RGBA4 = 33 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public class Texture : Object
	{
		public int width, height, anisoLevel;
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode;
	}
	public class Texture2D : Texture
	{
		public TextureFormat format = TextureFormat.RGBA32;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
		/// <summary>
		/// Each read makes a new blank 4x4 texture with no pixel colours; Unity returns one shared
		/// texture that is white, or black for blackTexture.
		/// </summary>
		public static Texture2D whiteTexture => new Texture2D(4, 4);
		public static Texture2D blackTexture => new Texture2D(4, 4);
		/// <summary>
		/// No pixels are decoded: a PNG only sets width and height from its header, other data
		/// leaves the size as it was, and any non-empty array gives true; Unity decodes PNG and JPG
		/// data and returns false on data it can't read.
		/// </summary>
		public bool LoadImage(byte[] data) { if (data == null || data.Length == 0) return false; if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') { width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19]; height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]; } return true; }
		public void SetPixel(int x, int y, Color c) { }
		/// <summary>
		/// Pixel calls do nothing here: GetPixel always gives Color.clear and GetPixels an array of
		/// default colours, unlike Unity, which keeps the pixels that were set.
		/// </summary>
		public Color GetPixel(int x, int y) => Color.clear;
		public void SetPixels(Color[] c) { }
		public Color[] GetPixels() => new Color[width * height];
		public void Apply() { }
		public void Apply(bool mip) { }
		public bool Resize(int w, int h) { width = w; height = h; return true; }
		public byte[] EncodeToPNG() => new byte[0];
	}
	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect, textureRect;
		public Bounds bounds;
		/// <summary>
		/// The pivot and pixels-per-unit are ignored and bounds stays default, unlike Unity's
		/// Sprite.Create.
		/// </summary>
		public static Sprite Create(Texture2D t, Rect r, Vector2 pivot) => new Sprite { texture = t, rect = r, textureRect = r };
		public static Sprite Create(Texture2D t, Rect r, Vector2 pivot, float ppu) => Create(t, r, pivot);
	}

	public class ResourceRequest : AsyncOperation { internal Object m_asset; public Object asset => m_asset; }

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
		static readonly string[] s_textExt = { ".bytes", ".txt", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".en", "" };
		internal static void ClearCache() => s_cache.Clear();
		static bool IsArt(Type t) => typeof(Texture).IsAssignableFrom(t) || t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(Material) || t == typeof(Mesh) || t == typeof(Shader) || t == typeof(AnimationClip) || t == typeof(RuntimeAnimatorController) || t == typeof(PhysicMaterial);

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path, Type type)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string full = Path.Combine(Engine.ResourcesPath, path);
			if ((type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && File.Exists(full + ".prefab"))
			{
				if (!s_cache.TryGetValue(full + ".prefab", out var prefab) || !prefab) s_cache[full + ".prefab"] = prefab = Prefab.Load(full + ".prefab", Path.GetFileName(path));
				return typeof(Component).IsAssignableFrom(type) ? ((GameObject)prefab).GetComponent(type) : prefab;
			}
			if (type == typeof(Object) || type == typeof(TextAsset))
				foreach (var ext in s_textExt)
					if (File.Exists(full + ext)) return new TextAsset(File.ReadAllBytes(full + ext)) { name = Path.GetFileName(path) };
			// Art types give a blank object named after the path even when no file is there; Unity
			// returns null for a path it can't find.
			if (IsArt(type)) return Blank(type, Path.GetFileName(path), full);
			return null;
		}
		internal static Object Blank(Type type, string name, string full)
		{
			Object o;
			if (type == typeof(Sprite)) o = new Sprite { texture = new Texture2D(4, 4), rect = new Rect(0, 0, 4, 4) };
			else if (typeof(Texture).IsAssignableFrom(type)) o = new Texture2D(4, 4);
			else if (type == typeof(Material)) o = new Material((Shader)null);
			else o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
		public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
		public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
		public static Object[] LoadAll(string path, Type type)
		{
			var dir = Path.Combine(Engine.ResourcesPath, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct()
				.Select(n => Load(Path.Combine(path, n), type)).Where(o => o != null).ToArray();
		}
		public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
		public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
		/// <summary>
		/// Loads at once, before returning; in Unity the asset arrives over later frames.
		/// </summary>
		public static ResourceRequest LoadAsync(string path, Type type) => new ResourceRequest { m_asset = Load(path, type) };
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
		public static void UnloadAsset(Object o) { }
	}

	public class AssetBundleRequest : AsyncOperation { internal Object m_asset; public Object asset => m_asset; public Object[] allAssets => m_asset != null ? new[] { m_asset } : new Object[0]; }
	public class AssetBundleCreateRequest : AsyncOperation { internal AssetBundle m_bundle; public AssetBundle assetBundle => m_bundle; }

	// An asset bundle of the stand-in is a folder laid out like Resources/ (or a zip of one).
	public class AssetBundle : Object
	{
		internal string m_root;
		static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
		public Object mainAsset => null;
		public static AssetBundle LoadFromFile(string path) { var b = new AssetBundle { m_root = path, name = Path.GetFileName(path) }; s_loaded.Add(b); return b; }
		public static AssetBundle CreateFromFile(string path) => LoadFromFile(path);
		public static AssetBundle LoadFromMemory(byte[] data) => FromBytes(data);
		public static AssetBundle CreateFromMemoryImmediate(byte[] data) => FromBytes(data);
		public static AssetBundleCreateRequest CreateFromMemory(byte[] data) => new AssetBundleCreateRequest { m_bundle = FromBytes(data) };
		public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] data) => CreateFromMemory(data);
		internal static AssetBundle FromBytes(byte[] data)
		{
			var dir = Path.Combine(Application.temporaryCachePath, "bundle_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try { using (var z = new System.IO.Compression.ZipArchive(new MemoryStream(data))) System.IO.Compression.ZipFileExtensions.ExtractToDirectory(z, dir); }
			catch (InvalidDataException) { return null; }
			return LoadFromFile(dir);
		}
		string Find(string name)
		{
			if (m_root == null || !Directory.Exists(m_root)) return null;
			return Directory.GetFiles(m_root, "*", SearchOption.AllDirectories).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(Path.GetFileNameWithoutExtension(name), StringComparison.OrdinalIgnoreCase) || Path.GetFileName(f).Equals(name, StringComparison.OrdinalIgnoreCase));
		}
		public bool Contains(string name) => Find(name) != null;
		public Object Load(string name) => Load(name, typeof(Object));
		public Object Load(string name, Type type)
		{
			var f = Find(name);
			if (f == null) return null;
			var rel = Path.GetRelativePath(m_root, f);
			var saved = Engine.ResourcesPath;
			Engine.ResourcesPath = m_root;
			try { return Resources.Load(Path.ChangeExtension(rel, null), type) ?? (f.EndsWith(".prefab") ? null : new TextAsset(File.ReadAllBytes(f)) { name = name }); }
			finally { Engine.ResourcesPath = saved; }
		}
		public Object LoadAsset(string name) => Load(name);
		public T LoadAsset<T>(string name) where T : Object => Load(name, typeof(T)) as T;
		public Object LoadAsset(string name, Type type) => Load(name, type);
		public AssetBundleRequest LoadAsync(string name, Type type) => new AssetBundleRequest { m_asset = Load(name, type) };
		public AssetBundleRequest LoadAssetAsync(string name) => new AssetBundleRequest { m_asset = Load(name) };
		public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object => new AssetBundleRequest { m_asset = Load(name, typeof(T)) };
		public AssetBundleRequest LoadAssetAsync(string name, Type type) => new AssetBundleRequest { m_asset = Load(name, type) };
		public string[] GetAllAssetNames() => m_root == null ? new string[0] : Directory.GetFiles(m_root, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(m_root, f)).ToArray();
		public void Unload(bool unloadAllLoadedObjects) { s_loaded.Remove(this); m_destroyed = true; }
	}

	// Unity's download cache: each download a file under persistentDataPath/Caching, named by its url and version, so a later start finds it.
	public static class Caching
	{
		public static int expirationDelay = 150 * 24 * 3600;
		public static long maximumAvailableDiskSpace = long.MaxValue;
		public static bool enabled = true;
		public static bool ready => true;
		static string Dir => Path.Combine(Application.persistentDataPath, "Caching");
		static string FileOf(string url, int version) => Path.Combine(Dir, Uri.EscapeDataString(url) + "#" + version);
		public static bool CleanCache() { if (Directory.Exists(Dir)) Directory.Delete(Dir, true); return true; }
		public static bool IsVersionCached(string url, int version) => File.Exists(FileOf(url, version));
		public static bool MarkAsUsed(string url, int version) => IsVersionCached(url, version);
		internal static void Add(string url, int version, byte[] data)
		{
			// Written whole, then named: a download cut short is never found cached.
			var f = FileOf(url, version);
			Directory.CreateDirectory(Dir);
			File.WriteAllBytes(f + ".part", data);
			File.Move(f + ".part", f, true);
		}
		internal static byte[] Get(string url, int version) => IsVersionCached(url, version) ? File.ReadAllBytes(FileOf(url, version)) : null;
	}
}
