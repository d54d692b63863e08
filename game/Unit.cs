/*
 * Defines the pooled game unit: a Unity component that, in Init, collects and configures its
 * sibling components (combat, AI, equipment, abilities, pathfinding, colliders) from a ProtoUnit
 * config, and in OnRelease returns them so the object can be reused. Incoming hits enter through
 * GetHit, which asks the combat component for the outcome and then drives sounds, floating text,
 * knockdown and death. Behavior flags are signed counters that configs add and remove through
 * SetFlags. A list of recent attack sound clips is static and shared by every unit; Update trims
 * it over time. Per-frame state such as collision timing, touched triggers and the hit-text
 * counter is refreshed in Update, FixedUpdate and the collision callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pathfinding;

namespace game {
    public class Unit : EntityRoot, IReleasable, IReusable {
        public static readonly float MAX_OUTLINE_TIME = 0.4f;
        /// <summary>
        /// Config id of the standalone script that GetHit injects when a hit knocks the unit down.
        /// </summary>
        private static uint KNOCK_DOWN_SCRIPT = Configs.ID("@script/knock_down");

        /// <summary>
        /// Shared by all units, so the trimming in Update runs at most once per threshold window
        /// however many units tick in that frame.
        /// </summary>
        private static float last_attack_sfx_time = 0f;
        /// <summary>
        /// Clip names played recently by any unit; PlaySfx appends to it, while PlayAttackSfx and
        /// Update remove the oldest entries.
        /// </summary>
        private static List<string> attack_sfx_list = new List<string>();
        private static readonly float ATTACK_SFX_TIME_THRESHOLD = 0.2f;
        private static readonly uint ATTACK_SFX_LIMIT = 4u;

        public delegate void OnDamageCb(DamageInfo info);

		public ProtoUnit proto { get; private set; }
		public Modifiers modifiers { get; private set; }
		public Inventory inventory { get; private set; }
		public Equipment equipment { get; private set; }
		public AI ai { get; private set; }
		public Animator anim { get; private set; }
		public CombatUnit combat { get; private set; }
		public Abilities abilities { get; private set; }
		public ScriptActions actions { get; private set; }
        public Memory memory { get; private set; }
        public ReusableSeeker seeker { get; private set; }
        public Iso iso { get; private set; }
        public StatusEffects stat_effects { get; private set; }
        public CharacterController controller { get; private set; }
        public CapsuleCollider col_capsule { get; private set; }
        public CapsuleCollider sel_capsule { get; private set; }
        public LootItems loot { get; private set; }
        public NavGridOccupation nav_guo { get; private set; }
        public Boosters boosters { get; private set; }
        public uint interrupt_stamp { get; private set; }
        public GameObject health_bar { get; private set; }
        public int nav_tags_bits { get; private set; }
        
        public float scale_orig {
            get { return orig_scale; }
        }

        public float scale {
            get {
                return transform.localScale.x;
            }

            // Non-positive values become 1 so the transform never collapses or flips; the combat
            // radius is rescaled with the mesh.
            set {
                if (value <= 0.0f) {
                    value = 1.0f;
                }
                this.transform.localScale = new UnityEngine.Vector3(value, value, value);
                combat.ScaleRaduis(value);
            }
        }

        /// <summary>
        /// False once the unit is dead, deactivated, or its AI is finished, disabled, paused or
        /// overwritten; most other queries and GetHit depend on this.
        /// </summary>
        public bool is_interactive {
            get { return
                    !is_dead &&
                    gameObject.activeSelf &&
                    ai.state != EnumScriptState.DONE &&
                    ai.state != EnumScriptState.DISABLED &&
                    ai.state != EnumScriptState.DISABLED_PERM &&
                    ai.state != EnumScriptState.PAUSED &&
                    ai.state != EnumScriptState.OVERWRITING;
            }
        }

        public bool can_be_target {
            get { return is_interactive && combat.can_be_target; }
        }
        
        /// <summary>
        /// Interactive and in a combat-related AI state, meaning none of the spawning, normal,
        /// incapacitated, grabbed or exit states.
        /// </summary>
        public bool is_in_battle {
            get { return is_interactive &&
                    ai.state != EnumScriptState.SPAWNING &&
                    ai.state != EnumScriptState.NORMAL &&
                    ai.state != EnumScriptState.INCAPACITATED &&
                    ai.state != EnumScriptState.GRABBED &&
                    ai.state != EnumScriptState.EXIT;
            }
        }

        public bool is_disabled {
            get { return ai.state == EnumScriptState.DISABLED; }
        }

        /// <summary>
        /// Besides being interactive, the is_responsive flag counter must also read as yes.
        /// </summary>
        public bool is_active {
            get { return is_interactive && flags.is_responsive.Yes(); }
        }

        public EnumParty party {
            get { return combat.party; }
            set { combat.party = value; }
        }

        public BattleArena spawn_arena;

		public FixedStack<Message> messages = new FixedStack<Message>();
        public ConfUnitFlags flags = new ConfUnitFlags();
        /// <summary>
        /// Compared in TryBumpUnit: a unit only pushes others whose mass is no greater than its
        /// own.
        /// </summary>
        public float mass  = 1.0f;

        private FunnelModifier funnel_mod;

        public Vector3 last_collision_pos;

        /// <summary>
        /// Scale captured at Init, restored on release and used by CalcCombatRadius, so it must be
        /// set before combat is initialized.
        /// </summary>
        private float orig_scale;
        public Unit.OnDamageCb OnDamage;
        /// <summary>
        /// Number of floating hit texts made this frame; Update resets it, and each later text
        /// waits 0.2 s longer than the previous one.
        /// </summary>
        private int hit_text_counter;

		public int   tap_frame;
        /// <summary>
        /// -1 means no unit collision since the last reset; IsStuck treats that as not stuck.
        /// </summary>
        public float last_collision_time = -1.0f;
        public NavPath nav_path = new NavPath();
        public GoalPosition goal_pos = new GoalPosition();
        public uint  ntag;
        public uint  hit_count;
        public string debug_msg;
        /// <summary>
        /// Cleared whenever Override replaces the running behavior.
        /// </summary>
        protected List<ActionTarget> tqueue = new List<ActionTarget>();
        public bool is_dead;
        public bool is_boss;

        public void Purge() {
        }

		/// <summary>
		/// Reusable components are fetched in dependency order: the collider sizes come from the
		/// CharacterController, combat needs the radius from orig_scale, memory needs the brain
		/// created by ai.Init, and combat.Refresh runs last so modifiers and the default weapon are
		/// counted.
		/// </summary>
		public void Init(ProtoUnit proto_) {
			proto = proto_;
            // Flags are counters, so they must go back to their base values before SetFlags adds
            // the proto's deltas below; otherwise a reused unit would stack the deltas twice.
            ResetFlags();

            orig_scale = gameObject.transform.localScale.x;
            mass = proto.mass;

            controller = GetComponent<CharacterController>();
            Error.Verify(controller != null);
            controller.enabled = proto.use_char_controller == 1;

            // The selection capsule is a trigger 1.5 times wider than the controller, so picking a
            // unit is easier than colliding with it.
            if (sel_capsule == null)
                sel_capsule = this.NewComponentOnce<CapsuleCollider>();
            
            sel_capsule.center = controller.center;
            sel_capsule.height = controller.height;
            sel_capsule.radius = controller.radius * 1.5f;
            sel_capsule.enabled = true;
            sel_capsule.isTrigger = true;
            
            // The physical capsule is slightly wider than the controller, by 0.01, and solid.
            if (col_capsule == null)
                col_capsule = this.NewComponent<CapsuleCollider>();

            col_capsule.center = controller.center;
            col_capsule.height = controller.height;
            col_capsule.radius = controller.radius + 0.01f;
            col_capsule.isTrigger = false;
            col_capsule.enabled = true;

            anim = GetComponent<Animator>();
            Error.Verify(anim != null);
            anim.enabled = true;

            if (proto.turn_layer != -1) {
                anim.SetLayerWeight(proto.turn_layer, 0.0f);
            }
            anim.logWarnings = false;

            modifiers = this.ReuseComponent<Modifiers>();
            modifiers.onExpired += OnModifierExpired;

            boosters = this.ReuseComponent<Boosters>();

            InitInventory();

			equipment = this.ReuseComponent<Equipment>();
			// Removing before adding keeps a single subscription when a pooled unit is initialized
			// again.
			equipment.OnChange -= OnEquipmentChange;
			equipment.OnChange += OnEquipmentChange;

			for (int i = 0; i < proto.equipment_slots.Count; ++i)
				equipment.AddSlot(proto.equipment_slots[i]);

			
			combat = this.ReuseComponent<CombatUnit>();
            combat.Init(proto.level, proto.max_health, CalcCombatRadius());

            combat.hp_min = proto.min_health;

			actions = this.ReuseComponent<ScriptActions>();
			actions.Init(proto.actions);

			ai = this.ReuseComponent<AI>();
            ai.Init(proto.script);

            memory = this.ReuseComponent<Memory>();
            memory.Init(ai.brain.memory);

			abilities = this.ReuseComponent<Abilities>();
            stat_effects = this.ReuseComponent<StatusEffects>();
            stat_effects.SetTweaks(proto.status_effect_tweaks);

            SetFlags(proto.flags);

            loot = this.ReuseComponent<LootItems>();

            iso = this.ReuseComponent<Iso>();

            nav_guo = this.ReuseComponent<NavGridOccupation>();
            nav_guo.dist_threshold = 2.0f;
            nav_guo.bounds_coeff = proto.bounds_coeff_guo;
            nav_guo.auto_update = proto.update_guo == 1;

            seeker = this.ReuseComponent<ReusableSeeker>();
            seeker.startEndModifier.exactEndPoint = Pathfinding.StartEndModifier.Exactness.SnapToNode;
            seeker.startEndModifier.exactStartPoint = Pathfinding.StartEndModifier.Exactness.SnapToNode;
            seeker.gizmoColor = GetInstanceColor();
            // Each nav tag in the proto turns on its bit in the seeker's traversable mask.
            for (int i = 0; i < proto.nav_tags.Count; ++i)
                SetNavTag(proto.nav_tags[i], true);

            if (funnel_mod == null)
                funnel_mod = gameObject.AddComponentOnce<FunnelModifier>();

            // Boss units and protos without a prefab get no floating bar; the bar starts hidden
            // and UpdateHealthBar shows and positions it.
            if (proto.is_boss == 0 && !String.IsNullOrEmpty(proto.health_bar_prefab)) {
                health_bar = ReuseGameObject(proto.health_bar_prefab);
                health_bar.AddComponentOnce<UIPanel>().depth = UI.INITIAL_DEPTH - 1;
                health_bar.SetActive(false);
                UI.ChangeParent(health_bar, UI.location_layer);
            }

            modifiers.Add(proto.modifiers);
            equipment.SetDefaultWeapon(proto.default_weapon);
            combat.Refresh();
        } // Init()

        /// <summary>
        /// Re-reads the config by the same id, which picks up a changed config without
        /// reinitializing components.
        /// </summary>
        public void RefreshProto() {
            if (proto != null)
                proto = G.conf.Get<ProtoUnit>(proto.id);
        }

        public void ResetFlags() {
            // Resetting flags has to be set here, to ensure is_interactive is set true
            // This order cannot be changed as other Enable/Disable invocations depend on this init step
            flags.ignore_obstacles = 0;
            flags.is_invincible = 0;
            flags.is_mobile = 1;
            flags.can_be_interrupted = 1;
            flags.is_responsive = 1;
            flags.can_use_abilities = 1;
            flags.allow_disabling_stat_effects = 1;
            flags.allow_modifiers_stat_effects = 1;
            flags.allow_dot_stat_effects = 1;
            flags.can_be_bumped = 1;
            flags.hide_health_bar = 0;
        }

        private void OnModifierExpired(ConfModifier cm) {
            combat.Refresh();
        }

        /// <summary>
        /// Ignored for non-interactive units. Otherwise the stamp goes up, a primary ability that
        /// overrides main behavior is stopped, the attack streak resets and any goal position or
        /// path is dropped.
        /// </summary>
        public void Interrupt() {
            if (!is_interactive)
                return;

            interrupt_stamp++;

            // Stop interruptable active abilities
            ActiveAbility primary = abilities.FindActivePrimary();
            if (primary != null && primary.proto.OverridesMainBehavior())
                abilities.StopActive(primary, false);

            combat.attacks_streak = 0;
            UnsetGoPos();
        } // Interrupt()

        /// <summary>
        /// With force_update the AI ticks at once, so the new node starts this frame instead of on
        /// the next Update.
        /// </summary>
        public void Override(BehaviorTreeNode node, bool force_update = false, Brain.OnCompleteCb cb = null, GameObject inflictor = null) {
            tqueue.Clear();
            ai.Override(node, cb, inflictor);
            if (force_update)
                ai.Update();
        } // Override()

        public void StopAbilities() {
            abilities.StopAllActive();
        }

        public void ResetHoldAbilities() {
            abilities.ResetHoldAbilities();
        }

        /// <summary>
        /// Shared by Init and callable on its own; the unsubscribe-then-subscribe keeps a single
        /// handler when the inventory is re-created.
        /// </summary>
        public void InitInventory() {
            inventory = this.ReuseComponent<Inventory>();
            inventory.Init(6, 21, 3, "@config/inventory_upgrade/player");

            inventory.OnChange -= HandleSpecialStock;
            inventory.OnChange += HandleSpecialStock;
        }

        /// <summary>
        /// Only additions and stack increases of special stock items react; their pickup script
        /// runs as a sequence queued on the AI.
        /// </summary>
        private void HandleSpecialStock(InventoryEvent e) {
            if (e.type != InventoryEventType.ADDED && e.type != InventoryEventType.STACKED)
                return;
            var ss = e.item.stock as ProtoSpecialStock;
            if (ss == null)
                return;
            var seq = Script.MakeSequence(ss.on_pickup);
            ai.Add(seq);
        } // HandleSpecialStock()

        /// <summary>
        /// Example: orig_scale 2 and a controller radius of 0.5 give a radius of 1 times
        /// CONTROLLER_RADIUS_MULT. Later changes to scale are applied through combat.ScaleRaduis.
        /// </summary>
        public float CalcCombatRadius() {
            var radius = orig_scale * controller.radius * Settings.CONTROLLER_RADIUS_MULT;
            return radius;
        } // CalcCombatRadius()

        /// <summary>
        /// Each entry of oflags is -1 (leave alone), 1 (add dir) or 0 (subtract dir). Applying a
        /// set with dir 1 and later with dir -1 restores the counters: is_mobile 1 with an entry of
        /// 0 becomes 0, and undoing it brings it back to 1.
        /// </summary>
        public void SetFlags(ConfUnitFlags oflags, int dir = 1) {
            for (var i = 0; i < oflags.Count(); ++i) {
                if (oflags.Get(i) == -1)
                    continue;
                var flag_value = flags.Get(i);
                var oflags_value = oflags.Get(i);
                if (oflags_value == 1)
                    flags.Set(i, flag_value + dir);
                else if (oflags_value == 0)
                    flags.Set(i, flag_value - dir);
            } // for i
        } // SetFlags()

        /// <summary>
        /// True only if every entry of oflags that is not -1 equals the unit's current counter,
        /// compared as ints.
        /// </summary>
        public bool CheckFlags(ConfUnitFlags oflags) {
            for (var i = 0; i < oflags.Count(); ++i) {
                if (oflags.Get(i) != -1 && flags.Get(i).Int() != oflags.Get(i).Int())
                    return false;
            }

            return true;
        } // CheckFlags()

        /// <summary>
        /// Updates the local bitmask and copies it into the seeker, so HasNavTag, which reads the
        /// seeker, stays in sync.
        /// </summary>
        public void SetNavTag(EnumNavTag tag, bool set = true) {
            nav_tags_bits = nav_tags_bits.BitSet((int)tag, set);
            seeker.traversableTags.tagsChange = nav_tags_bits;
        } // SetNavTag()

        public bool HasNavTag(EnumNavTag tag) {
            return (seeker.traversableTags.tagsChange & (1 << (int)tag)) != 0;
        }

        /// <summary>
        /// The same proto is checked both as a weapon and as equipment, and either branch may
        /// apply. Equip and unequip scripts are queued uniquely, keyed by their list's hash, and a
        /// missing counterpart script is logged.
        /// </summary>
        private void OnEquipmentChange(EquipmentEvent e) {
            this.gameObject.ClearMaterialCache();

            var equipment_proto = e.item.proto;
			var weapon_proto = equipment_proto as ProtoWeapon;
			var power_proto = equipment_proto as ProtoEquipment;

			if (e.type == EquipmentEventType.EQUIP) {
				if (weapon_proto != null)
					anim.SetInteger("Weapon", (int)weapon_proto.animation_weapon);

				if (power_proto != null && power_proto.equip_script.Count > 0) {
					ai.AddUnique(Script.MakeSequence(power_proto.equip_script), power_proto.equip_script.GetHashCode());
					if (power_proto.unequip_script.Count == 0)
						Log.Error("Missing unequip script for " + power_proto.strid);
				}

                // A stacked equip adds to an item already in place, so its cooldowns are not set
                // again.
                if (!e.stacked)
                    abilities.SetItemCooldowns(e.item);
				combat.Refresh();
				combat.UpdatePlayerLevel();
				abilities.Refresh();
				Loot.UpdateOnEquipmentChanged();
			} else if (e.type == EquipmentEventType.UNEQUIP) {
                // Abilities the item granted are stopped before its stats are removed by the
                // refresh below.
                HList<ProtoAbility> abilities_list = e.item.EnumAbilities();
                for (int i = 0; i < abilities_list.Count; ++i)
                    abilities.StopActive(abilities_list[i].ability, false);

				if (weapon_proto != null)
					anim.SetInteger("Weapon", 0);

				if (power_proto != null && power_proto.unequip_script.Count > 0) {
					ai.AddUnique(Script.MakeSequence(power_proto.unequip_script), power_proto.unequip_script.GetHashCode());
					if (power_proto.equip_script.Count == 0)
						Log.Error("Missing equip script for " + power_proto.strid);
				}

				combat.Refresh();
				combat.UpdatePlayerLevel();
				abilities.Refresh();
			} else if (e.type == EquipmentEventType.CONSUME) {
				// ignored now
			}
		} // OnEquipmentChange()

        /// <summary>
        /// true makes the unit solid, bumpable and driven by its controller; false turns the
        /// capsule into a trigger and lets the unit ignore obstacles.
        /// </summary>
        public void MakeCollideable(bool flag) {
            this.flags.can_be_bumped = flag ? 1 : 0;
            this.flags.ignore_obstacles = flag ? 0 : 1;
            col_capsule.isTrigger = !flag;
            controller.enabled = flag;
        }

        /// <summary>
        /// Unregistering also removes the unit's grid occupation at once; registering only
        /// re-enables auto updates, so occupation is rebuilt by the grid component.
        /// </summary>
        public void RegisterInWorld(bool flag) {
            if (!flag) {
                combat.Unregister();
                nav_guo.RemoveGUO();
            } else {
                combat.Register();
            }

            nav_guo.auto_update = flag;
            controller.enabled = flag;
            col_capsule.enabled = flag;
            sel_capsule.enabled = flag;
        }

        /// <summary>
        /// Puts the Weapon animator parameter back from the equipped weapon. Before the first Init,
        /// equipment is null and nothing is done.
        /// </summary>
        public void OnEnable() {
            if (equipment != null) {
                var weapon = equipment.GetWeapon();
                if (weapon != null) {
                    anim.SetInteger("Weapon", (int)weapon.animation_weapon);
                }
            }
        } // OnEnable()

        /// <summary>
        /// Visual state is restored while orig_scale still holds its value, and only then is it
        /// zeroed. Components go back through EntityComponent.Release and the proto is marked
        /// released in the config before the reference is cleared.
        /// </summary>
        public override void OnRelease() {
            RegisterInWorld(false);

            SetAlpha(1);
            Outline(false);
            ShowShadow(true);
            transform.localScale = new Vector3(orig_scale, orig_scale, orig_scale);

            last_collision_time = -1.0f;
            tap_frame = 0;
            messages = new FixedStack<Message>();
            ntag = 0;
            interrupt_stamp = 0;
            hit_count = 0;
            debug_msg = null;
            is_dead = false;
            is_boss = false;
            flags = new ConfUnitFlags();
            orig_scale = 0;
            mass = 1.0f;
            active_triggers.Clear();
            spawn_arena = null;
            EntityComponent.Release(ai);
            EntityComponent.Release(abilities);
            EntityComponent.Release(boosters);
            EntityComponent.Release(inventory);
            EntityComponent.Release(equipment);
            EntityComponent.Release(combat);
            EntityComponent.Release(memory);
            EntityComponent.Release(actions);
            EntityComponent.Release(modifiers);
            EntityComponent.Release(loot);
            EntityComponent.Release(iso);
            EntityComponent.Release(nav_guo);
            EntityComponent.Release(stat_effects);
            EntityComponent.Release(seeker);
            
            if (nav_path != null) {
                nav_path.Release();
            }

            if (health_bar != null) {
                ReleaseGameObject(health_bar);
                health_bar = null;
            }

            G.conf.MarkReleased(proto);
            proto = null;
        }

        public void ShowShadow(bool flag) {
            var go = gameObject.FindChild("shadow");
            if (go != null)
                go.SetActive(flag);
        } // ShowShadow()

        public void SetAlpha(float alpha) {
            alpha = Mathf.Clamp(alpha, 0.0f, 1.0f);
            gameObject.MatSetAlpha(alpha);
        }

		/// <summary>
		/// A cube around the controller center. Example: radius 0.5, height 2 and scale 1.5 give
		/// max(0.5, 1) * 1.5, so a cube of side 1.5.
		/// </summary>
		public Bounds GetBounds() {
            Vector3 center = controller.transform.position + controller.center;
            float max_dim = Mathf.Max(controller.radius, 0.5f * controller.height);
            max_dim *= this.scale;
            Bounds bounds = new Bounds(center, new Vector3(max_dim, max_dim, max_dim));
            return bounds;
        }

        /// <summary>
        /// Starts from the collider's world bounds and multiplies their size by scale.
        /// </summary>
        public Bounds GetBoundsPrecise() {
            Bounds bounds = col_capsule.bounds;
            bounds.size *= scale;
            return bounds;
        }

        public void Start() {
		} // Start()

		public void OnDisable() {
		} // OnDisable()

        public bool IsAllyTo(EnumParty other) {
			return party == other;
		}

        /// <summary>
        /// Any party other than the unit's own counts as an enemy.
        /// </summary>
        public bool IsEnemyTo(EnumParty other) {
            return !IsAllyTo(other);
		}

		public AttackInfo NewAttack() {
            AttackInfo ai = combat.NewAttack();
            if (ai.status == AttackStatus.MISS)
                MakeHitFText(L.T("miss"), EnumFTextStyle.HIT);
            return ai;
        } // NewAttack()

		/// <summary>
		/// Setting the AI to DONE makes is_interactive false, so later hits return INVALID.
		/// </summary>
		public void Kill() {
			combat.Kill();
            ai.state = EnumScriptState.DONE;
            Sound.Play(gameObject, transform.position, proto.sound_defeat);
		} // Kill()

		/// <summary>
		/// Only crits on a responsive, non-item unit qualify, and only above half of max HP. With
		/// HP_MAX 100, a crit of 51 knocks down but 50 does not.
		/// </summary>
		private bool CheckAutoKnockdown(DamageInfo damage) {
			if (damage.status != DamageStatus.CRIT)
				return false;

            if (flags.is_responsive.No())
                return false;

            if (party == EnumParty.ITEM)
				return false;

			return damage.value > combat.HP_MAX / 2;
		}

        /// <summary>
        /// The delay is read when the coroutine starts, before MakeHitFText increments the counter:
        /// the second text of a frame waits 0.2 s and the third 0.4 s.
        /// </summary>
        private IEnumerator DisplayHitTextDelayed(string text, Vector3 ftext_pos, EnumFTextStyle style) {
            yield return new WaitForSeconds(0.2f * hit_text_counter);
            FText.Create(text, ftext_pos, style, false, false);
        }

        /// <summary>
        /// Texts are raised 0.2 above the health bar height. An inactive object cannot run
        /// coroutines, so a later text on it is dropped, but the counter still grows.
        /// </summary>
        public void MakeHitFText(string text, EnumFTextStyle style = EnumFTextStyle.HIT) {
            Vector3 ftext_pos = transform.position;
            ftext_pos.y += proto.health_bar_position + 0.2f;
            if (hit_text_counter == 0)
                FText.Create(text, ftext_pos, style, false, false);
            else if (gameObject.activeSelf)
                StartCoroutine(DisplayHitTextDelayed(text, ftext_pos, style));
            hit_text_counter++;
        }

		/// <summary>
		/// Returns INVALID with a value of 0 when the unit is not interactive. An invincible unit
		/// only records the hitter. A hit with no damage range and no script does nothing. Every
		/// other hit is resolved by combat.GetHit, followed by effects, death or knockdown, script
		/// injection, OnDamage, the inflictor's attack stamps and the GET_HIT event.
		/// </summary>
		public DamageInfo GetHit(HitInfo hit) {
            DamageInfo damage = new DamageInfo { status = DamageStatus.INVALID, value = 0.0f };

            if (!is_interactive)
                return damage;

            if (flags.is_invincible.Yes()) {
                combat.UpdateHitter(hit.inflictor);
                return damage;
            }

            if (hit.dmg_range.max == 0 && (hit.inject_script == null || hit.inject_script.Count == 0))
                return damage;

			damage = combat.GetHit(hit);
			if (damage.status == DamageStatus.HIT || damage.status == DamageStatus.CRIT) {

                if (!hit.damage_is_muted && hit.sfx != null)
                    PlayGetHitSfx(hit.inflictor, hit.sfx.hit);

                // A hit whose integer damage rounds to 0 still counts, and can still kill or
                // inject, but shows no text, VFX or damage sounds.
                if (damage.int_value > 0) {
                    if (hit.prefab_hit != null && hit.prefab_hit.Length > 0) {
                        VFX vfx = VFX.Create(hit.prefab_hit);
                        vfx.Transform(vt => vt.position = this.transform.position + controller.center);
                    }

                    string text = string.Format(
                        "- {0} {1}",
                        damage.int_value,
                        damage.status == DamageStatus.CRIT ? L.T("critical!") : string.Empty);

                    MakeHitFText(text, damage.status == DamageStatus.HIT ? EnumFTextStyle.HIT : EnumFTextStyle.CRIT);

                    if (!hit.damage_is_muted) {
                        // These go through PlaySfx directly, so they bypass the per-clip limit in
                        // PlayAttackSfx but still add to the shared list.
                        PlaySfx(gameObject, proto.sound_damage);
                        if (combat.HP > 0)
                            PlaySfx(gameObject, proto.sound_damage_scream);
                        else
                            PlaySfx(gameObject, proto.sound_defeat);
                    }
				}

				// At zero HP, the inflictor's CombatUnit, if any, is credited with a kill, and
				// DONE makes the unit non-interactive for later hits.
				if (combat.HP == 0) {
					if (hit.inflictor != null) {
                        var co = hit.inflictor.GetComponent<CombatUnit>();
                        if (co != null)
                            co.kills++;
                    }
                    ai.state = EnumScriptState.DONE;
                } else {
					if (damage.force_knock_down || CheckAutoKnockdown(damage))
                        InjectStandaloneScript(KNOCK_DOWN_SCRIPT, null, hit.inflictor);
                }

				hit_count++;

				// Scripts are injected only while the unit survives, unless inject_force asks for
				// them on a killing hit too.
				if (hit.inject_force || combat.HP > 0) {
					if (hit.inject_script != null && hit.inject_script.Count > 0) {
						ai.AddUnique(Script.MakeSequence(hit.inject_script), hit.inject_script.GetHashCode(), false, null, hit.inflictor);
					}
                }
            } else if (damage.status == DamageStatus.BLOCK) {
                if (!hit.damage_is_muted && hit.sfx != null && hit.sfx.block.clip.Length > 0)
                    PlayGetHitSfx(hit.inflictor, hit.sfx.block);
                if (hit.prefab_hit != null && hit.prefab_hit.Length > 0) {
                    VFX vfx = VFX.Create(hit.prefab_hit);
                    vfx.Transform(vt => vt.position = this.transform.position + controller.center);
                }

                if (hit.show_status)
                    MakeHitFText(L.T("Block"), EnumFTextStyle.HIT);
            } else if (damage.status == DamageStatus.DODGE) {
                if (!hit.damage_is_muted && hit.sfx != null && hit.sfx.dodge.clip.Length > 0)
                    PlayGetHitSfx(hit.inflictor, hit.sfx.dodge);
                if (hit.show_status)
                    MakeHitFText(L.T("Dodge"), EnumFTextStyle.HIT);
            }

            // Subscribers get every resolved outcome, including BLOCK, DODGE and MISS, but not the
            // early returns above.
            if (OnDamage != null)
                OnDamage.Invoke(damage);

            if (hit.inflictor != null) {
                // These stamps are needed to check if melee/ranged attacks have been interrupted
                var owner = hit.inflictor.AsComponent<Unit>();
                if (hit.type == EnumHit.MELEE)
                    owner.memory.Set(new VarName("MELEE_ATTACK_STAMP"), (float)owner.combat.attacks);
                else if (hit.type == EnumHit.RANGED)
                    owner.memory.Set(new VarName("RANGED_ATTACK_STAMP"), (float)owner.combat.attacks);
            }

            // Reset attacker's target to hitter by default
            if (combat.target == null && hit.inflictor != null)
                combat.cutarget = hit.inflictor.GetComponent<CombatUnit>();

            // Fired after all damage handling so AI listeners see the updated HP and target.
            ai.EventFire("GET_HIT");

			return damage;
		} // GetHit()

        /// <summary>
        /// A clip already in the shared list plays only while the list holds fewer than
        /// ATTACK_SFX_LIMIT entries. A new clip first drops the oldest entry and then plays.
        /// Example: with four entries present, one more copy of a listed clip is skipped.
        /// </summary>
        public void PlayAttackSfx(GameObject go, ConfSound sfx) {
            if (attack_sfx_list.IndexOf(sfx.clip) >= 0) {
                if (attack_sfx_list.Count < ATTACK_SFX_LIMIT)
                    PlaySfx(go, sfx);
            } else {
                if (attack_sfx_list.Count > 0)
                    attack_sfx_list.RemoveAt(0);
                PlaySfx(go, sfx);
            }
        }

        public void PlayGetHitSfx(GameObject go, ConfSound sfx) {
            PlayAttackSfx(go, sfx);
        }

        /// <summary>
        /// Empty clip names are skipped without touching the shared list.
        /// </summary>
        private void PlaySfx(GameObject go, ConfSound sfx) {
            if (sfx.clip.Length == 0)
                return;
            attack_sfx_list.Add(sfx.clip);
            Sound.Play(go, transform.position, sfx);
        }

        /// <summary>
        /// Plays the first step sound whose ground type matches the current location; item-party
        /// units use the Sound.Play overload without a position.
        /// </summary>
        private void LookupAndPlayStepSound(bool is_left) {
			var step_sounds = is_left ? proto.step_sounds.left : proto.step_sounds.right;
			EnumGroundType ground_type = G.self.curr_loc.proto.ground_type;
			for (int j = 0; j < step_sounds.Count; ++j) {
				var sound = step_sounds[j];
				if (sound.ground == ground_type) {
                    if (party == EnumParty.ITEM)
                        Sound.Play(gameObject, sound.sound, 0f);
                    else
                        Sound.Play(gameObject, transform.position, sound.sound);
					break;
				}
			}
		}

        public void SoundStepLeft() {
            LookupAndPlayStepSound(true);
        }

        public void SoundStepRight() {
            LookupAndPlayStepSound(false);
        }

        /// <summary>
        /// Each frame starts the hit-text delay over. Once more than 0.2 s have passed since the
        /// last trim, the oldest shared sfx entry is dropped.
        /// </summary>
        public void Update() {
            hit_text_counter = 0;
            if (Time.time - last_attack_sfx_time > ATTACK_SFX_TIME_THRESHOLD) {
                last_attack_sfx_time = Time.time;
                if (attack_sfx_list.Count > 0)
                    attack_sfx_list.RemoveAt(0);
            }
        } // Update()

        /// <summary>
        /// dist2_threshold is a squared distance: 4 rejects nodes farther than 2 units and returns
        /// a default NNInfo. A threshold of 0 accepts any nearest node.
        /// </summary>
        public NNInfo GetNavTile(float dist2_threshold = 0.0f) {
            Vector3 from = transform.position;
			var nn = G.self.astar.GetNearest(from, NNConstraint.Default);

            if (dist2_threshold > 0.0f) {
                if (((Vector3)nn.node.position - from).sqrMagnitude > dist2_threshold)
                    return default(NNInfo);
            }
            return nn;
        }

        /// <summary>
        /// Passing null removes only destroyed or inactive entries, clearing triggers that went
        /// away without an exit callback.
        /// </summary>
        public void FixedUpdate() {
            RemoveAllFromActiveTriggers(null);
        }

        public void SetRimColor(float power, Color color) {
            gameObject.MatSetRimColor(power, color);
        }

        public void SetColor(Color color) {
            gameObject.MatSetColor(color);
        }

        public void SetOutlineColor(float width, Color color) {
            gameObject.MatSetOutlineColor(width, color);
        }

        public void Outline(bool flag) {
            gameObject.MatOutline(flag);
        }

        /// <summary>
        /// Hidden at full HP, when the unit is not interactive, and for the player. Otherwise the
        /// head point goes to screen space through the world camera and back into UI space through
        /// the UI camera.
        /// </summary>
        private void UpdateHealthBar() {
            if (health_bar == null)
                return;

            if (combat.HP == combat.HP_MAX || !is_interactive || this == G.self.player) {
                health_bar.SetActive(false);
            } else {
                if (G.self.wcamera != null && UI.camera != null) {
                    health_bar.SetActive(flags.hide_health_bar.No());

                    Vector2 ps = G.self.wcamera.camera.WorldToScreenPoint(transform.position + new Vector3(0, proto.health_bar_position, 0));
                    health_bar.transform.position = UI.camera.ScreenToWorldPoint(ps);
                    health_bar.transform.Find("progress").GetComponent<UIProgressBar>().value = combat.GetHPPercent();
                }
            }
        }

        /// <summary>
        /// Runs after Update so the bar follows the unit's final position for the frame.
        /// </summary>
        public void LateUpdate() {
            UpdateHealthBar();
        }

        /// <summary>
        /// Only other units with an enabled controller count. The timer starts at the first contact
        /// and restarts whenever the unit has moved more than 0.1 (0.01 squared) since the previous
        /// contact.
        /// </summary>
        private void OnControllerColliderHit(ControllerColliderHit hit) {
            Unit unit = hit.collider.GetComponent<Unit>();
            if (unit == this || unit == null || !unit.controller.enabled)
                return;

            var pos = transform.position;
            if (last_collision_time == -1.0f)
                last_collision_time = Time.time;

            if ((last_collision_pos - pos).sqrMagnitude > 0.01f) {
                last_collision_time = Time.time;
            }
            last_collision_pos = pos;

            OnCollision(unit);
        }

        public static readonly float STUCK_TIME_THRESHOLD = 0.5f;
        /// <summary>
        /// Example: touching units for 0.6 s while moving less than 0.1 counts as stuck; a Move
        /// with no collision clears this through ResetIsStuck.
        /// </summary>
        public bool IsStuck() {
            bool stuck = last_collision_time != -1.0f && (Time.time - last_collision_time) > STUCK_TIME_THRESHOLD && (last_collision_pos - transform.position).sqrMagnitude < 0.01f;
            return stuck;
        }

        public void ResetIsStuck() {
            last_collision_time = -1.0f;
        }

        protected virtual void OnCollision(Unit other) {
            TryBumpUnit(other);
        }

        public bool IsTapped() {
			return tap_frame == Time.frameCount;
        }

        public bool CanBeBumped() {
            return is_interactive && flags.can_be_bumped.Yes();
        }

        /// <summary>
        /// Nudges the other unit 0.05 along this unit's right axis, flipped to the side the other
        /// unit is on, so it steps aside rather than being pushed straight back. Equal masses still
        /// push.
        /// </summary>
        protected bool TryBumpUnit(Unit other) {
            if (other == this)
                return false;

            if (!other.CanBeBumped() || this.mass < other.mass)
                return false;

            var right = this.transform.right;
            var dir = (other.transform.position - this.transform.position).normalized;
            if (Vector3.Dot(dir, right) <= 0)
                right *= -1;

            other.Move(right * 0.05f);
            return true;
        }

        /// <summary>
        /// An explicit goal position wins over the end point of the current path; pos is zeroed
        /// when neither exists.
        /// </summary>
        public bool GetGoPos(ref Vector3 pos) {
            pos = Vector3.zero;
            if (!goal_pos.Empty()) {
                pos = goal_pos.Get();
                return true;
            } else if (!nav_path.Empty()) {
                var p = nav_path.path as Pathfinding.ABPath;
                pos = p.originalEndPoint;
                return true;
            }
            return false;
        }

        /// <summary>
        /// When randomizing, the unit is placed at a random horizontal offset within its combat
        /// radius and then moved toward pos through the controller, so overlaps are resolved by
        /// collision.
        /// </summary>
        public void SetSpawnPos(Vector3 pos, Quaternion rot, bool randomize) {
            if (randomize) {
                var dir = UnityEngine.Random.insideUnitSphere * combat.radius;
                dir.y = 0.0f;
                var np = pos + dir;
                transform.position = np;
                transform.rotation = rot;
                MoveToPos(pos);
            } else {
                transform.position = pos;
                transform.rotation = rot;
            }
        }

        public CollisionFlags MoveToPos(Vector3 new_pos) {
            return Move(new_pos - this.transform.position);
        }

        /// <summary>
        /// Height is restored after the controller move, so movement stays on the horizontal plane.
        /// A move with no collisions also clears the stuck timer.
        /// </summary>
        public CollisionFlags Move(Vector3 dir) {
            var old_y = this.transform.position.y;
            var flags = controller.Move(dir);
            var pos = transform.position;
            pos.y = old_y;
            transform.position = pos;
            if (flags == CollisionFlags.None)
                ResetIsStuck();
            return flags;
        }

        /// <summary>
        /// Clearing first drops any path, so GetGoPos then returns this point.
        /// </summary>
        public void SetGoPos(Vector3 pos) {
            this.UnsetGoPos();

            goal_pos.Set(pos);
        }

        public bool HasGoPos() {
            return !goal_pos.Empty() || nav_path.IsValid();
        }

        public void UnsetGoPos() {
            goal_pos.Unset();
            nav_path.Release();
        }

        /// <summary>
        /// Weapons without categories are skipped: the equipped weapon is tried first, then the
        /// proto's default; otherwise the result is null.
        /// </summary>
        public ProtoWeapon GetWeapon() {
            var weapon = equipment.GetWeapon();
            if (weapon != null && weapon.categories.Count > 0)
                return weapon;

            if (proto.default_weapon.categories.Count > 0)
                return proto.default_weapon;

            return null;
        }

        /// <summary>
        /// Gizmo color derived from the instance id, so each unit's seeker path is drawn in its own
        /// color.
        /// </summary>
        public Color GetInstanceColor() {
            return ((int)gameObject.GetInstanceID()).AsColor();
        }

		/// <summary>
		/// Walks backwards so that removing an entry does not skip the next one; null, go itself
		/// and inactive objects are removed.
		/// </summary>
		public void RemoveAllFromActiveTriggers(GameObject go) {
			for (int i = active_triggers.Count; i --> 0; ) {
				if (active_triggers[i] == null || active_triggers[i] == go || !active_triggers[i].activeInHierarchy) {
					active_triggers.RemoveAt(i);
				}
			}
		} // RemoveAllFromActiveTriggers()

		/// <summary>
		/// Null and duplicate objects are ignored, so each trigger appears once.
		/// </summary>
		public void AddToActiveTriggers(GameObject go) {
			if (go != null)
				if (active_triggers.IndexOf(go) < 0)
					active_triggers.Add(go);
		}

        protected List<GameObject> active_triggers = new List<GameObject>();
		private void OnTriggerEnter(Collider c) {
			AddToActiveTriggers(c.gameObject);
		} // OnTriggerEnter()

		private void OnTriggerExit(Collider c) {
            RemoveAllFromActiveTriggers(c.gameObject);
		} // OnTriggerExit()

		/// <summary>
		/// A listed trigger that has been deactivated since it was added does not count.
		/// </summary>
		public bool IsTriggered(GameObject go) {
            return active_triggers.IndexOf(go) >= 0 && go.activeInHierarchy;
		} // IsTriggered()

        public bool IsTriggered(string tag) {
            for (int i = 0; i < active_triggers.Count; ++i) {
                var go = active_triggers[i];
                if (go == null)
                    continue;
                if (go.activeInHierarchy && tag.Equals(active_triggers[i].tag)) {
                    return true;
                }
            }
            return false;
        } // IsTriggered()

        public void MarkCanBeTarget(bool flag) {
            combat.can_be_target = flag;
        }

        /// <summary>
        /// The sequence is queued uniquely, keyed by the hash of the configured node list, with an
        /// optional completion callback and inflictor.
        /// </summary>
        public BehaviorTreeNode InjectStandaloneScript(uint conf_id, Brain.OnCompleteCb cb = null, GameObject inflictor = null) {
            var actions = G.conf.Get<ConfStandaloneScript>(conf_id).nodes;
            var seq = Script.MakeSequence(actions);
            ai.AddUnique(seq, actions.GetHashCode(), true, cb, inflictor);
            return seq;
        } // InjectStandaloneScript()

        public BehaviorTreeNode InjectStandaloneScript(string conf_id, Brain.OnCompleteCb cb = null, GameObject inflictor = null) {
            return InjectStandaloneScript(G.conf.ValidID(conf_id), cb, inflictor);
        } // InjectStandaloneScript()

        /// <summary>
        /// Stops and resets the AI before rebuilding it from the proto script, so no old behavior
        /// carries over.
        /// </summary>
        public void RebootBrain() {
            ai.Stop();
            ai.Reset();
            ai.Init(proto.script);
        }

        /// <summary>
        /// Only a child named light_object is switched; units without one are left unchanged.
        /// </summary>
        public void SetLighting(bool value) {
            var lightgo = gameObject.FindChild("light_object");
            if (lightgo) {
                lightgo.SetActive(value);
            }
        }

    } // class Unit

} // namespace game
