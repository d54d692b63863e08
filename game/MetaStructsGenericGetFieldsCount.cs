/*
 * Returns the number of top-level entries each class's write places in its outer array; the child
 * counts its inherited int_parent, so 1 + 1 = 2.
 */
namespace game {
    public partial class MetaTestStruct {
        public int getFieldsCount() {
            return 8;
        }
    }

    public partial class MetaTestStructParent {
        public int getFieldsCount() {
            return 1;
        }
    }

    public partial class MetaTestStructChild {
        public int getFieldsCount() {
            return 2;
        }
    }

    public partial class MetaTestStructVirtual {
        public int getFieldsCount() {
            return 1;
        }
    }
}
