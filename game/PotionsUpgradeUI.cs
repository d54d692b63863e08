/*
 * Floating exclusive window whose upgrade button asks the open PotionsUI to perform the upgrade,
 * then closes and saves locally only on success.
 */
using UnityEngine;
using HutongGames.PlayMaker;


namespace game
{
	public class PotionsUpgradeUI : UIWindow<PotionsUpgradeUI>
	{
		public static readonly string[] PREFABS = new[] { "potions_levelup_window" };

		void Start()
		{
			UI.MarkAsFloater(this);
			UI.MarkExclusive(this);
			MakeButton("close_btn", CloseSelf);
			MakeButton("upgrade_btn", OnUpgrade);
		}


		void OnUpgrade(GameObject go)
		{
			var lw = UI.Find<PotionsUI>();
			if (lw == null)
				return;

			if (lw.PerformUpgrade())
			{
				CloseSelf();
				G.self.TrySaveLocal();
			}
		}

	}
}
