/*
 * Fixed numeric id and name for each struct, from a static field without an instance or instance
 * methods returning the same literals.
 */
namespace game {
    public partial struct MetaTestPODSub {
        public static uint STATIC_CLASS_ID = 0x0394F1EAu;
        public uint CLASS_ID() { return 0x0394F1EAu; }
        public string CLASS_NAME() { return "MetaTestPODSub"; }
    }

    public partial struct MetaTestPOD {
        public static uint STATIC_CLASS_ID = 0x0FFB1EA6u;
        public uint CLASS_ID() { return 0x0FFB1EA6u; }
        public string CLASS_NAME() { return "MetaTestPOD"; }
    }
}
