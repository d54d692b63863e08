/*
 * Keeps the runtime list of special offers built from configuration, each running its own
 * behaviour-tree script in the AI system while registered. The active flag is held in memory,
 * while freshness is stored in a Limits counter keyed by the offer's id. Clear, SetActive,
 * SetFresh and each completed Register raise OnChange so listeners can refresh.
 */
using System.Collections.Generic;


namespace game
{
    public class SpecialOffer
    {
        public bool active;

        public SpecialOffer(ConfSpecialOffer conf)
        {
            this.conf = conf;
            this.active = false;
        }

        public ConfSpecialOffer conf { get; private set; }

        public BehaviorTreeNode script { get; private set; }

        /// <summary>
        /// An offer is fresh until its SpecialOfferFresh limit is reached. Setting true resets the
        /// counter and setting false increments it, so the offer stays stale until something resets
        /// the counter.
        /// </summary>
        public bool fresh {
            get { return !Limits.Reached(conf.id.AsId(EnumLimit.SpecialOfferFresh)); }
            set {
                LimitId lid = conf.id.AsId(EnumLimit.SpecialOfferFresh);
                if (value) {
                    Limits.Reset(lid);
                } else {
                    Limits.Inc(lid);
                }
            }
        }

        public void LaunchScript()
        {
            List<ScriptBase> instructions = conf.script;
            script = Script.MakeSequence(instructions);
            // Registered through AddUnique under the offer's config id cast to int.
            G.self.ai.AddUnique(script, (int)conf.id);
        }

        public void StopScript()
        {
            G.self.ai.Remove(script);
        }
    }

	public static class SpecialOffers
	{
		public static System.Action OnChange;

		static List<SpecialOffer> offers = new List<SpecialOffer>();

		public static int Count { get { return offers.Count; } }

		/// <summary>
		/// Scripts are stopped before the list is emptied, so none keep running for removed offers.
		/// </summary>
		public static void Clear()
		{
            for (int i = 0; i < offers.Count; i ++) {
                offers[i].StopScript();
            }
			offers.Clear();

			if (OnChange != null) {
				OnChange();
			}
		}

		public static SpecialOffer At(int index)
		{
			return offers[index];
		}

		public static SpecialOffer Find(string conf_strid)
		{
			return Find(G.conf.ValidID(conf_strid));
		}

		public static SpecialOffer Find(uint conf_id)
		{
			for (int i = 0; i < offers.Count; i ++) {
				if (offers[i].conf.id == conf_id) {
					return offers[i];
				}
			}
			return null;
		}

		public static bool SetActive(uint conf_id, bool flag)
		{
			SpecialOffer spec = Find(conf_id);
			if (spec == null) {
				return false;
			}

			spec.active = flag;

			if (OnChange != null) {
				OnChange();
			}

            return true;
		}

        public static bool SetFresh(uint conf_id, bool flag)
        {
            SpecialOffer spec = Find(conf_id);
            if (spec == null) {
                return false;
            }
            spec.fresh = flag;
            if (OnChange != null) {
                OnChange();
            }
            return true;
        }

		public static bool IsActive(uint conf_id)
		{
			SpecialOffer spec = Find(conf_id);
			return (spec != null && spec.active == true);
		}

		public static uint CountActive()
		{
			uint num = 0;
			for (int i = 0; i < Count; i ++) {
				if (At(i).active) {
					num ++;
				}
			}
			return num;
		}

        /// <summary>
        /// Counts offers that are both active and fresh; a fresh but inactive offer is not counted.
        /// </summary>
        public static uint CountFresh()
        {
            uint num = 0;
            for (int i = 0; i < Count; i ++) {
                SpecialOffer spec = At(i);
                if (spec.active && spec.fresh) {
                    num ++;
                }
            }
            return num;
        }

        /// <summary>
        /// With replace_existing, the old offer's script is stopped and the offer removed first. If
        /// the config then cannot be found, the method returns with the old offer gone and no
        /// OnChange raised. Without the flag, an existing offer is kept unchanged.
        /// </summary>
        public static void Register(uint conf_id, bool replace_existing)
        {
            SpecialOffer offer = Find(conf_id);
            if (offer != null) {
                if (!replace_existing) {
                    return;
                }
                offer.StopScript();
                offers.Remove(offer);
            }
            ConfSpecialOffer conf = G.conf.Find<ConfSpecialOffer>(conf_id);
            if (conf == null) {
                return;
            }
            var so = new SpecialOffer(conf);
            so.LaunchScript();
            offers.Add(so);
            if (OnChange != null) {
				OnChange();
            }
        }

        /// <summary>
        /// Registers each id in the special_offers config's auto_register list, in order; by
        /// default ids already registered are left alone.
        /// </summary>
        public static void AutoRegisterAll(bool replace_existing = false)
        {
            ConfSpecialOffers conf = G.conf.Get<ConfSpecialOffers>("@config/special_offers"); 
            for (int i = 0; i < conf.auto_register.Count; i ++) {
                Register(conf.auto_register[i], replace_existing);
            }
        }
    }
}
