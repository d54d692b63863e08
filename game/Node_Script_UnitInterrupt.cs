/*
 * Calls Interrupt on the agent unit and always succeeds.
 */
using UnityEngine;

namespace game
{

    public class Node_Script_UnitInterrupt : ScriptNode<Script_UnitInterrupt>
    {
        public override BHS execute( UnityEngine.Object agent )
        {
            Unit self = agent.AsComponent<Unit>();
            self.Interrupt();

            return BHS.SUCCESS;
        }
    }

} // namespace game
