/*
 * An entity that carries an AI component and is tracked in G.self.script_targets. UpdateAll
 * releases and untracks each target whose AI brain has become empty.
 */
using UnityEngine;
using game;

namespace game {
	public class ScriptTarget: EntityRoot, IReleasable, IReusable {
		public static class EnumType {
			public const EnumTargetType NONE = EnumTargetType.NONE;
		}
		public AI ai {get; private set;}
		public bool is_dead {get{return ai.brain.empty();}}
		public void Purge() {
			ai = this.ReuseComponent<AI>();
		}
		public override void OnRelease () {
			EntityComponent.Release(ai);
		}
		public static ScriptTarget Create() {
			var st = Entity.Reuse<ScriptTarget>(string.Empty);
			G.self.script_targets.Add(st);
			return st;
		}
		// call Release on unused
		public static void UpdateAll() {
			// Walks backwards so RemoveAt does not shift entries that are still to be visited.
			for(int i = G.self.script_targets.Count; i-->0;) {
				var st = G.self.script_targets[i];
				if (st.is_dead) {
					Entity.Release(st);
					G.self.script_targets.RemoveAt(i);
				}
			}
		}
	}
}
