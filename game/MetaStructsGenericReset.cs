/*
 * Returns each object to its empty state: numbers to zero, strings to empty, nested objects reset
 * in place and lists cleared in place rather than replaced. A null list or nested object is first
 * given a new instance, so afterwards no reference field is null and the read and copy code can
 * Add to them.
 */
using System.Collections.Generic;

namespace game {
    public partial class MetaTestStruct {
        public void reset() {
            int_field = 0;
            uint_field = 0;
            str_field = string.Empty;
            if (sub_field == null) {
                sub_field = new MetaTestStructSub();
            }
            sub_field.reset();
            if (int_arr == null) {
                int_arr = new List<int>();
            }
            int_arr.Clear();
            if (uint_arr == null) {
                uint_arr = new List<uint>();
            }
            uint_arr.Clear();
            if (str_arr == null) {
                str_arr = new List<string>();
            }
            str_arr.Clear();
            if (sub_arr == null) {
                sub_arr = new List<MetaTestStructSub>();
            }
            sub_arr.Clear();
        }
    }

    public partial class MetaTestStructParent {
        public void reset() {
            int_parent = 0;
        }
    }

    public partial class MetaTestStructChild {
        public void reset() {
            // Parent.reset is not virtual and only zeroes int_parent, so the child calls it and
            // then clears its own field.
            base.reset();
            int_child = 0;
        }
    }

    public partial class MetaTestStructVirtual {
        public void reset() {
            if (all == null) {
                all = new List<MetaTestStructParent>();
            }
            all.Clear();
        }
    }
}
