/*
 * Runs one GetMe or GetFriends query across two social networks as a single walk. The walk visits
 * the networks in priority order, one at a time, and each network's completion callback moves it
 * to the next. The caller's callback fires once at the end. Walk state lives in fields (index,
 * mode, request code, accumulated users), so only one walk is live at a time. A new walk bumps the
 * request code, so replies from an older walk are ignored.
 */
using System.Collections.Generic;

namespace game
{
    public class SocCombiner
    {
        /// <summary>
        /// Binds one network's tag and priority to its SocNet entry points, so the walk can call
        /// either network the same way.
        /// </summary>
        class NetInfo
        {
            public EnumSocialNetwork tag;
            public int priority;
            public GetUsersFunc get_me;
            public GetUsersFunc get_friends;
            public System.Func<bool> is_logged_in;

            public NetInfo(EnumSocialNetwork tag, int priority, GetUsersFunc get_me_func, GetUsersFunc get_friends_func, System.Func<bool> is_logged_in_func)
            {
                this.tag = tag;
                this.priority = priority;
                this.get_me = get_me_func;
                this.get_friends = get_friends_func;
                this.is_logged_in = is_logged_in_func;
            }
        }

        private List<NetInfo> networks;

        public SocCombiner(SocNet socnet)
        {
            networks = new List<NetInfo>();
            // FB starts at priority 2 and VK at 1, but Prioritize rewrites VK's value relative to
            // FB before any ordering is used.
            networks.Add(new NetInfo(EnumSocialNetwork.FB, 2, socnet.GetMe, socnet.GetFriends, socnet.IsFBLoggedIn));
            networks.Add(new NetInfo(EnumSocialNetwork.VK, 1, socnet.VkGetMe, socnet.VkGetFriends, socnet.IsVkLoggedIn));
        }

        /// <summary>
        /// Counts failed steps in the last walk, including networks skipped for not being logged
        /// in; Run resets it to zero.
        /// </summary>
        public int errors { get; private set; }

        /// <summary>
        /// RUN_ALL queries every network, RUN_UNTIL_SUCCESS stops after the first success and
        /// RUN_UNTIL_FAILURE stops after the first failure.
        /// </summary>
        public static readonly int RUN_ALL = 1;
        public static readonly int RUN_UNTIL_SUCCESS = 2;
        public static readonly int RUN_UNTIL_FAILURE = 3;

        private delegate void GetUsersFunc(SocNet.SocNetFriendsCallback on_users, int request_code);
        
        public void SetPriority(EnumSocialNetwork tag, int priority) { GetByTag(tag).priority = priority; }
        public int GetPriority(EnumSocialNetwork tag) { return GetByTag(tag).priority; }

        private NetInfo GetByTag(EnumSocialNetwork tag)
        {
            for (int i = 0; i < networks.Count; i++) {
                if (networks[i].tag == tag) {
                    return networks[i];
                }
            }
            return null; 
        }

        /// <summary>
        /// Returns n2 minus n1 so that Sort orders from highest priority to lowest.
        /// </summary>
        private int CmpByPriority(NetInfo n1, NetInfo n2) { return (n2.priority - n1.priority); }

        void Prioritize()
        {
            // Vk goes just above Fb for Russian, just below it otherwise
            int fb_priority = GetPriority(EnumSocialNetwork.FB);
            if (L.language == EnumLanguage.RU) {
                SetPriority(EnumSocialNetwork.VK, fb_priority + 1);
            } else {
                SetPriority(EnumSocialNetwork.VK, fb_priority - 1);
            }

            // sort networks from highest priority to lowest
            networks.Sort(CmpByPriority);
        }

        /// <summary>
        /// Returns the highest-priority network the user is logged into, or the top-priority one
        /// when none is; it re-sorts the list that a running walk indexes.
        /// </summary>
        public EnumSocialNetwork GetMainNetwork()
        {
            Prioritize();
        	for (int i = 0; i < networks.Count; i++) {
        		if (networks[i].is_logged_in()) {
                    return networks[i].tag;
                }
        	}
        	return networks[0].tag;
        }

        public EnumSocialNetwork GetTopPriorityNetwork()
        {
            Prioritize();
            return networks[0].tag;
        }

        public bool IsLoggedTo(EnumSocialNetwork tag) { return GetByTag(tag).is_logged_in(); }

		int current_net_idx;
        int current_api_call;
        int current_run_mode;
        /// <summary>
        /// Incremented by every Run; replies carrying an older code are dropped by OnStepDone.
        /// </summary>
        int current_request_code = 1;
        SocNet.SocNetFriendsCallback pending_cb;
        List<SocNetFriend> accum_users = new List<SocNetFriend>();
        bool succeeded_once;

        static readonly int API_CALL_GET_ME = 1;
        static readonly int API_CALL_GET_FRIENDS = 2;

		/// <summary>
		/// A network that is not logged in reports ERROR synchronously, so OnStepDone can come
		/// straight back here for the next network within the same call. An unrecognised api call
		/// ends the walk at once.
		/// </summary>
		void CallCurrentNet() 
		{
            NetInfo net = networks[current_net_idx];
            if (!net.is_logged_in()) {
                OnStepDone(SocNetResult.ERROR, null, current_request_code);
            } else if (current_api_call == API_CALL_GET_ME) {
                net.get_me(OnStepDone, current_request_code);
            } else if (current_api_call == API_CALL_GET_FRIENDS) {
                net.get_friends(OnStepDone, current_request_code);
            } else {
                Complete();
            }
		}

		/// <summary>
		/// Reports SUCCESS with every accumulated user if any step succeeded, otherwise ERROR with
		/// null.
		/// </summary>
		void Complete()
		{
            current_api_call = 0;
            if (pending_cb == null) {
                return;
            }
            if (succeeded_once) {
                pending_cb(SocNetResult.SUCCESS, accum_users, current_request_code);
            } else {
                pending_cb(SocNetResult.ERROR, null, current_request_code);
            }
		}

		/// <summary>
		/// Example: RUN_UNTIL_SUCCESS with VK first and not logged in. VK fails (errors becomes 1)
		/// and the mode allows going on. FB succeeds, the index reaches the list end, and Complete
		/// reports SUCCESS with FB's users.
		/// </summary>
		void OnStepDone(SocNetResult res, List<SocNetFriend> friends, int request_code) 
        {
            if (request_code != current_request_code) {
                return;
            }
			bool succeeded = (res == SocNetResult.SUCCESS);

            if (!succeeded) {
                errors ++;
            } else {
                succeeded_once = true;
                accum_users.AddRange(friends);
            }

			current_net_idx ++;
			if (current_net_idx >= networks.Count) {
				Complete();
				return;
			}
        	
        	if (current_run_mode == RUN_ALL || 
                (current_run_mode == RUN_UNTIL_FAILURE && succeeded == true) ||
        	    (current_run_mode == RUN_UNTIL_SUCCESS && succeeded == false)) {
        		CallCurrentNet();
        	} else {
	        	Complete();
	        }
		}

		/// <summary>
		/// All walk state is reset before the first call, because CallCurrentNet may finish
		/// synchronously and invoke the callback before Run returns.
		/// </summary>
		void Run(int run_mode, int api_call, SocNet.SocNetFriendsCallback cb)
		{
			accum_users.Clear();
            succeeded_once = false;
            errors = 0;
			current_net_idx = 0;
			current_request_code ++;

            Prioritize();

            current_api_call = api_call;
			current_run_mode = run_mode;
			pending_cb = cb;
			CallCurrentNet();
		}

		public void GetMe(int run_mode, SocNet.SocNetFriendsCallback cb)
		{
			Run(run_mode, API_CALL_GET_ME, cb);
		}

		public void GetFriends(int run_mode, SocNet.SocNetFriendsCallback cb)
		{
			Run(run_mode, API_CALL_GET_FRIENDS, cb);
		}
	}
}
