/*
 * Scans the loot list for the first loot whose icon exists and is active and that passes the
 * optional proto, stock type and parent name filters. That icon's GameObject is renamed to encode
 * the filters and the node succeeds; with no match it fails.
 */
using System;
using UnityEngine;
using game;

namespace game
{
	public class Node_Script_FindLootIcon : ScriptNode<Script_FindLootIcon>
	{
		public Node_Script_FindLootIcon() : base()
		{
		}

    public override BHS execute(UnityEngine.Object agent)
    {
      var loots = G.self.loots;
      for (var i = 0; i < loots.Count; ++i)
      {
        var loot = loots[i];
        if ((loot.icon == null) || (loot.icon.activeSelf == false))
          continue;

        // A proto_id of 0 turns this filter off.
        if ((conf.proto_id != 0u) && (loot.item.proto_id != conf.proto_id))
          continue; // dismatched by proto

        // The type filter compares against the runtime class name of the item's stock object and
        // is skipped when conf.type has no characters.
        if ((conf.type.Length > 0) && (loot.item.stock.GetType().Name.Equals(conf.type) == false))
          continue; // dismatched by type

        // The parent filter matches the icon's direct parent name exactly.
        if (conf.at_parent.Length > 0)
        {
          var parent = loot.icon.GetParent();
          if ((parent == null) || (parent.name.Equals(conf.at_parent) == false))
            continue; // dismatched by parent
        }

        // The name encodes only the filters in use. For example, proto 12 and type Foo give
        // loot_icon(Clone)_12_Foo, and with neither filter the base name stays.
        var name = "loot_icon(Clone)";
        if (conf.proto_id != 0u)
          name += "_" + conf.proto_id;
        if (conf.type.Length > 0)
          name += "_" + conf.type;

        loot.icon.name = name;
        return BHS.SUCCESS;
      }
      return BHS.FAILURE;
    }
  }
}
