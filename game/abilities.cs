/*
 * Keeps a character's ability slots. There are three five-slot gem inventories (melee, ranged,
 * magic), and the one that matches the equipped weapon's category is rebuilt by Refresh into the
 * flat list `all`, followed by abilities that equipment grants. Use checks cooldown and active
 * state, consumes items, applies modifiers and hands a behavior-tree script to the AI; the run is
 * tracked in `actives` until the AI's finish callback calls OnFinishActive. Update ticks cooldowns
 * every frame, and `saved_cooldowns` carries remaining cooldowns across each Refresh rebuild.
 * Purge must run before Load, Refresh or any set operation, because it creates the three sets and
 * `valid_indices`.
 */
using System.IO;
using System.Collections.Generic;
using System.Collections;

namespace game {

	public class Abilities: EntityComponent, IReleasable, IReusable {
		
		public static readonly int MAX = 6;
		/// <summary>
		/// Each gem set holds 5 slots (6 − 1). This value sizes the sets in InitSet and bounds the
		/// loops in TotalRating and HasFreeSlot.
		/// </summary>
		public static readonly int SET_SIZE = MAX - 1;

		public delegate void OnChangeCb();
		/// <summary>
		/// Raised at the end of Refresh and whenever an entry is removed from `all` by Remove or
		/// RemoveIfDepleted; Purge clears all subscribers.
		/// </summary>
		public OnChangeCb OnChange;

		public delegate void OnUseCb(Ability ab);
		/// <summary>
		/// Invoked only after Use has fully succeeded.
		/// </summary>
		public OnUseCb OnUse;

		/// <summary>
		/// Rebuilt by Refresh: the current set's slots in order, with a placeholder for each empty
		/// slot, then equipment abilities. At and ActionTarget.ability_idx index positions in this
		/// list.
		/// </summary>
		List<Ability> all = new List<Ability>();
		/// <summary>
		/// Runs started by MakeActive; an entry leaves only through OnFinishActive.
		/// </summary>
		List<ActiveAbility> actives = new List<ActiveAbility>();
		/// <summary>
		/// Multiplier SetCooldown applies to the configured cooldown; it starts at 1.0 and has no
		/// bounds.
		/// </summary>
		public ModVar cooldown_reduction = new ModVar(1.0f, float.NegativeInfinity, float.PositiveInfinity);
		/// <summary>
		/// Remaining cooldown in ms per ability proto id. Refresh fills it before discarding `all`,
		/// and the next Update re-applies the values and then clears the dictionary.
		/// </summary>
		Dictionary<uint, uint> saved_cooldowns = new Dictionary<uint, uint>();
		private Inventory melee_set;
		private Inventory ranged_set;
		private Inventory magic_set;
		/// <summary>
		/// Points at one of the three sets, chosen by Refresh; null until then.
		/// </summary>
		private Inventory current_set;
		
		/// <summary>
		/// Positions in `all` that hold a real ability rather than a placeholder; created lazily by
		/// Reset.
		/// </summary>
		public List<int> valid_indices { get; private set; }
		public EnumEquipmentCategory current_category { get; private set; }
		public bool current_set_enabled {
			// Stays false after Purge (category ALL) until Refresh reads a weapon category.
			get { return current_category != EnumEquipmentCategory.ALL && current_set != null; }
		}

		public static ProtoAbility Proto(uint proto_id) {
			return G.conf.Get<ProtoAbility>(proto_id);
		}
		
		/// <summary>
		/// Every change inside a set fires Refresh, so `all` tracks the gems.
		/// </summary>
		private void InitSet(Inventory ab_set) {
			ab_set.Init(SET_SIZE, SET_SIZE, 0, null);
			ab_set.OnChange += Refresh;
		}
		
		/// <summary>
		/// Returns the component to a fresh state for reuse. It drops abilities, cooldown state,
		/// counters and callbacks, and replaces the three sets with new Inventory components that
		/// are re-subscribed to Refresh. Subscribers to OnChange/OnUse must attach after this call.
		/// </summary>
		public void Purge() {
			Reset();
			saved_cooldowns.Clear();
			cooldown_reduction.Reset();
			script_counters.Clear();
			current_category = EnumEquipmentCategory.ALL;
			current_set = null;
			OnChange = null;
			OnUse = null;
			valid_indices.Clear();
			all.Clear();
			melee_set = ReuseComponent<Inventory>();
			ranged_set = ReuseComponent<Inventory>();
			magic_set = ReuseComponent<Inventory>();
			current_category = EnumEquipmentCategory.ALL;

			InitSet(melee_set);
			InitSet(ranged_set);
			InitSet(magic_set);
		}
		
		/// <summary>
		/// Releases the three sets that Purge created.
		/// </summary>
		public override void OnRelease() {
			EntityComponent.Release(melee_set);
			EntityComponent.Release(ranged_set);
			EntityComponent.Release(magic_set);
		}

		/// <summary>
		/// Each set is read from its own list id; Refresh then rebuilds `all` for the current
		/// weapon.
		/// </summary>
		public void Load(List<DataItem> data) {
			melee_set.LoadNew(data, EnumItemList.CHARACHTER_ABILITIES, (uint)SET_SIZE);
			ranged_set.LoadNew(data, EnumItemList.CHARACHTER_ABILITIES_RANGED, (uint)SET_SIZE);
			magic_set.LoadNew(data, EnumItemList.CHARACHTER_ABILITIES_MAGIC, (uint)SET_SIZE);
			Refresh();
		}
		
		public void Save(List<DataItem> data) {
			melee_set.Save(data, null, EnumItemList.CHARACHTER_ABILITIES);
			ranged_set.Save(data, null, EnumItemList.CHARACHTER_ABILITIES_RANGED);
			magic_set.Save(data, null, EnumItemList.CHARACHTER_ABILITIES_MAGIC);
		}

		public int Count {
			get { return all.Count; }
		}

		/// <summary>
		/// Clears only the flat list and valid indices; gem sets, saved cooldowns and `actives` are
		/// untouched.
		/// </summary>
		public void Reset() {
			all.Clear();
			if (valid_indices == null) {
				valid_indices = new List<int>();
			}
			valid_indices.Clear();
		}

		/// <summary>
		/// Returns 0 when nothing is saved, so the Max in Refresh keeps the ability's own value.
		/// </summary>
		uint GetSavedCooldown(Ability ab)
		{
			if(saved_cooldowns.ContainsKey(ab.proto.id)) {
				var cooldown = saved_cooldowns[ab.proto.id];    
				return cooldown;   
			}
			return 0; 
		}

		// check if required items are equipped
		private static bool CheckIfRequiredItemsEquipped (ProtoGem proto, Equipment eq)
		{
			// An empty slot or a non-gem (proto null) or a gem without requirements always passes.
			if(proto == null || proto.requires_eqipped.Count == 0) {
				return true;
			}
			
			// Works on a copy, so the proto's list is not changed. Each category of each equipped
			// item removes one matching requirement (List.Remove drops the first occurrence).
			// Example: requirements [MELEE, MELEE] with one sword whose categories are [MELEE]
			// leaves one entry, so the result is false.
			List<EnumEquipmentCategory> catList = new List<EnumEquipmentCategory>(proto.requires_eqipped);
			for(int i=0; i<eq.slots.Count; ++i) {
				if (eq.slots[i].Empty()) {
					continue;
				}
				ProtoItem item = eq.slots[i].item.proto;
				for(int j=0; j<item.categories.Count; ++j) {
					catList.Remove(item.categories[j]);
				}
			}
			return catList.Count == 0;
		}

		/// <summary>
		/// Sums upgrade ratings over the first five slots of the set ResolveSet gives for ALL, i.e.
		/// current_set; invalid slots add nothing.
		/// </summary>
		public uint TotalRating() {
			uint rating = 0;
			for (int i = 0; i < SET_SIZE; ++i) {
				var gem = GetAsItem(i);
				if (gem.IsValid()) {
					rating += ItemUpgrades.GetRating(gem);
				}
			}
			return rating;
		}

		/// <summary>
		/// Empties the three gem sets and the flat list; cooldown data is kept.
		/// </summary>
		public void Clear() {
			melee_set.Reset();
			ranged_set.Reset();
			magic_set.Reset();
			Reset();
		}

		/// <summary>
		/// The defaulted event parameter lets this be both an Inventory.OnChange handler and a
		/// direct call.
		/// </summary>
		public void Refresh(InventoryEvent e = default(InventoryEvent)) {
			// save cooldowns
			for(int i=0; i<all.Count; ++i) {
				// Keeps the larger value, so back-to-back Refreshes before an Update never shorten
				// a cooldown. Example: 3000 ms remaining with 5000 saved stays 5000.
				var start_cd = GetSavedCooldown(all[i]);
				saved_cooldowns[all[i].proto.id] = System.Math.Max(all[i].cooldown_ms,start_cd);
			}
			

			// Old Ability objects are discarded; new ones get their cooldowns back only in the
			// next Update.
			Reset();
			var eq = EnsureComponent<Equipment>();
			
			// Any category other than the three weapon kinds falls back to the melee set, while
			// current_category keeps the real value.
			current_category = eq.GetWeaponCategory();
			if(current_category == EnumEquipmentCategory.MELEE_WEAPON) {
				current_set = melee_set;
			} else if(current_category == EnumEquipmentCategory.RANGED_WEAPON) {
				current_set = ranged_set;
			} else if(current_category == EnumEquipmentCategory.MAGIC_WEAPON) {
				current_set = magic_set;
			} else {
				current_set = melee_set;
			}

			// Counts entries across both loops; each iteration adds exactly one entry, so `slot`
			// equals the position in `all`.
			int slot = 0;

			if (current_set != null) {
				for (int i = 0; i < current_set.TOTAL_SLOTS; ++i, ++slot) {
					var gem = current_set.GetSlot(i);
					// A slot with an id but no amount is emptied in the set; the local `gem` is
					// still used for this iteration.
					if (gem.proto_id != 0 && gem.amount < 1) {
						// clear slots that contain invalid items
						current_set.SetItem(new Inventory.Index(i), new InventoryItem());
					}
					var pab = gem.GetGemAbility();
					// An empty slot still adds the shared placeholder with index −1, so positions
					// stay aligned with slot numbers.
					var ab = pab != null ? Add(pab, slot) : Add(fake_empty_ability, -1);
					ab.required_items_equipped = CheckIfRequiredItemsEquipped(gem.proto as ProtoGem, eq);
					if (pab != null) {
						valid_indices.Add(slot);
					}
				}
			}
			
			// Equipment abilities come after the gem slots and continue the numbering.
			var rES = new HList<ProtoAbility>();
			eq.EnumAbilities(ref rES);
			for (int i = 0; i < rES.Count; ++i, ++slot) {
				var a = rES[i];
				// An ability that consumes an item is listed only while the equipment holds at
				// least one; otherwise a placeholder keeps its position.
				if (a.consumes == 0 || (a.consumes != 0 && eq.GetAmount(a.consumes) > 0)) {
					Add(rES[i], slot);
					valid_indices.Add(slot);
				} else {
					Add(fake_empty_ability, -1);
				}
			}

			// Subscribers are told once, after the whole list is rebuilt.
			if (OnChange != null) {
				OnChange();
			}
		}

		/// <summary>
		/// One shared proto backs every placeholder entry; Update skips it as a dummy.
		/// </summary>
		ProtoAbility fake_empty_ability = new ProtoAbility();
		
		/// <summary>
		/// Appends without a duplicate check. `index` is later copied to ActiveAbility and matched
		/// by FindActive(int).
		/// </summary>
		public Ability Add(ProtoAbility proto, int index = -1) {
			var ab = new Ability();
			ab.proto = proto;
			ab.index = index;
			all.Add(ab);
			return ab;
		}

		public Ability At(int idx) {
			// Returns null for positions past the end.
			if (idx >= all.Count) { return null; }
			return all[idx];
		}

		/// <summary>
		/// Linear search returning the first entry whose proto id matches.
		/// </summary>
		public Ability Find(uint ability_id) {
			for (int i = 0; i < all.Count; ++i) {
				if (all[i].proto.id == ability_id) {
					return all[i];
				}
			}
			return null;
		}
		
		// set's ability's cooldown based on its config
		public void SetCooldown(uint ability_id) {
			// Does nothing if the ability is not currently in `all`.
			var ab = Find(ability_id);
			if (ab == null) { return; }
			SetCooldown(ab);
		}

		public void SetCooldown(Ability ab, int force_ms = -1) {
			// Total = configured seconds × 1000 × reduction, truncated to ms. Example: 2.5 s with
			// reduction 0.8 gives 2000 ms.
			ab.cooldown_total_ms = (uint)(ab.proto.cooldown * 1000.0f * cooldown_reduction.Get());
			if (ab.cooldown_total_ms == 0) {
				ab.cooldown_total_ms = 1; // cant have 0 cooldown
			}
			// A forced value counts only when it lies in [0, total). Example: with a 2000 ms
			// total, force 500 gives 500, force 0 makes it ready at once, and force 3000 or the
			// default −1 gives the full 2000.
			if (force_ms >= 0 && force_ms < ab.cooldown_total_ms) {
				ab.cooldown_ms = (uint)force_ms;
			} else {
				ab.cooldown_ms = ab.cooldown_total_ms;
			}
		}

		/// <summary>
		/// Restarts the cooldown of each ability the item grants; abilities not in `all` are
		/// skipped.
		/// </summary>
		public void SetItemCooldowns(InventoryItem item) {
			var abs = item.EnumAbilities();
			for (int i = 0; i < abs.Count; ++i) {
				SetCooldown(abs[i].id);
			}
		}

		public Ability Get(uint ability_id) {
			var ab = Find(ability_id);
			return ab;
		}

		/// <summary>
		/// Coroutine that waits one frame and then refills the equipment slot the consumed item
		/// belongs to. It takes the first inventory item for that same slot (any proto) and starts
		/// that item's ability cooldowns. It stops early if the consumable has no slot, the slot is
		/// missing or still occupied, or nothing matches.
		/// </summary>
		private System.Collections.IEnumerator EquipConsumableAlternative(Equipment eq, uint consumable_id) {
			yield return null;
			var consumable = G.conf.Get<ProtoStock>(consumable_id);
			var itm = consumable as ProtoItem;
			if (itm == null || itm.equipment_slot == EnumEquipmentSlot.NONE) { yield break; }
			var eslot = eq.FindSlot(itm.equipment_slot);
			if (eslot == null || !eslot.Empty()) { yield break; }
			var inv = EnsureComponent<Inventory>();
			var idx = inv.FindItemIdx(new Inventory.SearchConstraint((InventoryItem item) => {
				return item.proto != null && item.proto.equipment_slot == itm.equipment_slot;
			}));
			if (!idx.valid) { yield break; }
			var pi = inv.GetItem(idx).proto;
			if (pi == null) { yield break; }
			eq.EquipFromInventory(idx.i);
			for(int i=0; i<pi.abilities.Count; ++i) {
				SetCooldown(pi.abilities[i]);
			}
		}
		
		/// <summary>
		/// A non-negative ability_idx selects by position in `all`; otherwise the ability is looked
		/// up by id. An unknown one returns false.
		/// </summary>
		public bool Use(ActionTarget at, bool primary_hint = false, ActiveAbility.OnFinishCb on_finish = null) {
			Ability ab;
			if (at.ability_idx >= 0) {
				ab = At(at.ability_idx);
				if (ab == null) { return false; }
			} else {
				ab = Find(at.ability.id);
				if (ab == null) { return false; }
			}
			return Use(ab, primary_hint, on_finish, at.is_autopilot);
		}

		/// <summary>
		/// Every rejection happens before any side effect. The order after that is: modifiers,
		/// combat refresh, script start (which also starts the cooldown), depletion check, refill
		/// coroutine, OnUse, and the healing stat.
		/// </summary>
		private bool Use(Ability ab, bool primary_hint, ActiveAbility.OnFinishCb on_finish = null, bool is_autopilot = false) {
			var id = ab.proto.id;

			if (ab.is_cooling) { return false; }
			// Blocks a second run from the same slot or of the same ability while one is still
			// active.
			if (FindActive(ab.index) != null || FindActive(id) != null) { return false; }

			var eq = EnsureComponent<Equipment>();
			// The item is consumed before modifiers apply, so a failed consume leaves nothing
			// applied.
			if (ab.is_consumable && !eq.ConsumeItem(ab.proto.consumes)) { return false; }

			var mods = EnsureComponent<Modifiers>();
			// Modifiers are added on every use; StopActive removes only those with zero ttl_sec
			// unless forced.
			for(int i=0; i<ab.proto.modifiers.Count; ++i) {
				ConfModifier mod = ab.proto.modifiers[i];
				mods.Add(mod);
			}
			
			// Refreshed after the modifiers so the unit's stats include them before the script
			// starts.
			EnsureComponent<CombatUnit>().Refresh();
			MakeActive(ab, primary_hint, on_finish, is_autopilot);

			// Removing a depleted entry shifts the later positions in `all` until the next
			// Refresh.
			RemoveIfDepleted(ab);

			if (ab.is_consumable) {
				StartCoroutine(EquipConsumableAlternative(eq, ab.proto.consumes));
			}
			if (OnUse != null) { OnUse(ab); }

			if (ab.is_healing) {
				G.self.level_stats.potions_spent++;
			}
			return true;
		}

		/// <summary>
		/// Removes a consumable ability once equipment holds none of its item, notifying OnChange.
		/// </summary>
		private void RemoveIfDepleted(Ability ab) {
			if (!ab.is_consumable) { return; }
			var eq = EnsureComponent<Equipment>();
			if (eq.GetAmount(ab.proto.consumes) == 0) {
				all.Remove(ab);
				if (OnChange != null) {
					OnChange();
				}
			}
		}
		
		/// <summary>
		/// Removes the first entry with this id. Later positions shift and valid_indices is not
		/// rebuilt.
		/// </summary>
		public void Remove(uint ability_id) {
			var ab = Find(ability_id);
			if (ab == null) { return; }
			all.Remove(ab);
			if (OnChange != null) {
				OnChange();
			}
		}

		/// <summary>
		/// Returns 0 for an unknown or non-consumable ability; otherwise the equipped count of the
		/// consumed item.
		/// </summary>
		public uint GetChargesAmount(uint ability_id) {
			var ab = Find(ability_id);
			if (ab == null) { return 0; }
			if (!ab.is_consumable) { return 0; }
			var eq = EnsureComponent<Equipment>();
			return eq.GetAmount(ab.proto.consumes);
		}

		/// <summary>
		/// Per-frame tick. Saved cooldowns are re-applied first, to dummies as well, and the
		/// dictionary is then cleared, so restoring happens only on the first Update after a
		/// Refresh.
		/// </summary>
		public void Update() {
			bool saved_cooldowns_present = saved_cooldowns.Count > 0;
			for(int i=0; i<all.Count; ++i) {
				var a = all[i];
				if (saved_cooldowns_present) {
					var start_cd = GetSavedCooldown(a);
					if (a.cooldown_ms < start_cd) {
						// The forced value is honoured only below the total, so a saved value at
						// or above the total yields the full cooldown.
						SetCooldown(a, (int)start_cd);
					}
				}
				if (a.proto.id == 0) { continue; } // dummy
				// A held ability's timer is frozen.
				if (a.is_holded) { continue; }
				// In town or in the tutorial, healing is reset to its full cooldown every frame,
				// so it never becomes ready there.
				if (a.is_healing && (G.self.IsInTown() || G.self.in_tutorial)) {
					SetCooldown(a);
					continue;
				}
				if (!a.is_cooling) { continue; }
				
				// Frame time in whole ms, clamped to the remaining time so the uint cannot wrap.
				// Example: deltaTime 0.016 gives 16; with 10 ms left it subtracts 10 and reaches
				// 0.
				uint dt = (uint)(UnityEngine.Time.deltaTime * 1000.0f);
				if (dt > a.cooldown_ms) { dt = a.cooldown_ms; }
				a.cooldown_ms -= dt;
				// Fires only on the frame the cooldown reaches zero.
				if (!a.is_cooling) {
					HighlightAbilitySlotAsRestored(a);
				}
			}
			if(saved_cooldowns_present) {
				saved_cooldowns.Clear();
			}
		}

		/// <summary>
		/// First active run flagged primary, or null.
		/// </summary>
		public ActiveAbility FindActivePrimary() {
			for (int i = 0; i < actives.Count; ++i) {
				if (actives[i].is_primary) {
					return actives[i];
				}
			}
			return null;
		}

		/// <summary>
		/// First active run of this kind; the id and index overloads below match the same way.
		/// </summary>
		public ActiveAbility FindActive(EnumAbility ability_kind) {
			for (int i = 0; i < actives.Count; ++i) {
				if (actives[i].proto.ability == ability_kind) {
					return actives[i];
				}
			}
			return null;
		}

		public ActiveAbility FindActive(uint ability_id) {
			for (int i = 0; i < actives.Count; ++i) {
				if (actives[i].proto.id == ability_id) {
					return actives[i];
				}
			}
			return null;
		}
		
		public ActiveAbility FindActive(int ability_index) {
			for (int i = 0; i < actives.Count; ++i) {
				if (actives[i].index == ability_index) {
					return actives[i];
				}
			}
			return null;
		}

		/// <summary>
		/// The cooldown starts when the ability is used, not when its script ends. The primary
		/// script is used only when the hint is set and the proto allows it; otherwise the
		/// background script runs.
		/// </summary>
		private void MakeActive(Ability ab, bool primary_hint, ActiveAbility.OnFinishCb on_finish, bool is_autopilot = false) {
			SetCooldown(ab);
			var aa = new ActiveAbility();
			aa.proto = ab.proto;
			aa.index = ab.index;
			aa.is_autopilot = is_autopilot;
			if (primary_hint && aa.proto.CanBePrimary()) {
				aa.script = Script.MakeSequence(ab.proto.prim_script);
				aa.is_primary = true;
			} else {
				aa.script = Script.MakeSequence(ab.proto.bkg_script);
				aa.is_primary = false;
			}
			// Stamps the ability id into the script nodes before the AI receives the script.
			PreprocessScript(aa);
			aa.OnFinish = on_finish;
			aa.time_stamp = UnityEngine.Time.time;
			actives.Add(aa);
			// StopActive tests the same condition, so it calls the matching AI method
			// (OverrideFinish vs Remove).
			if (aa.is_primary && aa.proto.OverridesMainBehavior()) {
				EnsureComponent<AI>().Override(aa.script, delegate(Brain brain) {
					OnFinishActive(aa);
					}, null);
			} else {
				EnsureComponent<AI>().Add(aa.script, false, delegate(Brain brain) {
					OnFinishActive(aa);
					}, null);
			}
		}

		/// <summary>
		/// Removes the run and refreshes combat stats before calling the caller's finish callback.
		/// </summary>
		private void OnFinishActive(ActiveAbility aa) {
			aa.script = null;
			actives.Remove(aa);
			EnsureComponent<CombatUnit>().Refresh();
			if (aa.OnFinish != null) {
				aa.OnFinish();
			}
		}


		/// <summary>
		/// Changes the first ability of this kind. `value` (seconds, −1 = unused) sets the
		/// remaining time directly; otherwise `multiply` scales it. Neither is capped by the total.
		/// Example: 4000 ms remaining × 0.5 gives 2000; value 1.25 gives 1250.
		/// </summary>
		public void SetAbilityCooldown(EnumAbility ability, float value, float multiply) {
			for (int i = 0; i < all.Count; ++i) {
				var ab = all[i];
				if (ab.proto.ability == ability) {
					if (value != -1.0f) {
						ab.cooldown_ms = (uint)UnityEngine.Mathf.Round(value * 1000.0f);
					} else if (multiply != -1.0f) {
						ab.cooldown_ms = (uint)UnityEngine.Mathf.Round(ab.cooldown_ms * multiply);
					}
					break;
				}
			}
		}

		
		public void SetAbilityStatus(ActiveAbility aa, EnumAbilityStatus status) {
			aa.status = status;
		}

		/// <summary>
		/// Changes only the first active run of this kind.
		/// </summary>
		public void SetAbilityStatus(EnumAbility ability, EnumAbilityStatus status) {
			for (int i = 0; i < actives.Count; ++i) {
				if (actives[i].proto.ability == ability) {
					SetAbilityStatus(actives[i], status);
					break;
				}
			}
		}
		
		/// <summary>
		/// Returns false both when no run of this kind is active and when its status differs.
		/// </summary>
		public bool CheckAbilityStatus(EnumAbility ability, EnumAbilityStatus status) {
			for (int i = 0; i < actives.Count; ++i) {
				if (actives[i].proto.ability == ability) {
					return actives[i].status == status;
				}
			}
			return false;
		}
		

		/// <summary>
		/// A held ability's timer stops in Update, and stopping it resets its cooldown to zero.
		/// </summary>
		public void HoldAbility(Ability ab, bool hold) {
			ab.is_holded = hold;
		}

        /// <summary>
        /// Does nothing if no active run has this id; the index overload below behaves the same
        /// way.
        /// </summary>
        public void StopActive(uint ability_id, bool force_reset_cooldown=false, bool force_reset_mods=false) {
			var aa = FindActive(ability_id);
			if (aa == null) { return; }
			StopActive(aa, force_reset_cooldown, force_reset_mods);
		}

		public void StopActive(int ability_index, bool force_reset_cooldown=false, bool force_reset_mods=false) {
			var aa = FindActive(ability_index);
			if (aa == null) { return; }
			StopActive(aa, force_reset_cooldown, force_reset_mods);
		}

		public void StopActive(List<uint> ids, bool force_reset_cooldown = false, bool force_reset_mods=false) {
			for(int i=0; i<ids.Count; ++i) {
				StopActive(ids[i], force_reset_cooldown, force_reset_mods);
			}
		}

		/// <summary>
		/// Changes only the first ability of this kind in `all`.
		/// </summary>
		public void HoldAbility(EnumAbility ability, bool hold) {
			for (int i = 0; i < all.Count; ++i) {
				if (all[i].proto.ability == ability) {
					HoldAbility(all[i], hold);
					break;
				}
			}
		}

		/// <summary>
		/// Finds the Ability by proto id; if `all` has none, nothing else happens. Removal from
		/// `actives` is left to OnFinishActive, which runs only through the AI callbacks registered
		/// in MakeActive.
		/// </summary>
		public void StopActive(ActiveAbility aa, bool force_reset_cooldown=false, bool force_reset_mods=false) {
			var ab = Find(aa.proto.id);
			if (ab == null) { return; }
			
			if (ab.is_holded || force_reset_cooldown) {
				ab.cooldown_ms = 0;
				HighlightAbilitySlotAsRestored(ab);
			}

			var mods = EnsureComponent<Modifiers>();
			for(int i=0; i<ab.proto.modifiers.Count; ++i) {
				ConfModifier mod = ab.proto.modifiers[i];
				// Modifiers with a lifetime stay unless forced; zero-ttl ones exist only while the
				// run lasts.
				if (mod.ttl_sec == 0 || force_reset_mods) {
					mods.Remove(mod);
				}
			}

            EnsureComponent<CombatUnit>().Refresh();

            if (aa.is_primary && aa.proto.OverridesMainBehavior()) {
				EnsureComponent<AI>().OverrideFinish();
			} else {
				EnsureComponent<AI>().Remove(aa.script);
			}
            
		}

		public void StopActive(EnumAbility ability, bool force_reset_cooldown=false, bool force_reset_mods=false) {
			for (int i = 0; i < actives.Count; ++i) {
				if (actives[i].proto.ability == ability) {
					StopActive(actives[i], force_reset_cooldown, force_reset_mods);
					break;
				}
			}
		}

		/// <summary>
		/// Walks from the end, so entries removed from `actives` during a stop do not shift those
		/// still to visit.
		/// </summary>
		public void StopAllActive() {
			int i = actives.Count;
			while (i-- > 0) {
				var aa = actives[i];
				StopActive(aa);
			}
		}

		private void HighlightAbilitySlotAsRestored(Ability ab) {
			// Only the local player's character updates the slot highlight.
			if (gameObject.GetComponent<Character>() == G.self.player) {
				G.self.HighlightAbilitySlotAsRestored(ab);
			}
		}

		/// <summary>
		/// Zeroes every cooldown except, on request, healing. Only entries that were cooling are
		/// highlighted. The optional effect is parented to this object at the unit controller's
		/// centre.
		/// </summary>
		public void ResetAllCooldowns(bool except_healing = false, bool show_unit_vfx = false) {
			int i = all.Count;
			while (i-- > 0) {
				var ab = all[i];
				if (ab.is_healing && except_healing != false) { continue; }
				if (ab.cooldown_ms > 0) {
					ab.cooldown_ms = 0;
					HighlightAbilitySlotAsRestored(ab);
				}
			}

			if (!show_unit_vfx) { return; }
			var u = gameObject.GetComponent<Unit>();
			if (u == null) { return; }
			var center = transform.position + u.controller.center;
			var vfx = VFX.Create(Assets.R("effects/cooldownreset_fx"));
			vfx.Transform(delegate (UnityEngine.Transform t) {
				t.parent = transform;
				t.position = center;
			});
		}

		public void ResetHoldAbilities() {
			int i = all.Count;
			while (i-- > 0) {
				var ab = all[i];
				ab.is_holded = false;
			}
		}

		/// <summary>
		/// Unlike ResetAllCooldowns, this recomputes each total with the current reduction, sets
		/// remaining to 0 through force 0, and highlights every entry, ready or not.
		/// </summary>
		public void RestoreAll() {
			int i = all.Count;
			while (i-- > 0) {
				var ab = all[i];
				SetCooldown(ab, (int)0);
				HighlightAbilitySlotAsRestored(ab);
			}
		}
		

		/// <summary>
		/// ALL, or any non-weapon category, maps to current_set, which may be null before Refresh.
		/// </summary>
		private Inventory ResolveSet(EnumEquipmentCategory cat) {
			switch (cat) {
				case EnumEquipmentCategory.MELEE_WEAPON: return melee_set; 
				case EnumEquipmentCategory.RANGED_WEAPON: return ranged_set; 
				case EnumEquipmentCategory.MAGIC_WEAPON: return magic_set; 
				default:
					return current_set;
			}
		}

		private bool CheckGroup(Inventory set, InventoryItem new_item, int to_index) {
			int conflicting_index_dummy = 0;
			return CheckGroup(set, new_item, to_index, out conflicting_index_dummy);
		}

		/// <summary>
		/// One gem per group per set. The target slot is skipped because it is being replaced, and
		/// −1 checks every slot. Example: a group-G gem in slot 2 lets another G go into slot 2 but
		/// not into slot 4, which returns conflicting_index 2. The new item must carry a gem
		/// ability.
		/// </summary>
		private bool CheckGroup(Inventory set, InventoryItem new_item, int to_index, out int conflicting_index) {
			var add_gas = new_item.GetGemAbility();
			for (int i=0; i<set.TOTAL_SLOTS; ++i) {
				if (i == to_index) { continue; }
				var gas = set.GetSlot(i).GetGemAbility();
				if (gas != null && gas.group == add_gas.group) {
					conflicting_index = i;
					return false;
				}
			}
			conflicting_index = -1;
			return true;
		}

		/// <summary>
		/// Checks against the currently selected set.
		/// </summary>
		public bool CheckGroup(InventoryItem new_item, int to_index) {
			return CheckGroup(current_set, new_item, to_index);
		}

		/// <summary>
		/// With the default ALL, the gem's first suited category must equal the current weapon
		/// category; an explicit for_type skips this check. A null set also reports an error.
		/// </summary>
		public bool EquipFromInventory(Inventory inv, int from_index, int to_index = -1, EnumEquipmentCategory for_type = EnumEquipmentCategory.ALL) {
			var src = inv.GetSlot(from_index);
			var gem = src.proto as ProtoGem;
			if (gem == null) { return false; }
			var set = ResolveSet(for_type);
			if (set == null || (for_type == EnumEquipmentCategory.ALL && GuessCategory(gem) != current_category)) {
				var weapon_class_name = Equipment.WeaponCategoryName(gem.suits_for[0]);
				UI.ShowError(L.T("Can't equip"), string.Format(L.T("{0} can only be used with {1}"), src.GetGemAbility().name, weapon_class_name));
				return false;
			}

			int replace_slot = to_index;
			// The lambda reads replace_slot when called, so the later change to the conflicting
			// slot takes effect. It swaps into that slot, or else adds the gem to the set and
			// removes it from the source.
			System.Func<bool> DoEquip = () => {
				if (replace_slot >= 0) {
					// replace
					Inventory.Swap(inv, from_index, set, replace_slot);
				} else {
					// AddItem returns what did not fit; an empty remainder means the gem was
					// placed, and only then is the source consumed.
					if (set.AddItem(src).IsEmpty()) {
						// ok
						inv.ConsumeItem(from_index, src);
					} else {
						UI.ShowError(L.T("Can't equip"), L.T("A free ability slot is required"));
						return false;
					}
				}					
				Assets.LoadSyncForResource(src.proto_id);
				Sound.Event("interact_gem");
				var ab = src.GetGemAbility();
				// imbued gem is always with cooldown
				SetCooldown(ab.id);
				
				return true;
			};
			
			int conflicting_index = 0;
			// On a group conflict the choice goes to the replace dialog, which may run DoEquip
			// later; this call returns false either way.
			if (!CheckGroup(set, src, to_index, out conflicting_index)) {
				// swap conflicting
				replace_slot = conflicting_index;
				// Tells the dialog that no slot was chosen and the set has no free slot.
				bool no_free_slot = to_index < 0 && !HasFreeSlot(set);
												ReplaceAbilityUI.Show(src, set.GetSlot(conflicting_index), DoEquip, no_free_slot);
				return false;
			}
			return DoEquip();
		}

		/// <summary>
		/// Swaps directly when a target slot is given and it is empty, or holds a gem of the same
		/// first category that passes the group check at the vacated slot. Otherwise the gem goes
		/// to any free inventory place; if none fits, the expand-inventory dialog opens and the
		/// call returns false.
		/// </summary>
		public bool UnequipToInventory(Inventory inv, int from_index, int to_index = -1, EnumEquipmentCategory for_type = EnumEquipmentCategory.ALL) {
			var set = ResolveSet(for_type);
			var src = set.GetSlot(from_index);
			var src_gem = src.proto as ProtoGem;
			var dst = to_index >= 0 ? inv.GetSlot(to_index) : new InventoryItem();
			var dst_gem = dst.proto as ProtoGem;

			if (to_index >= 0 && (!dst.IsValid() || (dst_gem != null &&
			                                         dst_gem.suits_for[0] == src_gem.suits_for[0] &&
			                                         CheckGroup(set, dst, from_index)))) {
				// move between inventory and equip
				Inventory.Swap(inv, to_index, set, from_index);
				// A gem swapped into the set starts on cooldown, like EquipFromInventory.
				if (dst_gem != null) {
					// imbued gem is always with cooldown
					SetCooldown(dst.GetGemAbility().id);
					Assets.LoadSyncForResource(dst.proto_id);
				}
			} else {
				if (inv.AddItem(src).IsEmpty()) {
					set.ConsumeItem(from_index, src);
				} else {
					ExpandInventoryUI.Show(ExpandInventoryUI.Type.CANT_UNEQUIP);
					return false;
				}
			}
			Sound.Event("interact_gem");
			return true;
		}

		/// <summary>
		/// Reorders two slots in one set; group membership is unchanged, so no check is needed.
		/// </summary>
		public void Swap(int idx1, int idx2, EnumEquipmentCategory for_type = EnumEquipmentCategory.ALL) {
			var set = ResolveSet(for_type);
			if (set != null) {
				Sound.Event("interact_gem");
				set.Swap(idx1, idx2);
			}
		}

		public InventoryItem GetAsItem(int idx, EnumEquipmentCategory for_type = EnumEquipmentCategory.ALL) {
			var set = ResolveSet(for_type);
			return set.GetSlot(idx);
		}

		/// <summary>
		/// Removes whatever is in the slot, with no category or group checks.
		/// </summary>
		public void RemoveUnsafe(int idx, EnumEquipmentCategory for_type = EnumEquipmentCategory.ALL) {
			var set = ResolveSet(for_type);
			if (set != null) {
				var item = set.GetSlot(idx);
				set.ConsumeItem(idx, item);
			}
		}

		/// <summary>
		/// Only requires a gem proto; no free-slot, group or category check is made.
		/// </summary>
		public void EquipUnsafe(InventoryItem item, int idx = -1, EnumEquipmentCategory for_type = EnumEquipmentCategory.ALL) {
			if (!(item.proto is ProtoGem)) { return; }
			var set = ResolveSet(for_type);
			if (set != null) {
				Assets.LoadSyncForResource(item.proto_id);
				set.AddItem(item, new Inventory.Index(idx));
			}
		}
		
		/// <summary>
		/// Equips only when the gem's set has a free slot, its group does not conflict, and it
		/// suits the current weapon. It returns the untouched item on refusal, or item.GetEmpty()
		/// once equipped.
		/// </summary>
		public InventoryItem EquipIfHaveEmptySlots(InventoryItem item) {
			if (!CanEquip(item) || !CheckCategory(item)) {
				return item;
			}
			var gem = item.proto as ProtoGem;
			EquipUnsafe(item, -1, gem.suits_for[0]);
			return item.GetEmpty();
		}

		/// <summary>
		/// Looks for an invalid slot among the first five.
		/// </summary>
		private bool HasFreeSlot(Inventory set) {
			for (int i = 0; i < Abilities.SET_SIZE; ++i) {
				if (!set.GetSlot(i).IsValid()) {
					return true;
				}
			}
			return false;
		}

		public bool CanEquip(InventoryItem item) {
			var gem = item.proto as ProtoGem;
			if (gem == null) { return false; }
			// The set is chosen by the gem's first category; non-weapon categories fall back to
			// current_set.
			var set = ResolveSet(gem.suits_for[0]);
			if (set == null) { return false; }
			
			return HasFreeSlot(set) && CheckGroup(set, item, -1);
		}

		public bool CheckCategory(InventoryItem item) {
			var gem = item.proto as ProtoGem;
			if (gem == null) { return false; }

			// Requires an active weapon set and a gem whose first category matches it.
			return current_set_enabled && gem.suits_for[0] == current_category;
		}

		/// <summary>
		/// Gems report their first suited category and anything else reports ALL;
		/// EquipFromInventory compares the result with current_category.
		/// </summary>
		public static EnumEquipmentCategory GuessCategory(ProtoItem proto) {
			var gem = proto as ProtoGem;
			return gem != null ? gem.suits_for[0] : EnumEquipmentCategory.ALL;
		}

		// copy except cooldowns!
		public void CopyFrom(Abilities other) {
			// The lists are new, but they hold the same Ability and ActiveAbility objects as
			// `other`. Saved cooldowns, reduction and current_set are not copied; Refresh
			// reselects current_set.
			melee_set.CopyFrom(other.melee_set);
			ranged_set.CopyFrom(other.ranged_set);
			magic_set.CopyFrom(other.magic_set);
			current_category = other.current_category;
			all = new List<Ability>(other.all);
			actives = new List<ActiveAbility>(other.actives);
			valid_indices = new List<int>(other.valid_indices);
		}

		// transfer to storage
		public void CommitNew() {
			// Commits each of the three sets in turn.
			melee_set.CommitNew();
			ranged_set.CommitNew();
			magic_set.CommitNew();
		}

		/// <summary>
		/// For each slot, splits off the new part, keeps the rest if any remains and clears the
		/// slot otherwise, and collects the split part when its amount is positive.
		/// </summary>
		private static void ExtractNew(Inventory set, ref HList<InventoryItem> dst) {
			for (int i = 0; i < set.TOTAL_SLOTS; ++i) {
				var ib = set.GetSlot(i);
				var eq = ib.ExtractNew();
				set.SetItem(new Inventory.Index(i), ib.amount > 0 ? ib : new InventoryItem());
				if (eq.amount > 0) {
					dst.Add(eq);
				}
			}
		}

		public HList<InventoryItem> ExtractNew() {
			var equipped = new HList<InventoryItem>();
			ExtractNew(melee_set, ref equipped);
			ExtractNew(ranged_set, ref equipped);
			ExtractNew(magic_set, ref equipped);
			// Rebuilds `all`, since slots may have been emptied.
			Refresh();
			return equipped;
		}
		
		public void GetNewItems(List<InventoryItem> new_items) {
			melee_set.GetNewItems(new_items);
			ranged_set.GetNewItems(new_items);
			magic_set.GetNewItems(new_items);
		}

		private void GetItems(Inventory set, List<InventoryItem> res) {
			for (int i = 0; i < set.TOTAL_SLOTS; ++i) {
				res.Add(set.GetSlot(i));
			}
		}

		/// <summary>
		/// Clears `res`, then appends every slot, empty ones included, of the melee, ranged and
		/// magic sets in that order.
		/// </summary>
		public void GetAllAsItems(List<InventoryItem> res) {
			res.Clear();
			GetItems(melee_set, res);
			GetItems(ranged_set, res);
			GetItems(magic_set, res);
		}
		
		/// <summary>
		/// First healing entry in `all`, or null.
		/// </summary>
		public Ability	GetHealing() {
			for (int i = 0; i < all.Count; ++i) {
				var a = all[i];
				if (a != null && a.is_healing) {
					return a;
				}
			}
			return null;
		}

		/// <summary>
		/// Tree visitor that writes the ability id into every node type listed in visit; internal
		/// nodes and push/pop are ignored. A new node type that carries ability_id needs its own
		/// branch here.
		/// </summary>
		class Attack2AbilityMapper : BehaviorVisitor {
			uint ability_id;

			public Attack2AbilityMapper(uint ability_id) {
				this.ability_id = ability_id;
			}
			
			public void push() {}
			public void pop() {}

			public void visit(BehaviorTreeNode node) {
				if (node is Node_Script_ProjectileFire) {
					(node as Node_Script_ProjectileFire).ability_id = ability_id;
				} else if (node is Node_Script_UnitMeleeAttack) {
					(node as Node_Script_UnitMeleeAttack).ability_id = ability_id;
				} else if (node is Node_Script_SplashHit) {
					(node as Node_Script_SplashHit).ability_id = ability_id;
				} else if (node is Node_Script_KeepSplashHit) {
					(node as Node_Script_KeepSplashHit).ability_id = ability_id;					
				} else if (node is Node_Script_DamageWave) {
					(node as Node_Script_DamageWave).ability_id = ability_id;	
				} else if (node is Node_Script_StartScript) {
					(node as Node_Script_StartScript).ability_id = ability_id;
				} else if (node is Node_Script_Override) {
					(node as Node_Script_Override).ability_id = ability_id;
				} else if (node is Node_Script_ScriptArea) {
					(node as Node_Script_ScriptArea).ability_id = ability_id;		
				} else if (node is Node_Script_StatusEffectOverTime) {
					(node as Node_Script_StatusEffectOverTime).ability_id = ability_id;		
				}
			}

			public void visit(BehaviorTreeInternalNode node) {}
		}

		public static void PreprocessScript(ActiveAbility aa) {
			PreprocessScript(aa.script, aa.proto.id);
		}
		
		/// <summary>
		/// Walks the whole tree through accept, so each supported node learns which ability started
		/// it.
		/// </summary>
		public static void PreprocessScript(BehaviorTreeNode script, uint ability_id) {
			var s2am = new Attack2AbilityMapper(ability_id);
			script.accept(s2am);
		}

		#region script_counting
		/// <summary>
		/// Per-ability count of running scripts; the proto is fetched from config on first access.
		/// </summary>
		struct RunningScriptsCount {
			public uint ability_id;
			public int count;

			ProtoAbility _ability_proto;
			public ProtoAbility ability_proto {
				get {
					if(_ability_proto == null) {
						_ability_proto = G.conf.Get<ProtoAbility>(ability_id);
					}
					return _ability_proto;
				}
			}

			public EnumAbility ability_kind {
				get { return ability_proto.ability; }
			}
		}

		/// <summary>
		/// Linear search; adds a zero counter when the id is missing and returns its position.
		/// </summary>
		int FindOrAddRunningScriptsCounter(uint ability_id) {
			for(int i=0; i<script_counters.Count; ++i) {
				if(script_counters[i].ability_id == ability_id) {
					return i;
				}
			}
			script_counters.Add(new RunningScriptsCount{ ability_id = ability_id, count = 0});
			return script_counters.Count-1;
		}

		/// <summary>
		/// The struct is copied out, changed and written back, because the list indexer returns a
		/// copy.
		/// </summary>
		public void PushStartedScript(uint ability_id) {
			var idx = FindOrAddRunningScriptsCounter(ability_id);			
			var run_count = script_counters[idx];
			run_count.count++;
			script_counters[idx] = run_count;
		}

		/// <summary>
		/// A Pop without a matching Push creates the counter and leaves it at −1.
		/// </summary>
		public void PopStartedScript(uint ability_id) {
			var idx = FindOrAddRunningScriptsCounter(ability_id);
			var run_count = script_counters[idx];
			run_count.count--;
			script_counters[idx] = run_count;
		}

		/// <summary>
		/// Sums the counters of every ability id whose proto is of this kind.
		/// </summary>
		public int GetRunningScriptsCount(EnumAbility ability_kind) {
			int count = 0;
			for(int i=0; i<script_counters.Count; ++i) {
				var sc = script_counters[i];
				if(sc.ability_kind == ability_kind) {
					count += sc.count;
				}
			}
			return count;
		}

		/// <summary>
		/// Cleared by Purge.
		/// </summary>
		List<RunningScriptsCount> script_counters = new List<RunningScriptsCount>();
		#endregion
	}
}
