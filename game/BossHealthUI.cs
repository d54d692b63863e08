/*
 * Shows the boss's name and a health bar that follows the boss every frame. BossBeginsUI opens it
 * after its intro banner, and it closes itself once the boss is gone or no longer interactive.
 */
using UnityEngine;

namespace game
{
    public class BossHealthUI : UIWindow<BossHealthUI>
    {
        public static readonly string[] PREFABS = new string[] { "boss_health_bar" };

        private Unit boss;

        private UISprite progress;

        void Start()
        {
            boss = FindBoss();

            string bossName = boss.proto.name;
            Character c = boss.gameObject.GetComponent<Character>();
            if (c != null)
                bossName = c.name;

            GameObject name = GetChild("health_bar/txt_boss_name");
            name.GetComponent<UILabel>().text = bossName;

            GameObject p = GetChild("health_bar/health_progress");
            progress = p.GetComponent<UISprite>();
        }

        Unit FindBoss()
        {
            // Scans from the end of the list, so with several bosses this returns the last one,
            // not the first one that BossBeginsUI labels.
            for (int i = G.self.units.Count; i-- > 0;)
            {
                Unit u = G.self.units[i];
                if (u.is_boss)
                {
                    return u;
                }
            }
            return null;
        }

        void Update()
        {
            if (boss == null || !boss.is_interactive)
            {
                UI.Close(this);
            }
            else
            {
                // The fraction from GetHPPercent is used directly as the sprite's fill amount.
                progress.fillAmount = boss.combat.GetHPPercent();
            }
        }
    }
}
