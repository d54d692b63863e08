/*
 * Gives a game object a MemoryScope of named dynamic values, with typed get, set, add and unset
 * operations on it. Every read and write goes through the scope, which routes each key by its
 * type, so keys that are not local may land in another scope. Init must run before any call other
 * than Purge. Save and Load turn the scope's own list into DataVar records and back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{

public class Memory : MonoBehaviour, IReleasable, IReusable
{
	public MemoryScope scope { get; private set; }
	
	public void Init(MemoryScope scope_ = null)
	{
		// A scope that is passed in is adopted and then cleared, so sharing a scope here wipes its
		// contents.
		scope = scope_ == null? new MemoryScope(): scope_;
		scope.Clear();
	}

	public void Purge()
	{
		if (scope != null)
		{
			scope.Clear();
		}
	}
	
	public void OnRelease()
	{
		Purge();
	}

	public void Clear()
	{
		scope.Clear();
	}

	public void Set(VarName key, DynVal val)
	{
		scope.Set(key, val);
	}

	public void Set(VarName key, List<DynVal> val)
	{
		Set(key, new DynVal(val));
	}

	public DynVal Get(VarName key)
	{
		DynVal val = new DynVal();

		bool exists = TryGet(key, out val);

		if (!exists)
		{
			Error.Verify(false, "Variable {0}(t:{1},h:{2}) not set", key.s, key.type, key.n);
		}

		return val;
	}

	public DynVal GetOr(VarName key, DynVal def = default(DynVal))
	{
		DynVal val = new DynVal();
		bool exists = TryGet(key, out val);

		if (!exists)
			return def;

		return val;
	}

	public bool TryGet(VarName key, out DynVal val)
	{
		return scope.TryGet(key, out val);
	}

	public void Add(VarName key, float delta)
	{
		// A missing variable counts as 0, and a string value also reads as 0 because setting s
		// zeroes the vector.
		float v = GetOr(key, 0.0f);
		
		v += delta;
		
		Set(key, v);
	}

	public void Set(List<ConfMemVar> vs)
	{
		for (int i = 0; i < vs.Count; i++)
		{
			Set(vs[i]);
		}
	}

	public void Set(ConfMemVar c)
	{
		DynVal val = new DynVal();

		// A non-empty string wins. Otherwise value is stored as a scalar only when it is non-zero
		// and differs from every pos component: value 5 with pos (0,0,0) gives (5,5,5,5), while
		// value 2 with pos (2,0,0) stores pos.
		if (c.str.Length > 0)
		{
			val.s = c.str;
		}
		else if ((c.value != 0.0f) && (c.value != c.pos.x) && (c.value != c.pos.y) && (c.value != c.pos.z))
		{
			val.v = new Vector4(c.value, c.value, c.value, c.value);
		}
		else
		{
			val.v = c.pos.ToVector4();
		}

		Set(c.name, val);
	}

	public void Unset(VarName key)
	{
		scope.Unset(key);
	}

	public void Unset(List<ConfMemVar> vs)
	{
		for (int i = 0; i < vs.Count; i++)
		{
			Unset(vs[i]);
		}
	}

	public void Unset(ConfMemVar c)
	{
		Unset(c.name);
	}

	public bool IsSet(VarName key)
	{
		DynVal val = new DynVal();
		return TryGet(key, out val);
	}

	public void Save(List<DataVar> data)
	{
		data.Clear();

		uint player_id = G.self.PLAYER_ID;

		for (int i = 0; i < scope.vars.Count; i++)
		{
			var d = new DataVar();

			var kv = scope.vars[i];

			d.player_id = player_id;
			d.id = kv.key.n;
			d.name = string.Empty;
			d.s = string.Empty; // a number has no string; Load reads s.Length
			d.x = kv.val._v.x;
			d.y = kv.val._v.y;
			d.z = kv.val._v.z;
			d.w = kv.val._v.w;

			if (kv.val._s != null)
			{
				d.s = kv.val._s;
			}

			data.Add(d);
		}
	}

	/// <summary>
	/// Keys are rebuilt as LOCAL with an empty name, so only the saved id identifies them.
	/// </summary>
	public void Load(List<DataVar> data)
	{
		Clear();

		for (int i = 0; i < data.Count; i++)
		{
			var d = data[i];

			DynVal vv = new DynVal();
			vv._v.x = d.x;
			vv._v.y = d.y;
			vv._v.z = d.z;
			vv._v.w = d.w;

			if (d.s.Length > 0)
			{
				vv._s = d.s;
			}

			// The LOCAL type makes Set keep each entry in this scope instead of routing it
			// elsewhere.
			Set(new VarName((byte)MemoryScopeType.LOCAL, d.id, d.name), vv);
		}
	}
}
} // namespace game
