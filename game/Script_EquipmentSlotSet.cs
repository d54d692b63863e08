/*
 * Holds two equipment slot values and a prefab name for a script step, and serializes them after
 * the ScriptBase fields. read and write wrap the fields in an array sized by getFieldsCount.
 * readFields and writeFields must visit slot, prefab and look_at_slot in the same order.
 * readFields and copyFrom start from reset, so a slot that is not filled falls back to
 * EnumEquipmentSlot.none.
 */
namespace game
{
    public class Script_EquipmentSlotSet : ScriptBase, IMetaStruct
    {
        public EnumEquipmentSlot look_at_slot;
        public string prefab;
        public EnumEquipmentSlot slot;
        public static uint STATIC_CLASS_ID = 218624979;

        /// <summary>
        /// Only prefab is set here; both slots keep the enum's default value until reset assigns
        /// EnumEquipmentSlot.none.
        /// </summary>
        public Script_EquipmentSlotSet()
        {
            this.prefab = string.Empty;
        }

        public uint CLASS_ID()
        {
            return 218624979;
        }

        public void copyFrom(Script_EquipmentSlotSet other)
        {
            // All three fields are value types or an immutable string, so after this copy nothing
            // mutable is shared with other.
            this.reset();
            base.copyFrom(other);
            this.slot = other.slot;
            this.prefab = other.prefab;
            this.look_at_slot = other.look_at_slot;
        }

        public string CLASS_NAME()
        {
            return "Script_EquipmentSlotSet";
        }

        public int getFieldsCount()
        {
            return 3;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = reader.BeginArray()) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = reader.EndArray()) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return eIOError;
        }

        /// <summary>
        /// The stream order is slot, prefab, look_at_slot, which is not the order the fields are
        /// declared in; writeFields uses that same order.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            this.reset();
            if ((eIOError = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            int v = 0;
            // Both slots are read as 32-bit integers and cast without a range check, so values
            // with no named member survive a read and write round trip unchanged.
            if ((eIOError = reader.ReadI32(ref v)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EquipmentSlotSet.slot', " + eIOError);
                return eIOError;
            }
            this.slot = (EnumEquipmentSlot) v;
            if ((eIOError = reader.ReadString(ref this.prefab)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EquipmentSlotSet.prefab', " + eIOError);
                return eIOError;
            }
            // A failure after slot has been read leaves slot set and look_at_slot at none from
            // reset.
            int num2 = 0;
            if ((eIOError = reader.ReadI32(ref num2)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EquipmentSlotSet.look_at_slot', " + eIOError);
                return eIOError;
            }
            this.look_at_slot = (EnumEquipmentSlot) num2;
            return eIOError;
        }

        public void reset()
        {
            base.reset();
            this.slot = EnumEquipmentSlot.none;
            this.prefab = string.Empty;
            this.look_at_slot = EnumEquipmentSlot.none;
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// A failed write returns its code at once without logging, and the writer keeps whatever
        /// was written before the failure.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = base.writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteI32((int) this.slot)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteString(this.prefab)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteI32((int) this.look_at_slot)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return eIOError;
        }
    }
}
