/*
 * Wraps an inventory item whose extra_value_1 holds a jewel's mana, and works out how much of that
 * mana fits under the player's mana limit.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game 
{
    public struct ManaJewel
    {
        readonly uint mana_value;
        public InventoryItem    item;
        public ProtoManaJewel   proto;

        private ManaJewel(InventoryItem item_)
        {
            item = item_;
            proto = item.conf as ProtoManaJewel;
            mana_value = (uint)(int)item.extra_value_1;
        }

        public static ManaJewel Make(InventoryItem item)
        {
            return new ManaJewel(item);
        }

        // query himself
        
        public uint Mana 
        { 
            get 
            {
                return mana_value;
            }
        }
        
        /// <summary>
        /// The mana that fits is the room left under ManaLimit, floored at 0 and capped by the
        /// jewel's own mana. With a limit of 100, 80 held and a 50-mana jewel, 20 is added and
        /// TruncatedMana reports the other 30.
        /// </summary>
        public uint ManaToAdd()
        {
            uint inv_mana = G.self.player.inventory.GetTotalAmount((uint)EnumStock.MANA);
            uint left_mana = (uint)Math.Max(0, (int)(ManaLimit.Get() - inv_mana));
            return Math.Min(mana_value, left_mana);
        }
        
        public uint TruncatedMana()
        {
            return mana_value - ManaToAdd();
        }
    }
}
