/*
 * Msgpack serialization of the generated meta records is checked by writing them through
 * MsgPackDataWriter and reading them back through MsgPackDataReader. Write and Read wrap every
 * round trip. Read's optional length cuts the buffer short to simulate truncated input. Other
 * tests drive the reader by hand to test wire compatibility: arrays with fewer or more fields than
 * the record knows, unknown class ids, and raw entries re-read after seeking. The writer's stream
 * position is reset to zero before any reader takes it.
 */
using System.IO;
using game;
using Xunit;

namespace Game.Tests
{
	// The msgpack meta records: written and read back as the save state, RPC and config loaders do.
	public class MetaTests
	{
		/// <summary>
		/// Serializes a record into a fresh buffer and fails the test unless the write reports
		/// SUCCESS.
		/// </summary>
		static byte[] Write(IMetaStruct m)
		{
			var ms = new MemoryStream();
			Assert.Equal(MetaIoError.SUCCESS, m.write(new MsgPackDataWriter(ms)));
			return ms.ToArray();
		}

		/// <summary>
		/// A negative len reads the whole buffer; a non-negative len reads only that prefix, so a
		/// record can be cut off at any byte.
		/// </summary>
		static MetaIoError Read(IMetaStruct m, byte[] data, int len = -1)
		{
			return m.read(new MsgPackDataReader(new MemoryStream(data, 0, len < 0 ? data.Length : len)));
		}

		[Fact]
		public void RecordWithListsAndNestedRecordReadsBackEqual()
		{
			// -70000 and 4000000000u need wider msgpack integer encodings than small values, and
			// 4000000000u does not fit in an int. The accented string checks multi-byte UTF-8.
			var a = new MetaTestStruct { int_field = -70000, uint_field = 4000000000u, str_field = "héllo" };
			a.sub_field.int_field_sub = 7;
			a.sub_field.str_field_sub = new string('x', 300);
			// 127 and 128 sit on either side of msgpack's positive fixint limit, and -33 is just
			// past the negative fixint range.
			a.int_arr.AddRange(new[] { -1, 0, 127, 128, -33, 65536 });
			a.uint_arr.Add(uint.MaxValue);
			a.str_arr.AddRange(new[] { "", "b" });
			a.sub_arr.Add(new MetaTestStructSub { int_field_sub = 2, str_field_sub = "s" });

			var data = Write(a);
			var b = new MetaTestStruct();
			Assert.Equal(MetaIoError.SUCCESS, Read(b, data));
			Assert.Equal(a.uint_field, b.uint_field);
			Assert.Equal(a.sub_field.str_field_sub, b.sub_field.str_field_sub);
			Assert.Equal(a.int_arr, b.int_arr);
			Assert.Equal("s", b.sub_arr[0].str_field_sub);
			// Rewriting the decoded copy must give the same bytes, so any field dropped or changed
			// in the round trip fails here.
			Assert.Equal(data, Write(b));
		}

		[Fact]
		public void PolymorphicListKeepsEachElementsClass()
		{
			var a = new MetaTestStructVirtual();
			a.all.Add(new MetaTestStructParent { int_parent = 1 });
			a.all.Add(new MetaTestStructChild { int_parent = 2, int_child = 3 });

			var b = new MetaTestStructVirtual();
			Assert.Equal(MetaIoError.SUCCESS, Read(b, Write(a)));
			Assert.Equal(2, b.all.Count);
			// Each element carries its class, so the base-class list decodes to the right
			// subclass.
			Assert.IsType<MetaTestStructParent>(b.all[0]);
			var child = Assert.IsType<MetaTestStructChild>(b.all[1]);
			Assert.Equal(2, child.int_parent);
			Assert.Equal(3, child.int_child);
		}

		[Fact]
		public void TrailingOptionalFieldMayBeMissingAndUnknownExtraFieldsAreSkipped()
		{
			var ms = new MemoryStream();
			var w = new MsgPackDataWriter(ms);
			// An older writer: DataStatsClientConfig without last_stamp.
			w.BeginArray(3); w.WriteI32(-5); w.WriteU32(10); w.WriteU32(42); w.EndArray();
			// A newer writer: one field more than this reader knows.
			w.BeginArray(5); w.WriteI32(1); w.WriteU32(2); w.WriteU32(3); w.WriteU32(4); w.WriteString("new"); w.EndArray();
			// This trailing value shows that the reader skipped the fifth, unknown field and left
			// the stream on the next value.
			w.WriteU32(99);
			ms.Position = 0;
			var r = new MsgPackDataReader(ms);

			var old = new DataStatsClientConfig();
			Assert.Equal(MetaIoError.SUCCESS, old.read(r));
			Assert.Equal(-5, old.server_offset);
			Assert.Equal(42u, old.last_level);
			// A field missing from the input keeps its default of zero.
			Assert.Equal(0u, old.last_stamp);

			var newer = new DataStatsClientConfig();
			Assert.Equal(MetaIoError.SUCCESS, newer.read(r));
			Assert.Equal(4u, newer.last_stamp);
			uint next = 0;
			Assert.Equal(MetaIoError.SUCCESS, r.ReadU32(ref next));
			Assert.Equal(99u, next);
		}

		[Fact]
		public void UnknownClassIdAndTruncatedDataGiveAnError()
		{
			var ms = new MemoryStream();
			var w = new MsgPackDataWriter(ms);
			// An envelope of [class id, empty body] with a class id that nothing registers.
			w.BeginArray(2); w.WriteU32(12345u); w.BeginArray(0); w.EndArray(); w.EndArray();
			ms.Position = 0;
			var err = MetaIoError.SUCCESS;
			Assert.Null(MetaHelper.readGeneric(new MsgPackDataReader(ms), ref err));
			Assert.NotEqual(MetaIoError.SUCCESS, err);
			Assert.Null(AutogenBundle.createById(12345));

			var a = new MetaTestStructVirtual();
			a.all.Add(new MetaTestStructChild { int_child = 3 });
			var data = Write(a);
			// Every prefix, from zero bytes up to one byte short, must fail rather than decode
			// part of a record.
			for (int len = 0; len < data.Length; ++len)
				Assert.NotEqual(MetaIoError.SUCCESS, Read(new MetaTestStructVirtual(), data, len));
		}

		[Fact]
		public void ProtoWeaponReadsBackWithItsLastFields()
		{
			var a = new ProtoWeapon();
			// The record is reset before fields are set, so the rest start from their defaults.
			a.reset();
			a.id = 77;
			a._name = "sword";
			a.aps = 1.5f;
			a.attack_element = EnumAttackElement.none;
			a.attack_sector = 90f;
			a.attack_script.Add(new Script_AddAttackIntentionCircle { radius = 2f });

			var data = Write(a);
			var b = new ProtoWeapon();
			Assert.Equal(MetaIoError.SUCCESS, Read(b, data));
			Assert.Equal(77u, b.id);
			Assert.Equal("sword", b._name);
			Assert.Equal(EnumAttackElement.none, b.attack_element);
			Assert.Equal(90f, b.attack_sector);
			Assert.Equal(2f, Assert.IsType<Script_AddAttackIntentionCircle>(b.attack_script[0]).radius);
		}

		// A unit's own modifiers (Unit adds them to its stats) come back from the wire and from a copy.
		[Fact]
		public void ProtoUnitWithModifiersReadsBackAndCopies()
		{
			var a = new ProtoUnit();
			a.reset();
			a.modifiers.Add(new ConfModifier { type = EnumModifier.attack_boost, value = 5f });

			var b = new ProtoUnit();
			Assert.Equal(MetaIoError.SUCCESS, Read(b, Write(a)));
			Assert.Equal(5f, Assert.Single(b.modifiers).value);
			var c = new ProtoUnit();
			// copyFrom must bring the modifiers list along, as the wire round trip did.
			c.copyFrom(a);
			Assert.Equal(EnumModifier.attack_boost, Assert.Single(c.modifiers).type);
		}

		[Fact]
		public void RawEntryIsReadAgainFromItsRecordedPosition()
		{
			// The config bundle's entry layout: [[format, id, strid, class_id, raw payload]].
			var ms = new MemoryStream();
			var w = new MsgPackDataWriter(ms);
			w.BeginArray(1); w.BeginArray(5); w.WriteI32(0); w.WriteU32(1); w.WriteU32(2); w.WriteI32(3);
			// 0xc4 is msgpack's bin8 header; the next byte, 3, is the payload length.
			ms.Write(new byte[] { 0xc4, 3, 9, 8, 7 }, 0, 5);
			w.EndArray(); w.EndArray();
			ms.Position = 0;
			var r = new MsgPackDataReader(ms);
			int format = 0, class_id = 0, size = 0, len = 0;
			uint id = 0;
			byte[] buf = new byte[1];
			Assert.Equal(MetaIoError.OK, r.BeginArray());
			Assert.Equal(MetaIoError.OK, r.GetArraySize(ref size));
			Assert.Equal(MetaIoError.OK, r.BeginArray());
			r.ReadI32(ref format); r.ReadU32(ref id); r.ReadU32(ref id); r.ReadI32(ref class_id);
			// The position is taken before the raw payload, so the entry can be decoded again
			// later.
			long pos = ms.Position;
			Assert.Equal(MetaIoError.OK, r.ReadRaw(ref buf, ref len));
			Assert.Equal(MetaIoError.OK, r.EndArray());
			Assert.Equal(MetaIoError.OK, r.EndArray());

			// After seeking back, the one-byte buffer has to come back holding all three payload
			// bytes, with len set to 3.
			r.setPos(pos);
			buf = new byte[1];
			Assert.Equal(MetaIoError.OK, r.ReadRaw(ref buf, ref len));
			Assert.Equal(3, len);
			Assert.Equal(new byte[] { 9, 8, 7 }, buf);
		}
	}
}
