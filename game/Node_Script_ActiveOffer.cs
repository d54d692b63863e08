/*
 * Script nodes for friend and special-offer logic. One node switches every chest whose tag matches
 * conf.tag to ACTIVE. Two nodes report whether the friend character is summoned or hired. The rest
 * set, test or count special offers through SpecialOffers. Condition nodes map the queried boolean
 * straight to SUCCESS or FAILURE, and the setters turn a false result into FAILURE. The inspect
 * methods build short debug strings that resolve offer_id to its config strid.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_ActivateFriendChest : ScriptNode<Script_ActivateFriendChest>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			for (int i = 0; i < G.self.chests.Count; i++)
			{
				var chest = G.self.chests[i];
				// All chests are scanned, not just the first match, so every chest with this tag
				// becomes ACTIVE; with no match nothing changes and the node still succeeds.
				if ((long)(ulong)chest.ntag == conf.tag)
				{
					chest.ai.state = EnumScriptState.ACTIVE;
				}
			}
			return BHS.SUCCESS;
		}
	}

	public class Node_Script_IsFriendSummoned : ScriptNode<Script_IsFriendSummoned>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			return FriendCharacter.IsSummoned() ? BHS.SUCCESS : BHS.FAILURE;
		}
	}

	public class Node_Script_IsFriendHired : ScriptNode<Script_IsFriendHired>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			return FriendCharacter.IsHired() ? BHS.SUCCESS : BHS.FAILURE;
		}
	}

	public class Node_Script_SetOfferActive : ScriptNode<Script_SetOfferActive>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			// A positive conf.active means true. A false return from SetActive makes the node
			// fail.
			return !SpecialOffers.SetActive(conf.offer_id, conf.active > 0) ? BHS.FAILURE : BHS.SUCCESS;
		}

		public override string inspect(UnityEngine.Object agent)
		{
			// This is debug text only: offer_id is resolved as a ConfBase so its strid can be
			// shown next to the flag.
			return "(offer:" + conf.offer_id.AsConf<ConfBase>().strid + ", active:" + conf.active + ")";
		}
	}

	public class Node_Script_SetOfferFresh : ScriptNode<Script_SetOfferFresh>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			return !SpecialOffers.SetFresh(conf.offer_id, conf.fresh > 0) ? BHS.FAILURE : BHS.SUCCESS;
		}

		public override string inspect(UnityEngine.Object agent)
		{
			return "(offer:" + conf.offer_id.AsConf<ConfBase>().strid + ", fresh:" + conf.fresh + ")";
		}
	}

  public class Node_Script_IsOfferActive : ScriptNode<Script_IsOfferActive>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      return !SpecialOffers.IsActive(conf.offer_id) ? BHS.FAILURE : BHS.SUCCESS;
    }

		public override string inspect(UnityEngine.Object agent)
		{
			return "(offer:" + conf.offer_id.AsConf<ConfBase>().strid + ")";
		}
	}

	public class Node_Script_ActiveOfferExists : ScriptNode<Script_ActiveOfferExists>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			// Any positive count of active offers succeeds; zero fails.
			return SpecialOffers.CountActive() > 0u ? BHS.SUCCESS : BHS.FAILURE;
		}
	}
}
