/*
 * Leaves that end a level or show boss and counter UI, each finishing in one tick. Victory records
 * the player's HP, queues the victory script on the player's AI and opens the victory screen.
 * Defeat removes the friend character before opening its screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace game
{

public class Node_Script_Victory: ScriptNode<Script_Victory>
{
  public Node_Script_Victory()
  {}
  
  override public BHS execute(Object agent)
  {
    StartVictoryScript(agent);
    UI.Open<VictoryUI>();
    return BHS.SUCCESS;
  }

  private void StartVictoryScript(Object agent)
  {
    G.self.level_stats.won_with_hp = G.self.player.combat.HP;
    var boss_conf = G.conf.Get<ConfStandaloneScript>("@unit/character/victory_script");  
    // The hash of the node list is passed as the key. The flag is true only when the agent is a
    // live GameObject.
    G.self.player.ai.AddUnique(Script.MakeSequence(boss_conf.nodes), 
      boss_conf.nodes.GetHashCode(), (bool)(agent as GameObject));
  }
}

public class Node_Script_Defeat: ScriptNode<Script_Defeat>
{
  public Node_Script_Defeat()
  {}
  
  override public BHS execute(Object agent)
  {
    FriendCharacter.Remove();
    UI.Open<DefeatUI>();
    return BHS.SUCCESS;
  }
}

public class Node_Script_ShowCounters: ScriptNode<Script_ShowCounters>
{
  public Node_Script_ShowCounters()
  {}
  
  override public BHS execute(Object agent)
  {
    CountersUI.Push();
    return BHS.SUCCESS;
  }
}

public class Node_Script_ShowBoss: ScriptNode<Script_ShowBoss>
{
  public Node_Script_ShowBoss()
  {}
  
  override public BHS execute(Object agent)
  {
    // A show_title of 1 opens the boss intro; any other value opens the boss health bar.
    if (conf.show_title == 1)
    {
      UI.Open<BossBeginsUI>();
    }
    else
    {
      UI.Open<BossHealthUI>();
    }
    return BHS.SUCCESS;
  }
}

}
