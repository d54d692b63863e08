/*
 * Upgrades the unit's inventory enough times to cover conf.slots, or once when it is zero,
 * skipping rounds when no upgrades remain.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_UpgradeInventory : ScriptNode<Script_UpgradeInventory>
  {
    public override BHS execute(UnityEngine.Object agent)
    { 
      var unit = agent.AsComponent<Unit>();
      int upgrade_times = 1;
      if (conf.slots > 0u)
      {
        // The count rounds up. For example, 5 slots with 4 per upgrade gives 2 upgrades.
        upgrade_times = (int)Mathf.Ceil((float)conf.slots / unit.inventory.SLOTS_PER_UPGRADE);
      }

      for (int i = 0; i < upgrade_times; i++)
      {
        if (unit.inventory.UpgradeSlotsCount() > 0)
        {
          unit.inventory.UpgradeSlots();
        }
      }

      return BHS.SUCCESS;
    }
  }
}
