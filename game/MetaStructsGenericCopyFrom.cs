/*
 * Deep-copies each class from another instance of the same type. Reset clears the target first,
 * scalars and strings are assigned, and nested objects and list elements are filled through their
 * own copyFrom into objects the target owns. A null source list is treated as empty. The parent,
 * child and list-of-parent classes chain through these methods, so the copy gets its own lists and
 * nested objects rather than the source's.
 */
namespace game {
    public partial class MetaTestStruct {
        public void copyFrom(MetaTestStruct other) {
            // Reset empties the target lists first, so the loops below append to empty lists and a
            // repeated copy does not accumulate elements.
            reset();
            int_field = other.int_field;
            uint_field = other.uint_field;
            str_field = other.str_field;
            sub_field.copyFrom(other.sub_field);
            for (int i = 0; other.int_arr != null && i < other.int_arr.Count; ++i) {
                int_arr.Add(other.int_arr[i]);
            }
            for (int i = 0; other.uint_arr != null && i < other.uint_arr.Count; ++i) {
                uint_arr.Add(other.uint_arr[i]);
            }
            for (int i = 0; other.str_arr != null && i < other.str_arr.Count; ++i) {
                str_arr.Add(other.str_arr[i]);
            }
            for (int i = 0; other.sub_arr != null && i < other.sub_arr.Count; ++i) {
                var sub_arrelem = new MetaTestStructSub();
                sub_arrelem.copyFrom(other.sub_arr[i]);

                sub_arr.Add(sub_arrelem);
            }
        }
    }

    public partial class MetaTestStructParent {
        public void copyFrom(MetaTestStructParent other) {
            reset();
            int_parent = other.int_parent;
        }
    }

    public partial class MetaTestStructChild {
        public void copyFrom(MetaTestStructChild other) {
            reset();
            // The base copy resets only the parent field, so int_child can be set after it without
            // being undone.
            base.copyFrom(other);
            int_child = other.int_child;
        }
    }

    public partial class MetaTestStructVirtual {
        public void copyFrom(MetaTestStructVirtual other) {
            reset();
            for (int i = 0; other.all != null && i < other.all.Count; ++i) {
                // Each element is copied into a new object of its own type, so child elements keep
                // their child field.
                MetaTestStructParent allelem;
                var childelem = other.all[i] as MetaTestStructChild;
                if (childelem != null) {
                    var allchild = new MetaTestStructChild();
                    allchild.copyFrom(childelem);
                    allelem = allchild;
                } else {
                    allelem = new MetaTestStructParent();
                    allelem.copyFrom(other.all[i]);
                }

                all.Add(allelem);
            }
        }
    }
}
