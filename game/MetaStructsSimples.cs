/*
 * Declares value-type structs; a default MetaTestPOD has null lists until reset creates them, and
 * sub is stored inline by value.
 */
using System.Collections.Generic;

namespace game {
    public partial struct MetaTestPODSub : IMetaStruct {
        public int int_field;
    }

    public partial struct MetaTestPOD : IMetaStruct {
        public int int_field;
        public List<int> int_arr;
        public string str_field;
        public List<string> str_arr;
        public MetaTestPODSub sub;
        public List<MetaTestPODSub> sub_arr;
    }
}
