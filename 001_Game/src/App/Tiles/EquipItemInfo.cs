// A worn item as the equip views carry it: the equipment part it sits in and the item itself
// (bag entry and detail payload). Callers name the item under several names; all read one field.
namespace App.Tiles
{
    public class EquipItemInfo
    {
        public byte part;
        public global::Game.EquipItem cacheData;

        public global::Game.EquipItem data { get { return cacheData; } set { cacheData = value; } }
    }
}
