/*
 * Keeps per-player usage counters, each keyed by a limit id plus an argument and bounded by a
 * config entry with a maximum and a ttl. Init sets the config and current stamp and must run
 * before Load or any query, since every lookup reads that config. SetTime moves the clock that the
 * ttl checks compare against. Counters live in a static list with values held as ObscuredUInt.
 * They are read through CheckTTL, which drops expired ones, and Save writes them back as DataLimit
 * records.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game
{
    /// <summary>
    /// Identifies one counter: basic selects the config entry, and arg keeps separate counters
    /// apart under it; an EnumLimit converts implicitly with arg 0.
    /// </summary>
    public struct LimitId
    {
        public uint basic;
        public uint arg;


        static public LimitId Make(uint basic, uint arg = 0)
        {
            return new LimitId { basic = basic, arg = arg };
        }

        static public implicit operator LimitId(EnumLimit id)
        {
            return LimitId.Make((uint)id);
        }
        
    }

    public struct ObscuredDataLimit
    {
        public uint id;
        public uint arg;
        public ObscuredUInt value;
        public uint mtime;

        public void Set(DataLimit d)
        {
            id = d.limit_id;
            arg = d.arg;
            value = d.value;
            mtime = d.mtime;
        }

        /// <summary>
        /// The packed id shifts the limit id left by 28 and XORs in the argument, so limit 3 with
        /// arg 5 gives (3 &lt;&lt; 28) ^ 5.
        /// </summary>
        public DataLimit Get()
        {
            return new DataLimit()
            {
                limit_id = id,
                arg = arg,
                value = value,
                mtime = mtime,
                id = (id << 28) ^ arg
            };
        }
    }

    public static class Limits
    {
        static uint stamp = 0;
        static List<ObscuredDataLimit> data = new List<ObscuredDataLimit>();
        static ConfLimits conf = null;

        static ConfLimit GetConf(uint id)
        {
            for (var i = 0; i < conf.items.Count; i++)
            {
                if (conf.items[i].id == id)
                {
                    return conf.items[i];
                }
            }
            return null;
        }

        public static void Init(ConfLimits conf_, uint stamp_)
        {
            stamp = stamp_;
            data.Clear();
            conf = conf_;
        }

        /// <summary>
        /// A missing entry returns a default DataLimit whose limit_id is 0, which callers treat as "no
        /// counter".
        /// </summary>
        static DataLimit GetValue(LimitId id)
        {
            for(var i=0; i<data.Count; i++)
            {
                if(data[i].id == id.basic)
                {
                    if(data[i].arg == id.arg)
                    {
                        return data[i].Get();
                    }
                }
            }
            return new DataLimit();
        }

        /// <summary>
        /// Returns a copy of the stored struct, so changes made to it do not reach the list.
        /// </summary>
        static ObscuredDataLimit GetObscuredValue(LimitId id)
        {
            for(var i=0; i<data.Count; i++)
            {
                if(data[i].id == id.basic)
                {
                    if(data[i].arg == id.arg)
                    {
                        return data[i];
                    }
                }
            }
            return new ObscuredDataLimit();    
        }

        public static void Destroy()
        {
            data.Clear();
        }

        /// <summary>
        /// A record whose limit_id is 0 takes its id field instead, and records whose limit has no
        /// config entry are dropped.
        /// </summary>
        public static void Load(List<DataLimit> data_)
        {
            data.Clear();
            for (int i=0; i<data_.Count; i++)
            {
                var d = data_[i];
                if (d.limit_id == 0)
                    d.limit_id = d.id;
                var c = GetConf(d.limit_id);
                if (c == null)
                    continue;
                ObscuredDataLimit od = new ObscuredDataLimit();
                od.Set(d);
                data.Add(od);
            }
        }

        public static void Save(ref List<DataLimit> all)
        {
            all.Clear();
            for (var i=0; i<data.Count; i++)
            {
                var d = data[i].Get();
                all.Add(d);
            }
        }

        public static void SetTime(uint stamp_)
        {
            stamp = stamp_;
        }

        static DataLimit CheckTTL(LimitId id)
        {
            var od = GetObscuredValue(id);
            if (od.id == 0)
            {
                return od.Get();
            }
            

            var lim = GetConf(id.basic);
            
            

            if (lim.ttl == -1) // бесконечный 
            {
                return od.Get();
            }

            // A ttl of 0 never expires either, since this test passes over it. Example: ttl 3600,
            // mtime 1000 and stamp 4700 give 3700 elapsed, so the counter is removed. The
            // difference is taken in uint and then cast to int, so a stamp earlier than mtime
            // gives a negative elapsed time and no expiry.
            if (lim.ttl != 0 && ((int)(stamp - od.mtime) > lim.ttl))
            {
                data.Remove(od);
                // An empty record: Get() would pack the arg into id and read as a live counter.
                return new DataLimit();
            }

            return od.Get();
        }

        public static uint Get(LimitId id)
        {
            var _config = GetConf(id.basic);
            var d = CheckTTL(id);
            if (d.limit_id > 0)
            {
                return d.value;
            }
            return 0;
        }

        public static void ResetAll()
        {
            data.Clear();
        }

        public static void Reset(LimitId id)
        {
            var od = GetObscuredValue(id);
            if (od.id > 0)
            {
                data.Remove(od);
            }
        }
        
        /// <summary>
        /// Remaining uses: the configured max minus the current count.
        /// </summary>
        public static uint Left(LimitId id)
        {
            var lim = GetConf(id.basic);
            return (uint)(lim.max - Get(id));
        }
        
        /// <summary>
        /// True when Left equals max, which means the count is 0 or the counter is absent.
        /// </summary>
        public static bool IsMax(LimitId id)
        {
            var lim = GetConf(id.basic);
            return lim.max == Left(id);
        }

        public static uint Max(LimitId id)
        {
            var lim = GetConf(id.basic);
            return lim.max;
        }

        /// <summary>
        /// True only for an existing, unexpired counter at or above max; a missing counter never
        /// counts as reached.
        /// </summary>
        public static bool Reached(LimitId id)
        {
            var lim = GetConf(id.basic);
            DataLimit d = CheckTTL(id);

            if (d.limit_id > 0 && d.value >= lim.max)
                return true;
            return false;
        }

        /// <summary>
        /// Adds delta to the current count, clamps the sum to 0..max, and stores and returns it.
        /// Examples: count 4 with max 5 and delta 3 gives 5, and count 3 with delta −5 gives 0.
        /// </summary>
        public static uint Add(LimitId id, int delta)
        {
            var lim = GetConf(id.basic);
            int dv = delta;
            var d = CheckTTL(id);
            if (d.limit_id > 0)
            {
                dv += (int)d.value;
            }
            if (dv < 0)
                dv = 0;
            if (dv > lim.max)
                dv = (int)lim.max;
            if (d.limit_id > 0)
            {
                for (var i = 0; i < data.Count; i++)
                {
                    if (data[i].id == id.basic && data[i].arg == id.arg)
                    {
                        // The list holds structs, so the entry is copied, changed and written
                        // back. Its mtime is left alone, so the ttl window runs from when the
                        // counter was created, not from its last change.
                        var stored = data[i];
                        stored.value = (uint)dv;
                        data[i] = stored;
                        break;
                    }
                }
            }
            else
            {
                ObscuredDataLimit od;
                od.id = id.basic;
                od.arg = id.arg;
                od.value = (uint)dv;
                od.mtime = stamp;
                data.Add(od);
            }
            return (uint)dv;
        }

        public static uint Inc(LimitId id)
        {
            return Add(id, 1);
        }

        public static bool IncIfNotReached(LimitId id)
        {
            if (!Reached(id))
            {
                Inc(id);
                return true;
            }
            return false;
        }

        // Сколько осталось до обнуления 
        public static uint GetSecondsBeforeExpired(LimitId id)
        {
            // Time left in stamp units is the ttl minus the elapsed time, floored at 0, so ttl
            // 3600 with 600 elapsed gives 3000; an empty or zero counter gives 0.
            var lim = GetConf(id.basic);
            var d = CheckTTL(id);
            if(d.limit_id > 0)
            {
                if(d.value == 0)
                {
                    return 0;
                }
                int t_delta = lim.ttl - (((int)(stamp - d.mtime)));
                return (uint)(t_delta <= 0 ? 0 : t_delta);
            }
            return 0;
        }

        // Сколько всего времени отнимается до обнуления
        public static uint GetTTL(LimitId id)
        {
            // The configured ttl is cast to uint, so -1 becomes uint.MaxValue.
            var lim = GetConf(id.basic);
            return (uint)lim.ttl;
        }
    }
}
