/*
 * Returns each struct to empty: zero, empty string, zeroed sub, and lists created if null then
 * cleared in place. A list shared with another copy of the struct by plain assignment is emptied
 * for both.
 */
using System.Collections.Generic;

namespace game {
    public partial struct MetaTestPODSub {
        public void reset() {
            int_field = 0;
        }
    }

    public partial struct MetaTestPOD {
        public void reset() {
            int_field = 0;
            if (int_arr == null) {
                int_arr = new List<int>();
            }
            int_arr.Clear();
            str_field = string.Empty;
            if (str_arr == null) {
                str_arr = new List<string>();
            }
            str_arr.Clear();
            sub = default(MetaTestPODSub);
            sub.reset();
            if (sub_arr == null) {
                sub_arr = new List<MetaTestPODSub>();
            }
            sub_arr.Clear();
        }
    }
}
