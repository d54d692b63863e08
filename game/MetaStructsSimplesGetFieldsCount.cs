/*
 * Entry counts for write's outer array; MetaTestPOD has six: three single fields, three lists.
 */
namespace game {
    public partial struct MetaTestPODSub {
        public int getFieldsCount() {
            return 1;
        }
    }

    public partial struct MetaTestPOD {
        public int getFieldsCount() {
            return 6;
        }
    }
}
