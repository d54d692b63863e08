/*
 * Tracks the status effects active on a unit. Apply checks immunity, a land-rate roll and rules
 * for each kind of effect, then adds a StatusEffect built from the shared config, raises the
 * unit's flags and records an immunity entry. Stop lowers those flags and removes the effect.
 * Update counts down the immunity and effect timers each frame and removes entries that run out.
 * Tweaks given through SetTweaks can grant immunity outright or override the reduction and
 * immunity time per effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace game {

	public class StatusEffects : EntityComponent, IReleasable, IReusable {

		// aggregate
		List<StatusEffect> effects = new List<StatusEffect>();

		List<ImmunityTime> immunity = new List<ImmunityTime>();

		static ConfStatusEffects _conf;

		IList<ConfStatusEffectTweak> tweaks;

		/// <summary>
		/// Loaded on first access and then cached for every instance.
		/// </summary>
		private static ConfStatusEffects conf {
			get {
				if( _conf == null) {
					_conf = G.conf.Get<ConfStatusEffects>("@config/status_effects");
				}
				return _conf;
			}
		}

		/// <summary>
		/// Unlike StopAll, this does not call Unit.SetFlags. Clearing tweaks means Apply ignores
		/// tweak immunity and overrides until SetTweaks is called again.
		/// </summary>
		public void Purge() {
			// stop and remove all effects
			effects.Clear();
			immunity.Clear();
			tweaks = null;
		}

		public override void OnRelease() {
			// purge everything, including all modifiers
			Purge();
		}

		public StatusEffectResult Apply(EnumStatusEffect e, float duration_time = -1f, GameObject inflictor = null, float land_rate = 1f, float reduction = 0f, float immunity_time = 0f) {
			ConfStatusEffect conf = GetConf(e);
			if( IsImmune(e) ) {
				return StatusEffectResult.IMMUNE;
			}
			if( !land_rate.RollRandom() ) {
				return StatusEffectResult.BLOCKED;
			}
			Unit u = GetComponent<Unit>();
			// At most one STATE effect exists at a time. A new state returns BUSY if it is the
			// running effect or if the running one's prio is lower. For example, running prio 1
			// against new prio 3 gives BUSY, while running prio 3 against new prio 1, or equal
			// prios, replaces the running state.
			if( conf.kind == EnumStatusEffectKind.STATE) {
				if( u.flags.allow_disabling_stat_effects.No() ) {
					return StatusEffectResult.BLOCKED;
				}
	
				// check the current state
				StatusEffect current = FindCurrentDisablingEffect();
				if( current != null) {
					// attempt to override the current state
					if( current.effect == e || current.prio < conf.prio ) {
						return StatusEffectResult.BUSY;
					}
					// override okay
					Stop(current);
				}
	
			} else if( conf.kind == EnumStatusEffectKind.STAT_MODIFIER ) {
				if( u.flags.allow_modifiers_stat_effects.No() ) {
					return StatusEffectResult.BLOCKED;
				}
	
				// check the current state
				StatusEffect f = Find(e); // find any instance of E, we can't have two same modifiers at once
				// Modifiers do not stack, and a second Apply returns WAIT. Damage over time has no
				// such check, so several instances of one effect can coexist.
				if(f != null) {
					// just wait for it to end
					return StatusEffectResult.WAIT;
				}

			} else if( conf.kind == EnumStatusEffectKind.DAMAGE_OVER_TIME ) {
				if( u.flags.allow_dot_stat_effects.No() ) {
					return StatusEffectResult.BLOCKED;
				}

			} else {
				Error.Verify(false);
				return StatusEffectResult.NONE;
			}

			// copy effect config data and apply it
			StatusEffect f1 = new StatusEffect(this, conf, duration_time);
			f1.inflictor.ptr = inflictor;
			f1.reduction = reduction;
			effects.Add(f1);

			// A tweak value other than -1 overrides the reduction argument and the config immunity
			// time.
			SetTweak(f1);

			// set flags
			u.SetFlags(f1.flags, 1);

			// An explicit immunity_time outside ±0.01 takes precedence; for example, 0 uses the
			// effect's own immunity time and -1 gives permanent immunity.
			if( immunity_time > 0.01f || immunity_time < -0.01f ) {
				SetImmunity(e, immunity_time);
			} else {
				SetImmunity(e, f1.immunity_time);
			}

			return StatusEffectResult.OK;
		}

		void SetTweak(StatusEffect ef) {
			ConfStatusEffectTweak tweak = FindTweak(ef.effect);
			if( tweak == null) {
				return;
			}
			if( tweak.reduction != -1f ) {
				ef.reduction = tweak.reduction;
			}
			if( tweak.immunity_time != -1f ) {
				ef.immunity_time = tweak.immunity_time;
			}
		}

		bool IsImmune(EnumStatusEffect e) {
			ConfStatusEffectTweak tweak = FindTweak(e);
			// immunity is given by tweaks - complete bypass
			if( tweak != null && tweak.immune != 0 ) {
				return true;
			}
			// or by the active ImmunityTime entries
			for( int i = 0; i < immunity.Count; i++) {
				if( immunity[i].effect == e ) {
					return true;
				}
			}
			return false;
		}

		public bool IsActive(EnumStatusEffect e) {
			return Find(e) != null;
		}

		/// <summary>
		/// Replaces any existing entry for e. A time of -1 adds an entry that only ResetImmunity or
		/// Purge removes. A positive time counts down in Update. Zero or any other negative value
		/// leaves no immunity.
		/// </summary>
		public void SetImmunity(EnumStatusEffect e, float time = -1f) {
			// remove current immunity entry
			ResetImmunity(e);

			// see ConfStatusEffect for description of immunity_time values
			if( time == -1f || time > 0f ) {
				var f = new ImmunityTime();
				f.effect = e;
				f.ttl = time;
				immunity.Add(f);
			}
		}

		public void ResetImmunity(EnumStatusEffect e) {
			// remove current immunity entry
			for( int i = immunity.Count; i --> 0; ) {
				if( immunity[i].effect == e) {
					immunity.RemoveAt(i);
				}
			}
		}

		StatusEffect FindCurrentDisablingEffect() {
			for( int i = 0; i < effects.Count; i++) {
				StatusEffect el = effects[i];
				if( el.kind == EnumStatusEffectKind.STATE) {
					// the current state
					return el;
				}
			}
			return null;
		}

		/// <summary>
		/// Unlike Find, treats a missing effect as an error through Error.Verify.
		/// </summary>
		public StatusEffect Get(EnumStatusEffect e) {
			StatusEffect eff = Find(e);
			if( eff == null) {
				Error.Verify(false, "No such active status effect: " + e);
			}
			return eff;
		}

		public StatusEffect Find(EnumStatusEffect e) {
			for( int i = 0; i < effects.Count; i++) {
				StatusEffect el = effects[i];
				if( el.effect == e ) {
					return el;
				}
			}
			return null;
		}

		public void StopAll() {
			// note: we traverse the entire container not to leave anything behind
			for( int i = effects.Count; i --> 0; ) {
				StatusEffect ef = effects[i];
				Stop(ef);
			}
		}

		public void Stop(EnumStatusEffect e) {
			// find it
			StatusEffect ef = Find(e);
			if( ef != null ) {
				Stop(ef);
			}
		}

		void Update() {
			// expire immunity
			for( int i = immunity.Count; i --> 0; ) {
				var f = immunity[i];
				// Entries with ttl of 0 or less, such as the permanent -1, are left alone.
				// ImmunityTime is a struct, so the reduced copy must be written back.
				if( f.ttl > 0f ) {
					f.ttl -= Time.deltaTime;
					if( f.ttl <= 0f ) {
						immunity.RemoveAt(i);
					} else {
						immunity[i] = f;
					}
				}
			}

			// expire effects
			for( int i = effects.Count; i --> 0; ) {
				StatusEffect el = effects[i];
				// Effects with a duration_ttl of 0 or less, such as the default -1, never expire
				// here and last until stopped.
				if( el.duration_ttl > 0 ) {
					el.duration_ttl -= Time.deltaTime;
					if( el.duration_ttl <= 0f) {
						Stop(el);
					}
				}
			}
		}

		private void Stop(StatusEffect ef) {
			// stop this entry
			GameObject go = gameObject;
			Unit u = go.GetComponent<Unit>();
			// Passes -1 to undo the +1 that Apply passed for the same flags.
			u.SetFlags(ef.flags, -1);
			effects.Remove(ef);
		}

		ConfStatusEffectTweak FindTweak(EnumStatusEffect e) {
			if( tweaks == null ) {
				return null;
			}
			for( int i = 0; i < tweaks.Count; i++) {
				var f = tweaks[i];
				if( f.effect == e) {
					return f;
				}
			}
			return null;
		}

		public void SetTweaks(IList<ConfStatusEffectTweak> tweaks) {
			this.tweaks = tweaks;
		}

		public struct ImmunityTime {
			public EnumStatusEffect effect;
			// -1 - permanent effect, i.e. only explicit removal of the effect will allow it to pass again
			public float ttl;
		}

		/// <summary>
		/// Linear search of the config list; returns null for an effect that has no config entry.
		/// </summary>
		public static ConfStatusEffect GetConf(EnumStatusEffect e) {
			for( int i = 0; i < conf.effects.Count; i++) {
				if( conf.effects[i].effect == e ) {
					return conf.effects[i];
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Holds one applied effect's config values; Apply, SetTweak and Update change reduction,
	/// immunity_time and duration_ttl on this instance, not on the config entry.
	/// </summary>
	public class StatusEffect {

		public EnumStatusEffectKind kind;
		public EnumStatusEffect effect;
		public string status_text;
		public int prio;
		public ConfUnitFlags flags;
		public float reduction;
		public float duration_ttl;
		public float immunity_time;

		public WeakRef<GameObject> inflictor = new WeakRef<GameObject>(null);

		public StatusEffect(MonoBehaviour container, ConfStatusEffect conf, float duration_time = -1f) {
			kind = conf.kind;
			effect = conf.effect;
			status_text = conf.status_text;
			prio = conf.prio;
			flags = conf.flags;
			immunity_time = conf.immunity_time;
			duration_ttl = duration_time;
		}
	}
}
