// Stand-in for CodeStage.AntiCheat's ObscuredInt/UInt/Float: the value is kept XOR-ed with a per-instance key and converts to and from the plain type.
using System;
using System.Globalization;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	static class ObscuredKey
	{
		static readonly System.Random s_rng = new System.Random();
		internal static int Next() { lock (s_rng) return s_rng.Next(1, int.MaxValue); }
	}

	[Serializable]
	public struct ObscuredInt : IEquatable<ObscuredInt>, IComparable<ObscuredInt>
	{
		int m_key, m_hidden;
		public ObscuredInt(int value) { m_key = ObscuredKey.Next(); m_hidden = value ^ m_key; }
		/// <summary>
		/// Reading the value here only undoes the XOR. The toolkit's own obscured types also keep a
		/// plain copy and can report a mismatch to ObscuredCheatingDetector; this stub never does
		/// that.
		/// </summary>
		public int GetDecrypted() => m_hidden ^ m_key;
		public int GetEncrypted() => m_hidden;
		public static implicit operator ObscuredInt(int v) => new ObscuredInt(v);
		public static implicit operator int(ObscuredInt v) => v.GetDecrypted();
		public static explicit operator uint(ObscuredInt v) => (uint)v.GetDecrypted();
		public static explicit operator float(ObscuredInt v) => v.GetDecrypted();
		public static explicit operator double(ObscuredInt v) => v.GetDecrypted();
		public static explicit operator long(ObscuredInt v) => v.GetDecrypted();
		public static ObscuredInt operator ++(ObscuredInt v) => new ObscuredInt(v.GetDecrypted() + 1);
		public static ObscuredInt operator --(ObscuredInt v) => new ObscuredInt(v.GetDecrypted() - 1);
		public bool Equals(ObscuredInt o) => GetDecrypted() == o.GetDecrypted();
		public override bool Equals(object o) => o is ObscuredInt x ? Equals(x) : o is int i && i == GetDecrypted();
		public int CompareTo(ObscuredInt o) => GetDecrypted().CompareTo(o.GetDecrypted());
		public override int GetHashCode() => GetDecrypted().GetHashCode();
		public override string ToString() => GetDecrypted().ToString();
		public string ToString(string format) => GetDecrypted().ToString(format);
		public string ToString(IFormatProvider p) => GetDecrypted().ToString(p);
	}

	[Serializable]
	public struct ObscuredUInt : IEquatable<ObscuredUInt>, IComparable<ObscuredUInt>
	{
		uint m_key, m_hidden;
		public ObscuredUInt(uint value) { m_key = (uint)ObscuredKey.Next(); m_hidden = value ^ m_key; }
		public uint GetDecrypted() => m_hidden ^ m_key;
		public uint GetEncrypted() => m_hidden;
		public static implicit operator ObscuredUInt(uint v) => new ObscuredUInt(v);
		public static implicit operator uint(ObscuredUInt v) => v.GetDecrypted();
		public static explicit operator int(ObscuredUInt v) => (int)v.GetDecrypted();
		public static explicit operator float(ObscuredUInt v) => v.GetDecrypted();
		public static explicit operator double(ObscuredUInt v) => v.GetDecrypted();
		public static explicit operator long(ObscuredUInt v) => v.GetDecrypted();
		public static ObscuredUInt operator ++(ObscuredUInt v) => new ObscuredUInt(v.GetDecrypted() + 1);
		public static ObscuredUInt operator --(ObscuredUInt v) => new ObscuredUInt(v.GetDecrypted() - 1);
		public bool Equals(ObscuredUInt o) => GetDecrypted() == o.GetDecrypted();
		public override bool Equals(object o) => o is ObscuredUInt x ? Equals(x) : o is uint i && i == GetDecrypted();
		public int CompareTo(ObscuredUInt o) => GetDecrypted().CompareTo(o.GetDecrypted());
		public override int GetHashCode() => GetDecrypted().GetHashCode();
		public override string ToString() => GetDecrypted().ToString();
		public string ToString(string format) => GetDecrypted().ToString(format);
		public string ToString(IFormatProvider p) => GetDecrypted().ToString(p);
	}

	[Serializable]
	public struct ObscuredFloat : IEquatable<ObscuredFloat>, IComparable<ObscuredFloat>
	{
		int m_key, m_hidden;
		public ObscuredFloat(float value) { m_key = ObscuredKey.Next(); m_hidden = BitConverter.SingleToInt32Bits(value) ^ m_key; }
		public float GetDecrypted() => BitConverter.Int32BitsToSingle(m_hidden ^ m_key);
		public int GetEncrypted() => m_hidden;
		public static implicit operator ObscuredFloat(float v) => new ObscuredFloat(v);
		public static implicit operator float(ObscuredFloat v) => v.GetDecrypted();
		public static ObscuredFloat operator ++(ObscuredFloat v) => new ObscuredFloat(v.GetDecrypted() + 1f);
		public static ObscuredFloat operator --(ObscuredFloat v) => new ObscuredFloat(v.GetDecrypted() - 1f);
		public bool Equals(ObscuredFloat o) => GetDecrypted().Equals(o.GetDecrypted());
		public override bool Equals(object o) => o is ObscuredFloat x ? Equals(x) : o is float f && f.Equals(GetDecrypted());
		public int CompareTo(ObscuredFloat o) => GetDecrypted().CompareTo(o.GetDecrypted());
		public override int GetHashCode() => GetDecrypted().GetHashCode();
		public override string ToString() => GetDecrypted().ToString(CultureInfo.CurrentCulture);
		public string ToString(string format) => GetDecrypted().ToString(format);
		public string ToString(IFormatProvider p) => GetDecrypted().ToString(p);
	}
}

namespace CodeStage.AntiCheat.Storage { static class UsingOnly { } }
