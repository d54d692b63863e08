/*
 * Stores named dynamic values in a flat list and routes every operation to the scope that the
 * key's type selects: this scope, the game's global or persistent memory, the active brain
 * context's scope, or the inflictor's Memory. The underscore methods act on this list alone and
 * match keys by their hash n only, ignoring type and name.
 */
using System.Collections.Generic;

namespace game
{

public class MemoryScope
{
	public struct KeyVal
	{
		public VarName key;
		public DynVal val;
	}

	public List<KeyVal> vars = new List<KeyVal>();


	public static MemoryScope GetScope(MemoryScope self, VarName key)
	{
		if (key.type == (byte)MemoryScopeType.LOCAL)
		{
			return self;
		}
		else if (key.type == (byte)MemoryScopeType.GLOBAL)
		{
			return G.self.memory.scope;
		}
		else if (key.type == (byte)MemoryScopeType.GLOBAL_PERSISTENT)
		{
			return G.self.pmemory.scope;
		}
		else if (key.type == (byte)MemoryScopeType.ACTIVE)
		{
			var ctx = Brain.context;

			return ctx.ms;
		}

		else if (key.type == (byte)MemoryScopeType.INFLICTOR)
		{
			var infl = Brain.context.inflictor.ptr;
			var mem = infl.GetComponent<Memory>();
			return mem.scope;
		}

		return null;
	}

	public void Clear()
	{
		vars.Clear();
	}

	public void Set(VarName key, DynVal val)
	{
		GetScope(this, key)._Set(key, val);
	}

	public void _Set(VarName key, DynVal val)
	{
		for (int i = 0; i < vars.Count; i++)
		{
			KeyVal kv = vars[i];

			if (kv.key.n == key.n)
			{
				kv.val = val;
				// KeyVal is a struct, so the edited copy has to be written back into the list; the
				// stored key keeps its original type and name.
				vars[i] = kv;
				return;
			}
		}

		var newKv = new KeyVal();
		newKv.key = key;
		newKv.val = val;

		vars.Add(newKv);
	}

	public bool TryGet(VarName key, out DynVal val)
	{
		return GetScope(this, key)._TryGet(key, out val);
	}

	public bool _TryGet(VarName key, out DynVal val)
	{
		for (int i = 0; i < vars.Count; i++)
		{
			KeyVal kv = vars[i];

			if (kv.key.n == key.n)
			{
				val = kv.val;
				return true;
			}
		}

		val = new DynVal();
		return false;
	}

	public void Unset(VarName key)
	{
		GetScope(this, key)._Unset(key);
	}

	public void _Unset(VarName key)
	{
		for (int i = 0; i < vars.Count; i++)
		{
			KeyVal kv = vars[i];

			if (kv.key.n == key.n)
			{
				vars.RemoveAt(i);
				return;
			}
		}
	}
}
} // namespace game
