/*
 * Builds friend lists from the game server and social networks. RequestFriends first maps
 * FriendsList ids to server records and adds the local player. It then asks the social networks
 * for the player's own account and, from that callback, for the friends list, which
 * MapFriendsToPlayers resolves through the server. cb receives the merged list and an error count
 * at the end of that chain. Merge keeps one entry per player_id, Combine joins player records with
 * their equipment, and RequestOnlinePlayers appends server-chosen online players to a caller's
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IO;
using UnityEngine;

namespace game {
    public class FriendsAPI {
        public delegate void OnFriendsCb(List<FriendInfo> list);
        public delegate void OnFriendsCbEx(List<FriendInfo> list, int errors_count);

        /// <summary>
        /// Scratch map from social id to the freshest player record, cleared and reused by each
        /// Combine call; soc2player_keys keeps first-seen order.
        /// </summary>
        private static Dictionary<string, DataPlayer> soc2player = new Dictionary<string, DataPlayer>();
        private static List<string> soc2player_keys = new List<string>();

        public static IEnumerator RequestFriends(OnFriendsCbEx cb) {
            List<FriendInfo> res = new List<FriendInfo>(FriendsList.Count);
            // Captured by the delegates below, so failures in later callbacks add to the same
            // count.
            int errors = 0;

            // get friends info from actual game
            yield return G.self.StartCoroutine(MapIdsToFriends(FriendsList.All, delegate(List<FriendInfo> list) {
                // null means the server call failed, which counts as one error.
                if (list != null)
                    Merge(res, list);
                else
                    errors++;
            }));

            // Added before social data arrives, so the player's own entry is present even if GetMe
            // fails.
            FriendInfo me = FriendInfo.Make(G.self.player);
            Merge(res, me);

            // get friends from social network
            SocNet.SocNetFriendsCallback GetFriendsDelegate = delegate(SocNetResult err, List<SocNetFriend> friends, int req_code) {
                // On a social failure, the list gathered so far is delivered along with the
                // combined networks' error count.
                if (err != SocNetResult.OK || friends == null) {
                    errors += G.self.all_soc_nets.errors;
                    cb(res, errors);
                    return;
                }

                G.self.StartCoroutine(MapFriendsToPlayers(friends, delegate(List<FriendInfo> list2) {
                    if (list2 != null)
                        Merge(res, list2);
                    else
                        errors++;
                    cb(res, errors);
                }));
            };

            // get player info from social network (name and id required for
            // invite operation)
            SocNet.SocNetFriendsCallback GetMeDelegate = delegate(SocNetResult err, List<SocNetFriend> friends, int req_code) {
                if (err == SocNetResult.OK && friends != null) {
                    // The first result entry is taken as the player's own account.
                    me.soc_id = friends[0].id;
                    me.soc_name = friends[0].name.Unescape();
                    // Same object and same id, so Merge replaces the entry with itself and keeps
                    // from_game.
                    Merge(res, me);
                } else {
                    errors += G.self.all_soc_nets.errors;
                }

                // Friends are requested only after GetMe answers, whatever its result.
                G.self.all_soc_nets.GetFriends(SocCombiner.RUN_ALL, GetFriendsDelegate);
            };

            // The coroutine ends here; cb is invoked later from the callbacks.
            G.self.all_soc_nets.GetMe(SocCombiner.RUN_UNTIL_SUCCESS, GetMeDelegate);
        }

        // maps ids to friend info using server api
        static IEnumerator MapIdsToFriends(IList<uint> ids, OnFriendsCb cb)
        {
            RPC_GET_PLAYERS_INFO_BY_IDS p = new RPC_GET_PLAYERS_INFO_BY_IDS();
            p.req.ticket = G.RPC_TICKET;
            p.req.player_ids.AddRange(ids);

            yield return G.self.StartCoroutine(G.self.rpc.Call(p));

            if (p.isFailed())
            {
                cb(null);
                yield break;
            }

            List<DataPlayer> players = p.rsp.players;
            List<DataItem> equipment = p.rsp.equip_players;
            List<FriendInfo> list = new List<FriendInfo>();
            Combine(players, equipment, list, false);

            // Marks these entries as game friends; Merge carries this flag onto any later entry
            // with the same id.
            for (int i = 0; i < list.Count; ++i)
                list[i].from_game = true;

            cb(list);
        }

        /// <summary>
        /// Example: a server entry with id 7 and from_game true, merged with a social entry for id
        /// 7, is replaced by the social entry, which inherits from_game true. New ids are appended.
        /// </summary>
        static void Merge(List<FriendInfo> list, FriendInfo fi)
        {
            // if friend with such id is already present in list,
            // merge friend info
            for (int i = 0; i<list.Count; ++i)
            {
                FriendInfo cur = list[i];
                if (cur.player_id == fi.player_id)
                {
                    list[i] = fi;
                    list[i].from_game = cur.from_game;
                    return;
                }
            }

            list.Add(fi);
        }

        static void Merge(List<FriendInfo> dst, IList<FriendInfo> src)
        {
            for (int i=0; i<src.Count; ++i)
                Merge(dst, src[i]);
        }

        static FriendInfo MakeFriendInfo(DataPlayer tmp, List<DataItem> equipment)
        {
            DataSomePlayer fplayer = new DataSomePlayer();
            fplayer.player = tmp;

            // Scans the whole equipment list for each player and picks the items whose player_id
            // matches.
            for (int j=0; j<equipment.Count; ++j)
            {
                if (fplayer.player.id == equipment[j].player_id)
                    fplayer.equip.Add(equipment[j]);
            }

            return FriendInfo.Make(fplayer);
        }

        static void Combine(List<DataPlayer> list, List<DataItem> equipment, List<FriendInfo> res,
            bool only_freshest=false)
        {
            soc2player.Clear();
            soc2player_keys.Clear();

            // combine equipment from database to list of players' info
            for (int i=0; i<list.Count; ++i)
            {
                DataPlayer tmp = list[i];

                var soc_id = tmp.GetSocId();
                // Keeps, per non-empty soc_id, the record with the latest login_time. A record is
                // skipped only when the stored one is strictly newer, so on equal times the later
                // one wins: "a" at 100 then "a" at 200 leaves the 200 record. Records with an
                // empty soc_id are dropped in this mode.
                if (only_freshest && soc_id.Length > 0) {
                    if (soc2player.ContainsKey(soc_id)) {
                        if (soc2player[soc_id].login_time > tmp.login_time)
                            continue;
                    }

                    if (!soc2player.ContainsKey(soc_id)) {
                        soc2player_keys.Add(soc_id);
                    }

                    soc2player[soc_id] = tmp;
                }

                if (!only_freshest) {
                    res.Add(MakeFriendInfo(tmp, equipment));
                }
            }

            // Results follow the order in which each soc_id first appeared.
            if (only_freshest) {
                for (int i=0; i<soc2player_keys.Count; ++i) {
                    res.Add(MakeFriendInfo(soc2player[soc2player_keys[i]], equipment));
                }
            }

        }

        public static IEnumerator MapFriendsToPlayers(List<SocNetFriend> friends, OnFriendsCb cb)
        {
            RPC_GET_PLAYERS_INFO p = new RPC_GET_PLAYERS_INFO();
            p.req.ticket = G.RPC_TICKET;
            p.req.soc_nets = 3;

            for (int i = 0; i < friends.Count; ++i)
                p.req.soc_ids.Add(friends[i].id);

            yield return G.self.StartCoroutine(G.self.rpc.Call(p));

            if (p.isFailed())
            {
                cb(null);
                yield break;
            }

            List<DataPlayer> players = p.rsp.players;
            List<DataItem> equipment = p.rsp.equip_players;
            List<FriendInfo> list = new List<FriendInfo>();
            Combine(players, equipment, list, true);

            // copy friend names (they aren't stored in our database,
            // so we request them from social networks)
            for (int i = 0; i < friends.Count; ++i)
            {
                // Matches by soc_id; Combine leaves at most one entry per soc_id here.
                for (int j = 0; j < list.Count; ++j)
                {
                    if (list[j].soc_id == friends[i].id)
                        list[j].soc_name = friends[i].name.Unescape();
                }
            }

            cb(list);
        }

        public static IEnumerator RequestOnlinePlayers(int limit, List<FriendInfo> lst) {
            // Without a server, the list is left untouched.
            if (!Settings.USE_SERVER)
                yield break;

            // A pooled request object, reset before use.
            var p = ObjPool.Request<RPC_GET_ONLINE_PLAYERS_INFO>();
            p.reset();
            p.req.ticket = G.RPC_TICKET;
            p.req.limit = (uint)limit;
            // Example: a total rating of 1000 sends 750.
            p.req.rating = (uint)(G.self.player.TotalRating() * 3f / 4f); // require +- 25% rating

            yield return G.self.StartCoroutine(G.self.rpc.Call(p));
            ObjPool.Release(p);

            if (p.isFailed())
            {
                yield break;
            }

            List<DataPlayer> players = p.rsp.players;
            List<DataItem> equip_players = p.rsp.equip_players;

            // Appends one entry per returned player to lst, with matching items filtered through
            // FriendInfo.Make.
            for (int i = 0; i < players.Count; ++i)
            {
                DataSomePlayer player = new DataSomePlayer();
                player.player = players[i];
                for (int j = 0; j < equip_players.Count; ++j)
                {
                    if (player.player.id == equip_players[j].player_id)
                        player.equip.Add(equip_players[j]);
                }
                lst.Add(FriendInfo.Make(player));
            }

            yield break;
        }
    }
}
