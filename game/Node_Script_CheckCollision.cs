/*
 * Succeeds when the target unit is triggered by the collider found at conf.collider_path, and can
 * also store the contact point.
 */
using UnityEngine;

namespace game
{

public class Node_Script_CheckCollision: ScriptNode<Script_CheckCollision>
{
  public Node_Script_CheckCollision()
  {}

  override public BHS execute(Object agent)
  {
    GameObject collider = (GameObject)ScriptUtils.ResolvePath(conf.collider_path);
    // The target must resolve and have a Unit, else the check fails.
    Unit target = TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent<Unit>();
    if (target == null)
      return BHS.FAILURE;
    if (target.IsTriggered(collider))
    {
      // The stored point is the spot on the collider's bounds closest to the target's position.
      if (!conf.pos_var.IsEmpty())
      {
        agent.AsComponent<Memory>().Set(conf.pos_var, 
          collider.collider.ClosestPointOnBounds(target.transform.position)
        );
      }
      return BHS.SUCCESS;
    }
    return BHS.FAILURE;
  }
}

}
