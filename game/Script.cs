/*
 * Builds behavior-tree nodes from script config objects. RegisterAll scans for node classes and
 * has each one register a factory keyed by its config type's name. Make picks the factory by the
 * runtime type name of a config. MakeSequence turns a config list into one node and reuses pooled
 * nodes keyed by the list instance; a pooled node stays busy until PoolFree releases it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using game;

namespace game {
	public class ScriptRegistrator {
		// Type -> Node creator
		public static Dictionary<string, ScriptCreator> dict = new Dictionary<string, ScriptCreator>();
		/// <summary>
		/// A single argument array is reused for every constructor Invoke made by the factories
		/// below.
		/// </summary>
		static object[] reg_args = new object[1];
		/// <summary>
		/// For ScriptNode&lt;C&gt; subclasses: the factory creates the node with its parameterless
		/// constructor, then hands it the config. Add throws if the config type name is already
		/// registered.
		/// </summary>
		public static ScriptRegistrator Register<C>(System.Type type) where C: ScriptBase {
			dict.Add(typeof(C).Name, (conf) => {
				var node = (BehaviorTreeNode)Activator.CreateInstance(type);
				((ScriptNode<C>)node).SetConfig((C)conf);
				return node;
			});
			return new ScriptRegistrator();
		}
		/// <summary>
		/// For nodes with a public constructor taking exactly one C. The constructor is looked up
		/// inside the factory each time a node is made.
		/// </summary>
		public static ScriptRegistrator Register<T, C>() where T: BehaviorTreeNode where C: ScriptBase {
			dict.Add(typeof(C).Name, (conf) => {
				var ci = typeof(T).GetConstructor(new System.Type[] {typeof(C)});
				reg_args[0] = conf;
				return (BehaviorTreeNode)ci.Invoke(reg_args);
			});
			return new ScriptRegistrator();
		}
	}

	public class ScriptNode<C>: BehaviorTreeNode where C: ScriptBase {
		public C conf;
		public void SetConfig(C c) {
			conf = c;
		}
		public static void Register() {
			// Finds the node class by naming convention, e.g. Script_Wait maps to
			// game.Node_Script_Wait. Without an assembly name, Type.GetType searches only the
			// calling assembly and mscorlib.
			var nameNode = "game.Node_" + typeof(C).Name;
			var typeNode = System.Type.GetType(nameNode);
			if (typeNode == null) {
				Error.Verify(false, "Could not find type for {0}", nameNode);
			}
			ScriptRegistrator.Register<C>(typeNode);
		}
		public override void init (UnityEngine.Object agent) {}
		public override void deinit (UnityEngine.Object agent) {}
		public override void defer (UnityEngine.Object agent) {}
		public override BHS execute (UnityEngine.Object agent) { return BHS.SUCCESS; }
	}

	public class Script {
		public static bool USE_POOL = true;
		public struct PoolItem {
			public object cache_token;
			public BehaviorTreeNode node;
			public bool busy;
		}
		public static List<PoolItem> pool = new List<PoolItem>();
		public static int pool_miss = 0;
		public static int pool_hit = 0;
		/// <summary>
		/// Calls Register on every concrete BehaviorTreeNode subclass whose name starts with
		/// "Node_Script". It must run before Make, otherwise lookups fail. G calls it at start; a second call does nothing.
		/// </summary>
		public static void RegisterAll() {
			if (ScriptRegistrator.dict.Count > 0) return; // already registered: Register would throw on a duplicate key
			var assm = Assembly.GetAssembly(typeof(BehaviorTreeNode));
			var types = assm.GetTypes();
			foreach(var type in types) {
				if (!type.IsClass) continue;
				if (type.IsAbstract) continue;
				if (!type.IsSubclassOf(typeof(BehaviorTreeNode))) continue;
				if (!type.Name.StartsWith("Node_Script")) continue;
				// FlattenHierarchy finds a Register inherited from ScriptNode<C>, so leaf nodes
				// that declare none still register under their own C.
				var dra = type.GetMethod("Register", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
				dra.Invoke(null, null);
			}
		}
		/// <summary>
		/// After logging, returns null when no factory matches; the key is the config's short class
		/// name.
		/// </summary>
		public static BehaviorTreeNode Make(ScriptBase conf) {
			ScriptCreator creator;
			if (ScriptRegistrator.dict.TryGetValue(conf.GetType().Name, out creator)) {
				var node = creator(conf);
				return node;
			}
			// A config with no executor (bot and editor-only steps) is reported, not thrown.
			Log.Error(string.Format("Could not match script config '{0}' to node", conf.GetType().Name));
			return null;
		}
		public static BehaviorTreeNode MakeSequence(List<ScriptBase> confs) {
			// A hit happens only for the same list instance whose node is currently free; an equal
			// but distinct list misses.
			var node = PoolUse(confs);
			if (node != null) {
				return node;
			}
			if (confs.Count != 1) { // an empty list (a proto with no script) is an empty sequence, which succeeds
				var seq = new SequentialNode();
				for(int i = 0; i < confs.Count; ++i) {
					seq.addChild(Make(confs[i]));
				}
				node = seq;
			} else {
				node = Make(confs[0]);
			}
			// The fresh node enters the pool already marked busy, since the caller is about to use
			// it.
			PoolAdd(confs, node);
			return node;
		}
		public static BehaviorTreeNode MakeLooped(List<ScriptBase> confs) {
			// Puts the sequence inside PRIO with a SUCCESS alternative and repeats that through
			// UNTIL_FAILURE.
			return BHT.UNTIL_FAILURE(
				BHT.PRIO(
					MakeSequence(confs),
					BHT.SUCCESS()
				)
			);
		}
		static void PoolAdd(object cache_token, BehaviorTreeNode node) {
			if (!USE_POOL)
				return;
			var item = new PoolItem();
			item.cache_token = cache_token;
			item.node = node;
			item.busy = true;
			pool.Add(item);
			++pool_miss;
		}
		static BehaviorTreeNode PoolUse(object cache_token) {
			if (!USE_POOL || cache_token == null)
				return null;
			for(int i = 0; i < pool.Count; ++i) {
				var item = pool[i];
				if (item.cache_token == cache_token && !item.busy) {
					item.busy = true;
					pool[i] = item;
					++pool_hit;
					return item.node;
				}
			}
			return null;
		}
		/// <summary>
		/// Marks every pool entry holding this node as free. Entries are removed only by PoolClear,
		/// which leaves the hit and miss counters as they are.
		/// </summary>
		public static void PoolFree(BehaviorTreeNode node) {
			if (!USE_POOL)
				return;
			for(int i =0 ; i < pool.Count; ++i) {
				var item = pool[i];
				if (item.node == node) {
					item.busy = false;
					pool[i] = item;
				}
			}
		}
		public static void PoolClear() {
			pool.Clear();
		}
	}
}
