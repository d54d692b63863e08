/*
 * Builds a sequence from the configured script and hands it to the resolved target unit as an
 * override. When ability_id is set, the sequence is first preprocessed for that ability.
 */
using System;
using UnityEngine;

namespace game
{
    public class Node_Script_Override : ScriptNode<Script_Override>
    {
        public uint ability_id;

        public override BHS execute(UnityEngine.Object agent)
        {
            GameObject self = agent as GameObject;

            GameObject actor = TargetUtils.Resolve(conf.target, self);
            if ( actor == null ) {
                return BHS.FAILURE;
            }

            Unit u = actor.GetComponent<Unit>();
            BehaviorTreeNode bhv = Script.MakeSequence(conf.script);

            if ( ability_id > 0 ) {
                Abilities.PreprocessScript( bhv, ability_id );
            }

            // A forced update needs both force_update set to 1 and a target type other than NONE.
            u.Override(bhv, conf.force_update == 1 && conf.target.type != EnumTargetType.NONE, null, self);

            return BHS.SUCCESS;
        }
    }
} // namespace Game
