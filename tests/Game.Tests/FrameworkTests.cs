using System;
using System.Collections.Generic;
using System.IO;
using game;
using K4os.Compression.LZ4;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The game's framework layer: entity pools, translation, the config loader's compressed and
	// binary-patched entries, and the overlap tests combat hits on.
	public class FrameworkTests
	{
		const int BASE_ID = 101, PATCHED_ID = 102, PACKED_ID = 103;

		static byte[] Write(IMetaStruct m)
		{
			var ms = new MemoryStream();
			Assert.Equal(MetaIoError.SUCCESS, m.write(new MsgPackDataWriter(ms)));
			return ms.ToArray();
		}

		static ConfI18NDict Dict(string translation)
		{
			var d = new ConfI18NDict();
			d.reset();
			d.lang = "RU";
			d.msgs.Add(new ConfI18NMsg { msg = "Cancel", translation = translation });
			return d;
		}

		// An XDiff patch that keeps the common head and tail of the base and inserts the middle.
		static byte[] MakePatch(byte[] from, byte[] to)
		{
			int head = 0;
			while (head < from.Length && head < to.Length && from[head] == to[head])
				head++;
			int tail = 0;
			while (tail < from.Length - head && tail < to.Length - head && from[from.Length - 1 - tail] == to[to.Length - 1 - tail])
				tail++;
			var p = new List<byte>();
			p.AddRange(BitConverter.GetBytes((uint)from.Length));
			p.AddRange(BitConverter.GetBytes((uint)to.Length));
			p.Add(XDiff.BDOP_CPY);
			p.AddRange(BitConverter.GetBytes(0u));
			p.AddRange(BitConverter.GetBytes((uint)head));
			p.Add(XDiff.BDOP_INSB);
			p.AddRange(BitConverter.GetBytes((uint)(to.Length - head - tail)));
			for (int i = head; i < to.Length - tail; i++)
				p.Add(to[i]);
			p.Add(XDiff.BDOP_CPY);
			p.AddRange(BitConverter.GetBytes((uint)(from.Length - tail)));
			p.AddRange(BitConverter.GetBytes((uint)tail));
			return p.ToArray();
		}

		// The bundle format Configs.Load reads: an array of [format, id, strid, class id, payload].
		static byte[] Bundle(params object[][] entries)
		{
			var ms = new MemoryStream();
			var w = new MsgPackDataWriter(ms);
			w.BeginArray(entries.Length);
			foreach (var e in entries)
			{
				w.BeginArray(5);
				w.WriteI32((int)e[0]);
				w.WriteU32((uint)(int)e[1]);
				w.WriteU32(Hash.CRC28((string)e[2]));
				w.WriteI32((int)ConfI18NDict.STATIC_CLASS_ID);
				var payload = (byte[])e[3];
				ms.WriteByte(0xc6);
				ms.Write(new[] { (byte)(payload.Length >> 24), (byte)(payload.Length >> 16), (byte)(payload.Length >> 8), (byte)payload.Length }, 0, 4);
				ms.Write(payload, 0, payload.Length);
			}
			return ms.ToArray();
		}

		static byte[] Lz4Block(byte[] data)
		{
			var dst = new byte[LZ4Codec.MaximumOutputSize(data.Length)];
			int n = LZ4Codec.Encode(data, 0, data.Length, dst, 0, dst.Length);
			var res = new byte[n];
			Array.Copy(dst, res, n);
			return res;
		}

		[Fact]
		public void ReleasedEntityAndComponentsComeBackPurgedFromTheirPools()
		{
			Engine.Reset();
			Script.RegisterAll();
			// As ScriptTarget.Create and UpdateAll do: the target's AI runs a script until released.
			var st = Entity.Reuse<ScriptTarget>(string.Empty);
			AI ai = st.ai;
			ai.Add(Script.MakeSequence(new List<ScriptBase> { new Script_RUNNING() }));
			Assert.False(st.is_dead);
			Entity.Release(st);
			Assert.False(st.gameObject.activeSelf);
			Assert.False(ai.enabled);

			var again = Entity.Reuse<ScriptTarget>(string.Empty);
			Assert.Same(st, again);
			Assert.Same(ai, again.ai);
			Assert.True(again.gameObject.activeSelf);
			Assert.True(ai.enabled);
			Assert.True(again.is_dead);
			// While it is out, the next one is new.
			Assert.NotSame(again, Entity.Reuse<ScriptTarget>(string.Empty));

			// Components: each ReuseComponent without a released one adds another (as the three
			// ability sets of a unit need); a released one is handed out again, purged.
			var go = new GameObject("unit");
			var mem = Entity.ReuseComponent<Memory>(go);
			mem.Init();
			mem.Set(new VarName("hp"), new DynVal(5));
			Assert.NotSame(mem, Entity.ReuseComponent<Memory>(go));
			EntityComponent.Release(mem);
			Assert.Same(mem, Entity.ReuseComponent<Memory>(go));
			Assert.Equal(0, (int)mem.GetOr(new VarName("hp"), DynVal.zero));
			Assert.Equal(2, go.GetComponents<Memory>().Length);
		}

		[Fact]
		public void TextTranslatesThroughTheLanguagesDictionary()
		{
			Engine.Reset();
			G.conf = new ExtensibleConfigs();
			G.conf.LoadBundle();
			// A dictionary as the config overlay downloads it beside the bundle.
			var ru = Dict("Отмена");
			ru.msgs.Add(new ConfI18NMsg { msg = "Level {0}", translation = "Уровень {0}" });
			string path = G.conf.GetDictPath(EnumLanguage.RU.ToString());
			FS.CreateDirectory(Path.GetDirectoryName(path));
			Assert.True(FS.FilePutContents(path, Write(ru)));
			try
			{
				L.LoadDictionaryExtension();
				L.SwitchLanguage(EnumLanguage.RU);
				Assert.Equal("Отмена", L.T("Cancel"));
				Assert.Equal("Уровень 5", L.T("Level {0}", 5));
				Assert.Equal("Not in it", L.T("Not in it"));
				// The records' localisable strings go through the same dictionary.
				Assert.Equal("Отмена", new ConfLocalizableString { _text = "Cancel" }.text);
				L.SwitchLanguage(EnumLanguage.EN);
				Assert.Equal("Cancel", L.T("Cancel"));
			}
			finally
			{
				FS.DeleteFile(path);
				L.SwitchLanguage(EnumLanguage.EN);
			}
		}

		[Fact]
		public void ConfigsResolvePatchedAndLz4EntriesFromAnLz4Bundle()
		{
			byte[] base_bytes = Write(Dict("Отмена"));
			byte[] new_bytes = Write(Dict("Отменить действие"));
			var packed = new List<byte>(BitConverter.GetBytes((uint)base_bytes.Length));
			packed.AddRange(Lz4Block(base_bytes));
			byte[] bundle = Bundle(
				new object[] { 0, BASE_ID, "@i18n/base", base_bytes },
				new object[] { BASE_ID, PATCHED_ID, "@i18n/patched", MakePatch(base_bytes, new_bytes) },
				new object[] { -2, PACKED_ID, "@i18n/packed", packed.ToArray() });

			// The whole bundle packed as the game ships it when USE_LZ4_CONFIGS is set.
			var file = new List<byte>(BitConverter.GetBytes((uint)bundle.Length));
			file.AddRange(Lz4Block(bundle));
			var configs = new Configs();
			Assert.True(configs.Load(Configs.GetStream(file.ToArray(), true)));

			Assert.Equal("Отмена", configs.Get<ConfI18NDict>("@i18n/base").msgs[0].translation);
			Assert.Equal("Отменить действие", configs.Get<ConfI18NDict>(PATCHED_ID).msgs[0].translation);
			Assert.Equal("Отмена", configs.Get<ConfI18NDict>(PACKED_ID).msgs[0].translation);
			Assert.Equal(3, configs.Resolved);
		}

		[Fact]
		public void APatchForAnotherBaseIsRejected()
		{
			byte[] base_bytes = Write(Dict("Отмена"));
			byte[] other = Write(Dict("Нет"));
			byte[] patch = MakePatch(other, Write(Dict("Да")));
			var configs = new Configs();
			Assert.True(configs.Load(new MemoryStream(Bundle(
				new object[] { 0, BASE_ID, "@i18n/base", base_bytes },
				new object[] { BASE_ID, PATCHED_ID, "@i18n/patched", patch }))));
			var e = Assert.ThrowsAny<Exception>(() => configs.Get<ConfI18NDict>(PATCHED_ID));
			Assert.Contains("Binary patch error", e.Message);

			// A copy reaching past the base, and an insert running past the patch's end.
			byte[] res = null;
			int res_len = 0;
			byte[] bad_copy = MakePatch(base_bytes, base_bytes);
			BitConverter.GetBytes((uint)base_bytes.Length).CopyTo(bad_copy, 9);
			Assert.NotEqual(0, XDiff.Bpatch(base_bytes, base_bytes.Length, bad_copy, bad_copy.Length, ref res, ref res_len));
			byte[] cut = MakePatch(base_bytes, Write(Dict("Отменить")));
			Assert.NotEqual(0, XDiff.Bpatch(base_bytes, base_bytes.Length, cut, cut.Length - 12, ref res, ref res_len));
		}

		[Fact]
		public void CirclesAndSpheresHitWhenTheyTouchAndMissApart()
		{
			Assert.True(Collision.TestCircles(new Vector2(0, 0), 1f, new Vector2(2, 0), 1f));
			Assert.False(Collision.TestCircles(new Vector2(0, 0), 1f, new Vector2(2.01f, 0), 1f));
			// Shrunk inner rings (radius minus threshold) can go negative: they never hit.
			Assert.False(Collision.TestCircles(new Vector2(0, 0), -0.5f, new Vector2(0, 0), 0.2f));
			Assert.True(Collision.TestSpheres(new Vector3(0, 0, 0), 1f, new Vector3(1, 1, 1), 0.8f));
			Assert.False(Collision.TestSpheres(new Vector3(0, 0, 0), 1f, new Vector3(0, 3, 0), 1f));
		}

		[Fact]
		public void SectorHitsInsideItsOpeningAndAcrossItsEdges()
		{
			var apex = new Vector2(0, 0);
			var north = new Vector2(0, 1);
			// A 90 degree sector of radius 5 facing +z.
			Assert.True(Collision.TestSectorVsCircle(apex, 5f, north, 90f, new Vector2(1, 3), 0.5f));
			Assert.False(Collision.TestSectorVsCircle(apex, 5f, north, 90f, new Vector2(0, -3), 0.5f));
			Assert.False(Collision.TestSectorVsCircle(apex, 5f, north, 90f, new Vector2(0, 6), 0.5f));
			// Centre just outside the 45 degree edge, but the circle crosses it.
			Assert.True(Collision.TestSectorVsCircle(apex, 5f, north, 90f, new Vector2(3, 2.5f), 0.5f));
			Assert.False(Collision.TestSectorVsCircle(apex, 5f, north, 90f, new Vector2(3, 1f), 0.5f));
		}

		[Fact]
		public void TurnedBoxAndSegmentTests()
		{
			// A 2 wide, 6 long box at the origin turned 90 degrees: it runs along x.
			Assert.True(Collision.SimpleOBBvsCircle(Vector3.zero, 2f, 6f, 90f, new Vector2(3.2f, 0), 0.5f));
			Assert.False(Collision.SimpleOBBvsCircle(Vector3.zero, 2f, 6f, 90f, new Vector2(0, 3.2f), 0.5f));
			Assert.True(Collision.SimpleOBBvsCircle(Vector3.zero, 2f, 6f, 0f, new Vector2(0, 3.2f), 0.5f));

			var hit = Vector3.zero;
			Assert.True(Collision.IntersectLineAABB(new Vector3(-2, 0.5f, 0.5f), new Vector3(2, 0.5f, 0.5f), Vector3.zero, Vector3.one, ref hit));
			Assert.Equal(0f, hit.x, 4);
			Assert.False(Collision.IntersectLineAABB(new Vector3(-2, 2, 0.5f), new Vector3(2, 2, 0.5f), Vector3.zero, Vector3.one, ref hit));
		}
	}
}
