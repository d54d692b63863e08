/*
 * Gives each of six serialized classes a numeric id and a name string through instance methods,
 * plus the id as a static field readable without an instance. ConfItemLevel declares CLASS_ID and
 * CLASS_NAME virtual, and ConfWeaponLevel, ConfArmorLevel and ConfGemLevel override them. A
 * ConfItemLevel reference therefore reports the id and name of the concrete subclass. All six ids
 * are different.
 */
using System;

namespace game
{
    public partial class ConfAffixSocket
    {
        /// <summary>
        /// CLASS_ID returns its own copy of this literal instead of reading the field, so the two
        /// agree only while both hold the same number.
        /// </summary>
        public static UInt32 STATIC_CLASS_ID = 42505726;

        public UInt32 CLASS_ID()
        {
            return 42505726;
        }

        public String CLASS_NAME()
        {
            return "ConfAffixSocket";
        }
    }

    public partial class ConfItemLevel
    {
        public static UInt32 STATIC_CLASS_ID = 23642221;

        /// <summary>
        /// Virtual so that code holding a ConfItemLevel reference gets, for example, 107770866 when
        /// the instance is a ConfWeaponLevel.
        /// </summary>
        public virtual UInt32 CLASS_ID()
        {
            return 23642221;
        }

        public virtual String CLASS_NAME()
        {
            return "ConfItemLevel";
        }
    }

    public partial class ConfWeaponBaseDamage
    {
        public static UInt32 STATIC_CLASS_ID = 224104491;

        /// <summary>
        /// Not virtual, so on a ConfWeaponBaseDamage reference it returns this literal without any
        /// dispatch.
        /// </summary>
        public UInt32 CLASS_ID()
        {
            return 224104491;
        }

        public String CLASS_NAME()
        {
            return "ConfWeaponBaseDamage";
        }
    }

    public partial class ConfWeaponLevel
    {
        public static UInt32 STATIC_CLASS_ID = 107770866;

        public override UInt32 CLASS_ID()
        {
            return 107770866;
        }

        public override String CLASS_NAME()
        {
            return "ConfWeaponLevel";
        }
    }

    public partial class ConfArmorLevel
    {
        public static UInt32 STATIC_CLASS_ID = 238875008;

        public override UInt32 CLASS_ID()
        {
            return 238875008;
        }

        public override String CLASS_NAME()
        {
            return "ConfArmorLevel";
        }
    }

    public partial class ConfGemLevel
    {
        public static UInt32 STATIC_CLASS_ID = 216444228;

        public override UInt32 CLASS_ID()
        {
            return 216444228;
        }

        public override String CLASS_NAME()
        {
            return "ConfGemLevel";
        }
    }
}
