/*
 * Keeps a static registry of stranger characters spawned into the player's town. The strangers and
 * info lists are filled together by Spawn and emptied together by Remove and DestroyAll. Spawn
 * builds the character through FriendHelper, places it at the gate marker or a random POI, makes
 * it untargetable at full health and adds it to G.self.units. The rest builds stranger equipment
 * through the weapon, armor and ability makers. It then raises weapon level, attack speed and HP
 * toward the DPS that PlayerPowerCalculator gives for the character's level.
 */
using System;
using System.Collections.Generic;

namespace game
{
  public static class Stranger
  {
    /// <summary>
    /// With any other type value, the stranger stays at the world origin with no rotation.
    /// </summary>
    public const int SPAWN_AT_GATES = 1;
    public const int SPAWN_AT_POI = 2;

    private static List<FriendInfo> info = new List<FriendInfo>();
    public static List<Character> strangers = new List<Character>();

    public static bool Spawn(FriendInfo finfo, int type)
    {
      // Placement reads the current location's objects, so spawning needs a local player who is in
      // town.
      if (G.self == null || !G.self.IsInTown())
      {
        return false;
      }

      // Checking that stranger is not spawned already
      for (int i = 0;i < strangers.Count;i++)
      {
        // The character id is compared with the player id, the same key Remove passes to GetInfo,
        // so a second Spawn for the same player is refused.
        if (strangers[i].id == finfo.player_id)
        {
          return false;
        }
      }

      Character ch = FriendHelper.Create(finfo, "@unit/character/stranger", EnumParty.STRANGER, false);
      UnityEngine.Vector3 spawn_point = UnityEngine.Vector3.zero;
      UnityEngine.Quaternion spawn_rotation = UnityEngine.Quaternion.identity;

      // Choosing spawn point based on requested type
      if (type == SPAWN_AT_GATES)
      {
        UnityEngine.Vector3 arena_point = G.self.curr_loc.transform.FindChild("objects/stranger_spawn").transform.position;
        float spawn_epsilon = 0.5f;
        // Offsets x and z each by up to 0.5 so that strangers spawned at the gates don't stack on
        // one spot.
        UnityEngine.Vector3 noise = new UnityEngine.Vector3(UnityEngine.Random.Range(-spawn_epsilon, spawn_epsilon), 0, UnityEngine.Random.Range(-spawn_epsilon, spawn_epsilon));
        spawn_point = arena_point + noise;
        spawn_rotation = UnityEngine.Quaternion.Euler(0, UnityEngine.Random.Range(-180f, 180f), 0);
      }
      else if (type == SPAWN_AT_POI)
      {
        // GetComponentsInChildren without includeInactive skips inactive objects, so a POI
        // deactivated by an earlier spawn is not offered again.
        global::POI[] spawns = G.self.curr_loc.transform.FindChild("objects/poi").GetComponentsInChildren<global::POI>();
        if (spawns.Length == 0)
        {
          Log.Error("Not enough points for stranger spawn");
          // The character already exists at this point, so it is released before the call fails.
          FriendHelper.Release(ch);
          return false;
        }
        int index = UnityEngine.Random.Range(0, spawns.Length);
        global::POI spawn = spawns[index];
        spawn.gameObject.SetActive(false); // deactiving spawn
        spawn_point = spawn.transform.position;
        spawn_rotation = spawn.transform.rotation;

        ch.memory.Set(new VarName("SPAWN_AT_POI"), true);
      }
      ch.transform.position = spawn_point;
      ch.transform.rotation = spawn_rotation;

      // Making invincibile
      ch.combat.can_be_target = false;
      ch.combat.MaxHP();

      ch.gameObject.layer = 0; // Default

      G.self.units.Add(ch);

      strangers.Add(ch);
      info.Add(finfo);
      return true;
    }

    /// <summary>
    /// A linear search that returns the first entry with this player id, or null.
    /// </summary>
    public static FriendInfo GetInfo(uint player_id)
    {
      for (int i = 0; i < info.Count; i++)
      {
        if (info[i].player_id == player_id)
        {
          return info[i];
        }
      }
      return null;
    }

    /// <summary>
    /// Units that are not a Character are ignored. Otherwise the unit leaves G.self.units and both
    /// registries before it is released.
    /// </summary>
    public static void Remove(Unit u)
    {
      Character ch = u as Character;
      if (ch == null)
      {
        return;
      }
      G.self.units.Remove(u);
      strangers.Remove(ch);
      FriendInfo finfo = GetInfo(ch.id);
      if (finfo != null)
      {
        info.Remove(finfo);
      }

      FriendHelper.Release(ch);
    }

    /// <summary>
    /// Releases every stranger first and clears both lists afterwards, so the loop never iterates a
    /// list that is shrinking.
    /// </summary>
    public static void DestroyAll()
    {
      for (int i = 0; i < strangers.Count; i++)
      {
        G.self.units.Remove(strangers[i]);
        FriendHelper.Release(strangers[i]);
      }
      strangers.Clear();
      info.Clear();
    }

    /// <summary>
    /// Items come in the order weapon, armor, abilities, all rolled for the same level and weapon
    /// type.
    /// </summary>
    public static List<DataItem> MakeEquipment(uint level, EnumWeaponType weapon_type)
    {
      List<DataItem> result = new List<DataItem>();
      // Making weapon
      result.Add(StrangerWeaponMaker.MakeWeapon(level, weapon_type));
      // Making armor
      result.AddRange(StrangerArmorMaker.MakeArmorList(level, weapon_type));
      // Making abilities
      List<DataItem> abils_list = StrangerAbilitiesMaker.MakeAbilitiesList(level, weapon_type);
      result.AddRange(abils_list);

      return result;
    }

    /// <summary>
    /// The weapon is tweaked first. TweakArmorAndHp reads the weapon's attack type and ends with
    /// MaxHP, so health is refilled after both changes.
    /// </summary>
    public static void CorrectPvpGuyEquipmentToMeetLevelParams(Character php_guy)
    {
      // Tweaking weapon
      TweakPhpGuyWeapon(php_guy);
      // Tweaking armor and hp
      TweakArmorAndHp(php_guy);
    }

    private static void TweakArmorAndHp(Character php_guy)
    {
      CombatUnit combat = php_guy.combat;
      EnumWeaponType weapon_type = combat.weapon.GetAttackType();

      // The HP tweak grows with how far the required DPS exceeds the unadjusted DPS. The divisor
      // is clamped to at least 1 to avoid dividing by zero. Example: required 200 and unadjusted
      // 100 give a ratio of 2 and a tweak of RoundToInt(3.0) = 3.
      float req_dps = PlayerPowerCalculator.GetFullDPSForLevel((int)combat.level, weapon_type);
      float non_adjusted_dps = PlayerPowerCalculator.GetNonAdjustedDPSForLevel((int)combat.level, weapon_type);
      non_adjusted_dps = UnityEngine.Mathf.Clamp(non_adjusted_dps, 1, float.PositiveInfinity);
      float dps_ratio = req_dps / non_adjusted_dps;
      php_guy.combat.hp_tweak.Tweak(UnityEngine.Mathf.RoundToInt(1.5f * dps_ratio));
      // Refresh applies the new tweak before MaxHP refills health to the new maximum.
      php_guy.combat.Refresh();
      php_guy.combat.MaxHP();
    }

    private static void TweakPhpGuyWeapon(Character php_guy)
    {
      CombatUnit combat = php_guy.combat;
      float req_dps = PlayerPowerCalculator.GetFullDPSForLevel((int)php_guy.combat.level, combat.weapon.GetAttackType());
      // Upgrades are applied first, and attack speed only makes up whatever DPS is still missing.
      // If the target is already met, a tweak of 0 is passed.
      TweakWeaponUpgradeLevelsUntilTargetDPSReached(php_guy.combat, req_dps);
      float dps_ratio = combat.GetDPS() / req_dps;
      float aps_tweak = 0;
      // Example: DPS at half the target (ratio 0.5) with 1 attack per second gives (1 / 0.5) / 1 -
      // 1 = 1, and the result is then clamped to 0..10.
      if (dps_ratio < 1)
      { // Tweaking weapon attack speed to match required dps value
        // DPS = DMG * APS, DMG is GK
        // DPS / constants not dependent from weapon = DMG / constant_not_dependent_from_weapon * APS (5)
        // Also the next attack delay depends on APS as
        // APS = 1 / (next_delay(6) + 1)
        // We will tweak the next attack delay, and accept that it becomes INF if there is not enough height parameters, for
        // town it won't be the case, because we need 1/PVP_STRANGER_LEVEL_DELTA = 1/5 (> 1 / 8) of the height parameters,
        // so (5) will be satisfied
        aps_tweak = UnityEngine.Mathf.Clamp((1f / dps_ratio) / combat.GetAPS() - 1f, 0f, 10f);
      }
      combat.attack_tweak.Tweak(aps_tweak);
      combat.Refresh();
    }

    /// <summary>
    /// Upgrades weapon level until it's dps reachs target value
    /// </summary>
    /// <param name="combat"></param>
    /// <param name="target_dps"></param>
    private static void TweakWeaponUpgradeLevelsUntilTargetDPSReached(CombatUnit combat, float target_dps)
    {
      // Each pass bumps the weapon item's level by one, puts it back into the weapon slot and
      // calls Refresh, so the next GetDPS sees the change. The loop ends once DPS reaches the
      // target or the bumped level reaches 5.
      Unit raw_combat = combat.GetComponent<Unit>();
      while (true)
      {
        if (combat.GetDPS() >= target_dps)
        {
          return;
        }
        InventoryItem weapon_data = combat.weapon.item;
        weapon_data.level = ++weapon_data.level;
        if (weapon_data.level >= 5)
        {
          return;
        }
        EquipmentSlot weapon_slot = raw_combat.equipment.GetWeaponSlot();
        weapon_slot.item = weapon_data;
        combat.Refresh();
      }
    }

  }
}
