/*
 * Behaviour-tree condition that succeeds when the target has an empty ability slot and a gem in
 * its inventory to fill it. It fails in battle mode unless the victory screen is open. It also
 * fails once the counter in limit_var reaches limit_val, and an unset counter counts as 0.
 */
namespace game 
{
using UnityEngine;

public class Node_Script_UnitHasAbilityToEquip : ScriptNode<Script_UnitHasAbilityToEquip>
{
    Inventory inv;
    Abilities abs;

    public override BHS execute(UnityEngine.Object agent)
    {
        if (G.self.IsInBattleMode() && UI.Find<VictoryUI>() == null) {
            return BHS.FAILURE;
        }

        GameObject target = TargetUtils.Resolve(conf.target, agent as GameObject);
        if (target == null) {
            return BHS.FAILURE;
        }

        Memory mem = target.GetComponent<Memory>();
        int lim = (int) mem.GetOr((VarName) conf.limit_var, (DynVal) 0);

        if (lim >= conf.limit_val) {
            return BHS.FAILURE;
        }

        Abilities abs = target.GetComponent<Abilities>();
        Inventory inv = target.GetComponent<Inventory>();
        var o = EquipUtils.FindAbilityToEquip(abs, inv);
        return o.IsValid() ? BHS.SUCCESS : BHS.FAILURE;
        
    }
}
}
