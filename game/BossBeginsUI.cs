/*
 * Shows a timed boss-fight intro banner. Start takes the first unit flagged as boss in
 * G.self.units and fills both labels. Update counts ttl down and, after about three seconds,
 * closes the banner and opens BossHealthUI.
 */
using UnityEngine;

namespace game
{
    public class BossBeginsUI : UIWindow<BossBeginsUI>
    {
        public static readonly string[] PREFABS = new string[] { "boss_fight_screen" };

        private float ttl = 3.0f;

        void Start()
        {
            Unit boss = null;
            for (int i = 0; i < G.self.units.Count; i++)
            {
                Unit u = G.self.units[i];
                if (u.is_boss)
                {
                    boss = u;
                    break;
                }
            }

            // When the boss has a Character component, the header shows the character's name and
            // the second label shows the challenge prompt. Otherwise the header shows the
            // localized battle title and the second label shows the proto name.
            Character c = boss.gameObject.GetComponent<Character>();
            string boss_name = c != null ? c.name : L.T("Boss Battle!");
            string boss_caption = c != null ? L.T("Challenge this player to open the chest") : boss.proto.name;

            GameObject caption = GetChild("txt_boss_fight");
            caption.GetComponent<UILabel>().text = boss_name;
            GameObject name = GetChild("txt_boss_name");
            name.GetComponent<UILabel>().text = boss_caption;
        }

        public void Update()
        {
            ttl -= Time.deltaTime;
            if (ttl <= 0.0f)
            {
                UI.Close(this);
                UI.Open<BossHealthUI>();
            }
        }
    }
}
