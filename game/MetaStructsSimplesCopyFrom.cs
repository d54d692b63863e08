namespace game {
    public partial struct MetaTestPODSub {
        public void copyFrom(MetaTestPODSub other) {
            reset();
            int_field = other.int_field;
        }
    }

    public partial struct MetaTestPOD {
        public void copyFrom(MetaTestPOD other) {
            // Reset creates the lists if this struct was default, so the adds below do not meet
            // null. Lists shared with other (a struct copied by assignment) are let go first.
            if (int_arr == other.int_arr) int_arr = null;
            if (str_arr == other.str_arr) str_arr = null;
            if (sub_arr == other.sub_arr) sub_arr = null;
            reset();
            int_field = other.int_field;
            for (int i = 0; other.int_arr != null && i < other.int_arr.Count; ++i) {
                int_arr.Add(other.int_arr[i]);
            }
            str_field = other.str_field;
            for (int i = 0; other.str_arr != null && i < other.str_arr.Count; ++i) {
                str_arr.Add(other.str_arr[i]);
            }
            // Copies into the field in place; the struct field is reached directly, not through a
            // copy.
            sub.copyFrom(other.sub);
            for (int i = 0; other.sub_arr != null && i < other.sub_arr.Count; ++i) {
                // Element copies are values; the list holds its own copies.
                var sub_arrelem = default(MetaTestPODSub);
                sub_arrelem.copyFrom(other.sub_arr[i]);

                sub_arr.Add(sub_arrelem);
            }
        }
    }
}
