/*
 * Declares the data classes that the partial files below give reset, copy, read and write methods:
 * scalars with a nested object and four lists, a parent and child pair, and a list that can hold
 * either.
 */
using System.Collections.Generic;

namespace game {
    public partial class MetaTestStruct : IMetaStruct {
        public int int_field;
        public uint uint_field;
        public string str_field = string.Empty;
        public MetaTestStructSub sub_field = new MetaTestStructSub();
        public List<int> int_arr = new List<int>();
        public List<uint> uint_arr = new List<uint>();
        public List<string> str_arr = new List<string>();
        public List<MetaTestStructSub> sub_arr = new List<MetaTestStructSub>();
    }

    public partial class MetaTestStructParent : IMetaStruct {
        public int int_parent;
    }

    public partial class MetaTestStructChild : MetaTestStructParent, IMetaStruct {
        public int int_child;
    }

    public partial class MetaTestStructVirtual : IMetaStruct {
        /// <summary>
        /// May hold child objects; copyFrom and the generic helpers keep each element's runtime
        /// type.
        /// </summary>
        public List<MetaTestStructParent> all = new List<MetaTestStructParent>();
    }
}
