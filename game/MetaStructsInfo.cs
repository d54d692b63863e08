/*
 * Gives each class a fixed numeric id and name: a static field for use without an instance, and
 * instance methods returning the same values. The id appears twice as separate literals per class,
 * so changing one without the other makes them disagree.
 */
namespace game {
    public partial class MetaTestStruct {
        public static uint STATIC_CLASS_ID = 0x023D977Au;
        public uint CLASS_ID() { return 0x023D977Au; }
        public string CLASS_NAME() { return "MetaTestStruct"; }
    }

    public partial class MetaTestStructParent {
        public static uint STATIC_CLASS_ID = 0x0E5EE7BCu;
        public uint CLASS_ID() { return 0x0E5EE7BCu; }
        public string CLASS_NAME() { return "MetaTestStructParent"; }
    }

    public partial class MetaTestStructChild {
        public static uint STATIC_CLASS_ID = 0x04C05C4Eu;
        public uint CLASS_ID() { return 0x04C05C4Eu; }
        public string CLASS_NAME() { return "MetaTestStructChild"; }
    }

    public partial class MetaTestStructVirtual {
        public static uint STATIC_CLASS_ID = 0x04DF4E96u;
        public uint CLASS_ID() { return 0x04DF4E96u; }
        public string CLASS_NAME() { return "MetaTestStructVirtual"; }
    }
}
