/*
 * Holds one dynamically typed value for script memory: a four-float vector that also serves as a
 * scalar, a string, or an object reference such as a list of further values. Each property setter
 * resets the other two fields, so a value built through the properties carries one active
 * representation. The public fields let Memory save and load the vector and the string directly.
 * Implicit conversions let numbers, flags, vectors and strings pass in and out without explicit
 * wrapping.
 */
using System.Collections.Generic;
using UnityEngine;


namespace game
{
public struct DynVal
{
    public static DynVal zero   = new DynVal(0);
    public static DynVal one    = new DynVal(1);

    public Vector4 v
    {
        get { return _v; }
        set { _v = value; _s = null; _o = null; }
    }

    public Vector3 v3
    {
        get { return new Vector3(_v.x, _v.y, _v.z); }
        // Writing a Vector3 zeroes w, so (1,1,1) is stored as (1,1,1,0), and Describe and ToString
        // do not treat it as a scalar.
        set { _v.x = value.x; _v.y = value.y; _v.z = value.z; _v.w = 0; _s = null; _o = null; }
    }

    public string s
    {
        get { return _s; }
        set { _v = Vector4.zero; _s = value; _o = null; }
    }

    public List<DynVal> a
    {
        get { return (List<DynVal>)_o; }
        set { _v = Vector4.zero; _s = null; _o = value; }
    }

    public object o
    {
        get { return _o; }
        set { _v = Vector4.zero; _s = null; _o = value; }
    }

    public float f
    {
        get { return _v.x; }
        // A scalar is spread over all four components, and Describe and ToString recognise scalars
        // by that equality, so f = 2 prints as 2 rather than as a vector.
        set { _v = new Vector4(value, value, value, value); _s = null; _o = null; }
    }

    public int i
    {
        // Truncates toward zero: a stored 2.7 reads as 2, and -2.7 reads as -2.
        get { return (int)(_v.x); }
        set { _v = new Vector4(value, value, value, value); _s = null; _o = null; }
    }

    public Vector4  _v;
    public string   _s;
    public object   _o;

    /// <summary>
    /// Each constructor chains to this() so that the struct's fields are zeroed before a property
    /// setter runs.
    /// </summary>
    public DynVal(Vector4 v) : this()
    {
        this.v = v;
    }

    public DynVal(Vector3 v) : this()
    {
        v3 = v;
    }

    public DynVal(string s) : this()
    {
        this.s = s;
    }
    
    public DynVal(int n) : this()
    {
        f = n;
    }

    public DynVal(float f) : this()
    {
        this.f = f;
    }

    public DynVal(bool b) : this()
    {
        f = b ? 1.0f : 0;
    }

    public DynVal(List<DynVal> a) : this()
    {
        this.a = a;
    }
    
    /// <summary>
    /// Equals compares exactly: strings by value, vectors component-wise and objects by reference,
    /// consistent with GetHashCode.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (!(obj is DynVal))
            return false;
        DynVal other = (DynVal)obj;
        return _s == other._s && _v.Equals(other._v) && ReferenceEquals(_o, other._o);
    }
    
    /// <summary>
    /// Sums the hashes of the three parts; values that are equal under Equals share the string, the
    /// vector and the reference, so they hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        return (_s != null? _s.GetHashCode(): 0) + _v.GetHashCode() + ( _o != null? _o.GetHashCode(): 0 );
    }

    public static DynVal MakeList()
    {
        return new DynVal(new List<DynVal>());
    }

    public static DynVal MakeGeneric(object o)
    {
        return new DynVal
        {
            o = o
        };
    }

    /// <summary>
    /// The int is converted to float before the comparison, so ints beyond float precision can
    /// match a neighbouring value: 16777217 becomes 16777216.
    /// </summary>
    public bool LossyEquals(int i)
    {
        return f == i;
    }

    public string Describe()
    {
        if (_s != null)
            return "(s)" + _s;

        // A list reports its count; any other object set through o reports itself.
        if (_o != null)
            return _o is List<DynVal> ? "(a)" + a.Count : "(o)" + _o;

        if (_v.x == _v.y && _v.x == _v.z && _v.x == _v.w)
            return "(f)" + _v.x;

        return "(v)" + _v;
    }

    public override string ToString()
    {
        if (_s != null)
            return _s.ToString();

        if (_o != null)
            return "<LIST>";

        if (_v.x == _v.y && _v.x == _v.z && _v.x == _v.w)
            return _v.x.ToString();

        return _v.ToString();
    }

    public static bool operator == (DynVal a, DynVal b)
    {
        return a._s == b._s && a._v == b._v && a._o == b._o;
    }

    public static bool operator != (DynVal a, DynVal b)
    {
        return !(a == b);
    }

    public static implicit operator DynVal(float v)
    {
        return new DynVal(v);
    }

    public static implicit operator DynVal(bool v)
    {
        return new DynVal(v);
    }

    public static implicit operator DynVal(Vector4 v)
    {
        return new DynVal(v);
    }

    public static implicit operator DynVal(Vector3 v)
    {
        return new DynVal(v);
    }

    public static implicit operator DynVal(string v)
    {
        return new DynVal(v);
    }

    public static implicit operator DynVal(int v)
    {
        return new DynVal(v);
    }

    public static implicit operator float(DynVal v)
    {
        return v.f;
    }

    public static implicit operator int(DynVal v)
    {
        return v.i;
    }

    public static implicit operator Vector4(DynVal v)
    {
        return v.v;
    }

    public static implicit operator Vector3(DynVal v)
    {
        return v.v3;
    }

    public static implicit operator string(DynVal v)
    {
        return v.s;
    }

    /// <summary>
    /// Casts the stored object, so a non-list object in o makes this throw InvalidCastException,
    /// while a value with no object yields null.
    /// </summary>
    public static implicit operator List<DynVal>(DynVal v)
    {
        return v.a;
    }
} // DynVal

} // namespace game
