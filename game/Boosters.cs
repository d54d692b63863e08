/*
 * Tracks timed boosters on an entity. Each Booster holds a countdown in milliseconds, and the
 * Boosters component adds, extends, replaces, expires, saves and restores them. Boosters that
 * share their first type id form a group that holds one booster at a time. Equip and unequip
 * scripts are queued on the entity's AI as sequences. The list is created by Purge or CopyFrom,
 * which must run before Apply, Update, Save or Load.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace game
{
    public class Booster
    {
        public Booster(InventoryItem booster)
        {
            proto = booster.proto as ProtoBooster;
            item = booster;
            // The duration is cast to int before it is scaled, so fractions are dropped: a
            // duration of 2.5 gives 2000 ms.
            time_left_ms = (int)proto.duration * 1000;
        }

        public Booster(DataBooster db)
        {
            proto = G.conf.Get<ProtoBooster>(db.id);
            // Saved data carries only the id and the time left, so the item is rebuilt with a
            // count of 1.
            item = InventoryItem.Make(proto.id,1);
            time_left_ms = (int)db.time_left_ms;
        }

        public ProtoBooster proto { get; private set; }
        public InventoryItem item { get; private set; }
        public ObscuredInt time_left_ms { get; private set; }

        public void AddTime(InventoryItem booster)
        {
            var proto = booster.proto as ProtoBooster;
            if (proto != null) time_left_ms += (int)proto.duration * 1000;
        }

        public void Step()
        {
            // The countdown follows Unity's frame deltaTime and only runs while something calls
            // Step.
            time_left_ms = time_left_ms - (int)(Time.deltaTime*1000);
        }

        public DataBooster Save()
        {
            var db = new DataBooster();
            db.player_id = G.self.PLAYER_ID;
            db.id = proto.id;
            db.time_left_ms = (uint)time_left_ms;
            return db;
        }

        public bool IsNew()
        {
            // Returns true until the countdown drops below the full duration, for example right
            // after creation or after AddTime has pushed it back up.
            return time_left_ms >= proto.duration*1000;
        }
    }

    public class Boosters : EntityComponent, IReleasable, IReusable
    {
        public List<Booster> boosters { get; private set; }

        public void Purge()
        {
            if (boosters == null) boosters = new List<Booster>();
            boosters.Clear();
        }

        public override void OnRelease()
        {
            Purge();
        }


        public void Apply(InventoryItem item)
        {
            var proto = item.proto as ProtoBooster;
            if (proto == null) return;

            // Only the first booster of the same group is examined. The loop exits right after a
            // removal, so the cached count n stays valid.
            for (int i = 0, n = boosters.Count; i < n; ++i) {
                Error.Verify(boosters[i].proto != null);
                if (boosters[i].proto.type_ids[0] == proto.type_ids[0]) {
                    // If the match is another booster of the same group, its unequip script runs
                    // and the code falls through to add the new one. If it is the same booster,
                    // its time is extended and the equip script runs again, with no second entry
                    // and no CombatUnit refresh.
                    if (boosters[i].proto.type_ids[1] != proto.type_ids[1]) {
                        EquipmentScript(boosters[i].proto.unequip_script);
                        boosters.RemoveAt(i);
                        break;
                    } else {
                        boosters[i].AddTime(item);
                        EquipmentScript(proto.equip_script);
                        return;
                    }
                }
            }

            boosters.Add(new Booster(item));
            EquipmentScript(proto.equip_script);
            EnsureComponent<CombatUnit>().Refresh();
        }

        void EquipmentScript(List<ScriptBase> confs)
        {
            // Each call queues a new sequence on AI, so the scripts run there rather than inside
            // this call.
            var node = Script.MakeSequence(confs);
            EnsureComponent<AI>().Add(node);
        }

        void Update()
        {
            // Timers pause in town, while the victory screen is open, and outside a location.
            if (G.self.IsInTown() || UI.Find<VictoryUI>()!=null || !G.self.IsInLocation())
                return;

            // The loop walks backwards so RemoveAt doesn't skip the next booster. A booster
            // expires only below zero, so one that reaches exactly 0 lasts one more frame.
            for (int i = boosters.Count - 1; i >= 0; --i) {
                var b = boosters[i];
                b.Step();
                if (b.time_left_ms < 0) {
                    EquipmentScript(b.proto.unequip_script);
                    boosters.RemoveAt(i);
                    EnsureComponent<CombatUnit>().Refresh();
                }
            }
        }

        public void Save(List<DataBooster> data)
        {
            data.Clear();
            for(int i=0;i<boosters.Count;++i)
                data.Add(boosters[i].Save());
        }

        public void Load(List<DataBooster> data)
        {
            // Restores the timers and refreshes stats without running any equip scripts.
            boosters.Clear();
            for (int i = 0; i < data.Count;++i)
                boosters.Add(new Booster(data[i]));

            EnsureComponent<CombatUnit>().Refresh();
        }

        public void CopyFrom(Boosters other)
        {
            // The list is new, but its Booster objects are shared with other, so stepping one
            // component's timers also changes the other's.
            boosters = new List<Booster>(other.boosters);
            EnsureComponent<CombatUnit>().Refresh();
        }
    }
}
