using App.Configuration;
using App.Tiles;
using Catalog;
using Core;
using Flags;
using Gameplay;
using Records;

// An equipped item paired with its slot, as the equip tips show it (own gear or another player's).
// Callers name the two parts under several names; each alias reads and writes the same field.
namespace Game.UI
{
    public class SCharEquipData
    {
        public EquipItemInfo Data;
        public EquipSlot baseData;

        public EquipItemInfo CharEquipData { get { return Data; } set { Data = value; } }
        public EquipItemInfo equip { get { return Data; } set { Data = value; } }
        public EquipSlot equipData { get { return baseData; } set { baseData = value; } }
        public EquipSlot equipExInfo { get { return baseData; } set { baseData = value; } }
        public EquipSlot equipStrengthLv { get { return baseData; } set { baseData = value; } }
    }
}
