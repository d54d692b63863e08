/*
 * Keeps the player's friend ids and fetches social avatars. FriendsList holds up to MAX_FRIENDS
 * unique ids in a static list, filled by Load and written back by Save. AvatarCache returns a
 * cached texture at once and downloads directly when the social picture URL is not the default
 * empty picture. Otherwise it waits for the social service, requests friend details and then
 * downloads.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace game {
    internal class AvatarCache {
        private static Dictionary<string, Texture2D> cache = new Dictionary<string, Texture2D>();

        static System.Collections.IEnumerator LoadAvatar(string soc_id, RequestCb on_complete) {
            string url = G.self.socnet.GetPictureUrl(soc_id);
            url = Regex.Unescape(url);
            WWW www = new WWW(url);
            yield return www;
            if (string.IsNullOrEmpty(www.error) && !SocNet.IsDefaultEmptyPic(url)) {
                cache[soc_id] = www.texture;
            }
            if (on_complete != null)
                on_complete(www.texture);
        }

        public delegate void RequestCb(Texture2D loaded_texture);
        public static void Request(string soc_id, RequestCb on_complete) {
            if (cache.ContainsKey(soc_id)) {
                if (on_complete != null)
                    on_complete(cache[soc_id]);
                return;
            }

            string pic_url = G.self.socnet.GetPictureUrl(soc_id);
            // For a default empty picture URL, friend details are requested first and the avatar
            // is loaded after they arrive.
            if (!SocNet.IsDefaultEmptyPic(pic_url)) {
                G.self.StartCoroutine(LoadAvatar(soc_id, on_complete));
                return;
            }

            G.self.StartCoroutine(WaitAndGetFriend(soc_id, on_complete));
        }

        static System.Collections.IEnumerator WaitAndGetFriend(string soc_id, RequestCb on_complete) {
            // Polls once per frame until the social service reports ready.
            while (!G.self.socnet.IsSocServiceReady())
                yield return null;

            SocNet.SocNetFriendsCallback on_details =
                delegate (SocNetResult err, List<SocNetFriend> friends, int req_code) {
                    // Loads the avatar whatever the result of the details request.
                    G.self.StartCoroutine(LoadAvatar(soc_id, on_complete));
                };

            if (SocNet.IsVKId(soc_id))
                G.self.socnet.VkGetFriends(on_details, 1337);
            else
                G.self.socnet.GetFriends(on_details, 1337);
        }
    }

    public static class FriendsList
    {
        public const int MAX_FRIENDS = 10;

        static List<uint> friend_ids = new List<uint>();

        public static int Count
        {
            get { return friend_ids.Count; }
        }

        public static IList<uint> All
        {
            // Returns a read-only view of the live list, not a copy.
            get { return friend_ids.AsReadOnly(); }
        }

        public static void Load(List<DataFriendId> data)
        {
            // Rebuilt through Add, so duplicates are dropped and ids past MAX_FRIENDS are ignored.
            friend_ids.Clear();

            for (int i=0; i<data.Count; ++i)
            {
                Add(data[i].friend_id);
            }
        }

        /// <summary>
        /// Appends to data without clearing it; except_player_id 0 excludes nothing. Each record
        /// carries the local player's id.
        /// </summary>
        public static void Save(ref List<DataFriendId> data, uint except_player_id=0)
        {
            for (int i = 0; i < friend_ids.Count; ++i)
            {
                if (except_player_id > 0 && friend_ids[i] == except_player_id)
                    continue;

                DataFriendId tmp = new DataFriendId();
                tmp.player_id = (uint)G.self.player.id;
                tmp.friend_id = friend_ids[i];
                data.Add(tmp);
            }
        }

        public static bool IsFull()
        {
            return friend_ids.Count >= MAX_FRIENDS;
        }

        /// <summary>
        /// Silently ignores the id when the list already holds 10 entries or already contains it.
        /// </summary>
        public static void Add(uint id)
        {
            if (IsFull())
                return;

            if (!friend_ids.Contains(id))
            {
                friend_ids.Add(id);
            }
        }

        public static void Remove(uint id)
        {
            friend_ids.Remove(id);
        }

        public static bool IsFriend(uint id)
        {
            return friend_ids.Contains(id);
        }
    }
}
