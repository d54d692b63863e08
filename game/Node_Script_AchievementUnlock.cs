/*
 * Script node that unlocks the achievement given in its config through G.self.socnet, then always
 * succeeds.
 */
using UnityEngine;

namespace game
{
  public class Node_Script_AchievementUnlock : ScriptNode<Script_AchievementUnlock>
  {
    public override BHS execute(Object agent)
    {
      var id = conf.achievement;
      G.self.socnet.AchievementUnlock(id);
      return BHS.SUCCESS;
    }
  }
}
