/*
 * Turns a FriendInfo into a live Character and manages one companion built that way.
 * FriendHelper.Create preloads item assets and copies id, level, name and one social id into a
 * fresh DataPlayer. It then takes a pooled Character from the unit proto and loads equipment and,
 * optionally, abilities. FriendCharacter keeps that companion in static fields. Hire replaces any
 * previous companion and leaves the new one asleep in the PLAYER party; Summon wakes it beside the
 * player as a FRIEND unit, Unsummon sends it home, and Remove releases an active one.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game {

    public static class FriendHelper {
        public static Character Create(FriendInfo finfo, string proto_strid, EnumParty party, bool with_abilities) {
            // Loads each item's asset synchronously before the Character is built, so the
            // equipment loading below finds them. Ability items are skipped when abilities will
            // not be loaded.
            for (int i = 0; i < finfo.eq_items.Count; ++i) {
                DataItem item = finfo.eq_items[i];

                if (!with_abilities && item.list.IsInAbilities())
                    continue;

                Assets.LoadSyncForResource(item.proto_id);
            }

            DataPlayer new_player_data = new DataPlayer();
            new_player_data.id = finfo.player_id;
            new_player_data.level = finfo.level;
            new_player_data.name = finfo.name;

            // Only one social id is copied; a soc_id recognised by neither from_fb nor from_vk
            // leaves both fields unset.
            if (finfo.from_fb) {
                new_player_data.fb_id = finfo.soc_id;
            } else if (finfo.from_vk) {
                new_player_data.vk_id = finfo.soc_id;
            }

            ProtoUnit p = G.conf.Get<ProtoUnit>(proto_strid);
            // The instance comes from Entity.Reuse and is handed back through Release, which calls
            // Entity.Release.
            Character f = Entity.Reuse<Character>(p.prefab);
            f.Init(p, new_player_data);
            f.equipment.Load(finfo.eq_items);

            if (with_abilities) {
                f.abilities.Load(finfo.eq_items);
            }

            f.party = party;

            if (f.health_bar != null)
                f.health_bar.SetActive(true);

            f.nick_name_label.SetActive(true);

            return f;
        }

        public static void Release(Character character) {
            Entity.Release<Character>(character);
        }
    }

    public static class FriendCharacter {
        /// <summary>
        /// Set together with friend_info by Hire and consumed by SendInvite.
        /// </summary>
        private static FriendInfo pending_invite;
        private static FriendInfo friend_info;
        /// <summary>
        /// The single companion, null when none is hired; every member below reads or replaces it.
        /// </summary>
        private static Character f;

        public static FriendInfo GetFriendInfo() {
            return friend_info;
        }

        /// <summary>
        /// The candidate points lie one unit to the player's left and right, since Transform.right
        /// is a unit vector, constrained by the companion's nav tag bits. Requires a hired
        /// companion, because f is dereferenced unchecked.
        /// </summary>
        public static Vector3 CalcSummonPos() {
            Transform player_tr = G.self.player.transform;
            return PosUtils.CapNavPosition(
                player_tr.position - player_tr.right,
                player_tr.position + player_tr.right,
                f.nav_tags_bits
            );
        }

        /// <summary>
        /// Expects Hire to have run; the AI is set to PATROL and updated once before the unit joins
        /// G.self.units.
        /// </summary>
        public static void Summon() {
            f.Wakeup();
            f.transform.position = CalcSummonPos();
            f.party = EnumParty.FRIEND;
            f.ai.state = EnumScriptState.PATROL;
            f.ai.Update();
            G.self.units.Add(f);
        }

        /// <summary>
        /// For an active companion, drops its target and switches the AI to GO_HOME, applied by one
        /// Update call.
        /// </summary>
        public static void Unsummon() {
            if (!Active())
                return;

            f.combat.target = null;
            f.ai.state = EnumScriptState.GO_HOME;
            f.Update();
        }

        /// <summary>
        /// Right after Hire, f is non-null, so this is false. Once Remove releases an active
        /// companion and nulls f, it becomes true if that player is not already in FriendsList.
        /// </summary>
        public static bool CanSendInvite() {
            return (
                  f == null
                && pending_invite != null
                &&
                !FriendsList.IsFriend(pending_invite.player_id)
               );
        }

        public static void SendInvite() {
            if (pending_invite == null)
                return;
            FriendCtlUI.SendInvite(pending_invite);
            // Cleared after sending, so one hire yields at most one invite.
            pending_invite = null;
        }

        public static void Hire(FriendInfo finfo) {
            Remove();
            // After Remove, Exists is true only for a sleeping companion; this branch takes it out
            // of the unit list and returns it to the pool.
            if (Exists()) {
                G.self.units.Remove(f);
                FriendHelper.Release(f);
            }
            pending_invite = finfo;
            friend_info = finfo;
            f = FriendHelper.Create(finfo, "@unit/character/friend", EnumParty.PLAYER, true);
            // Leaves the new companion asleep in the PLAYER party until Summon.
            Sleep();
        }

        public static void Sleep() {
            if (Exists()) {
                f.Sleep();
                f.party = EnumParty.PLAYER;
            }
        }

        public static void Remove() {
            // An inactive (sleeping) companion is kept; Hire releases it before f is overwritten.
            if (!Active())
                return;

            f.combat.target = null;
            f.Update();

            // Counts a FRIEND_KIA limit keyed by the companion's id before the Character is
            // released.
            Limits.Inc(EnumLimit.FRIEND_KIA.AsId((uint)f.id));

            G.self.units.Remove(f);
            FriendHelper.Release(f);
            f = null;
        }

        public static bool Exists() {
            return f != null;
        }

        /// <summary>
        /// Requires the GameObject itself to be enabled; a hired but disabled companion only
        /// satisfies Exists.
        /// </summary>
        public static bool Active() {
            return Exists() && f.gameObject.activeSelf;
        }

        public static Character Get() {
            return f;
        }


        public static bool IsHired(uint player_id) {
            return f != null && f.id == player_id;
        }

        public static bool IsHired() {
            return Exists();
        }

        // Summoned: hired and spawned.
        public static bool IsSummoned() {
            return f != null && f.is_interactive;
        }
    }
}
