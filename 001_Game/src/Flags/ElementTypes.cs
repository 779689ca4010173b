// Name tables of the other lineage: hidden keys that callers compare, index or format into localizer lookups.
using Localization;

namespace Flags
{
    public static class ElementTypes
    {
        // Npc element/nature types; callers index 0 to 5 and compare a definition's type with them.
        public static readonly string[] Types = {
            StringTable.ElementTypeName0(), StringTable.ElementTypeName1(), StringTable.ElementTypeName2(),
            StringTable.ElementTypeName3(), StringTable.ElementTypeName4(), StringTable.ElementTypeName5() };
        public static readonly string[] Values = Types;

        // Equip slot names, by slot (DlgEquipIntensify guards the index with < 15).
        public static readonly string[] SlotNames = {
            StringTable.EquipSlotName0(), StringTable.EquipSlotName1(), StringTable.EquipSlotName2(),
            StringTable.EquipSlotName3(), StringTable.EquipSlotName4(), StringTable.EquipSlotName5(),
            StringTable.EquipSlotName6(), StringTable.EquipSlotName7(), StringTable.EquipSlotName8(),
            StringTable.EquipSlotName9(), StringTable.EquipSlotName10(), StringTable.EquipSlotName11(),
            StringTable.EquipSlotName12(), StringTable.EquipSlotName13(), StringTable.EquipSlotName14() };

        // Item roles, by the role index that Catalog.ItemData checks (IsZero to IsTen).
        public static readonly string[] RoleAttrs = {
            StringTable.RoleAttrName0(), StringTable.RoleAttrName1(), StringTable.RoleAttrName2(),
            StringTable.RoleAttrName3(), StringTable.RoleAttrName4(), StringTable.RoleAttrName5(),
            StringTable.RoleAttrName6(), StringTable.RoleAttrName7(), StringTable.RoleAttrName8(),
            StringTable.RoleAttrName9(), StringTable.RoleAttrName10() };

        // Item categories by the race index of Catalog.ItemCategory; the three names that
        // AwardListClickHandler rejects for intensify output are among them.
        public static readonly string[] RaceAttrs = {
            StringTable.GetString1074(), StringTable.GetString1075(), StringTable.GetString1076() };
        public static readonly string[] Names = RaceAttrs;
    }
}
