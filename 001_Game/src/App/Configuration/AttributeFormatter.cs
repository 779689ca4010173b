/*
 * Names, icons and value formats of attributes, professions and items for the App-era dialogs.
 * It is the same table set as the client's Game.Data.Define: names come from the client's string
 * table by Define's keys, icons and sounds are Define's per-profession files.
 */
using System;
using Game.Data;
using UnityEngine;

namespace App.Configuration
{
    public static class AttributeFormatter
    {
        public static readonly int LAYER_MOUSE = Define.HitLayerMask;

        public static readonly Color[] QualityColors = Define.QualityColor;

        // Per-profession files, by profession (index 0 is no profession).
        public static readonly string[] ProfessionIcons = Define.PlayerHead;
        public static readonly string[] m_s_ProfessionIcon = Define.PlayerHead;
        public static readonly string[] headTexturesOnline = Define.PlayerHead;
        public static readonly string[] headTexturesOffline = Define.PlayerHead;

        // The same files by profession and a second index (sex, head or talk type) that picks no other file.
        public static readonly string[,] del = ByProfession(Define.PlayerHead, true);
        public static readonly string[,] PlayerHeadTextures = ByProfession(Define.PlayerHead, true);
        public static readonly string[,] PlayerIcons = ByProfession(Define.PlayerHead, true);
        public static readonly string[,] m_s_HeadIcon = ByProfession(Define.PlayerHead, true);
        public static readonly string[,] dicImageByProfession = ByProfession(Define.PlayerHead, true);
        public static readonly string[,] headLocation = ByProfession(Define.TalkHead, true);
        public static readonly string[,] HeadIconAtlas = ByProfession(Define.PlayerHead, false);
        public static readonly string[,] PlayerCreateSounds = ByProfession(Define.PlayerCreateSound, true);

        // Key suffixes of the profession names (callers add the key prefix).
        public static readonly string[] m_s_VocationName = Define.ProfessionName;

        // Key suffixes of the sex names, by Game.Msg.enumSex (callers add the key prefix).
        public static readonly string[] sexs = { Game.Msg.enumSex.Sex_Male.ToString(), Game.Msg.enumSex.Sex_Female.ToString() };

        // Icon and name key of the default star material (DlgPetStar shows entry 0 for item id 0).
        public static readonly string[] m_Item_icon = { Localization.StringTable.StarMaterialIcon() };
        public static readonly string[] m_Item_Name = { Localization.StringTable.StarMaterialName() };

        // Icon of a pet skill with no table row, by its slot source (read as Game.Msg.ePetSkillSocketType, 0..6).
        public static readonly string[] PetSkillFromPath = {
            Localization.StringTable.PetSkillFromIcon0(), Localization.StringTable.PetSkillFromIcon1(), Localization.StringTable.PetSkillFromIcon2(),
            Localization.StringTable.PetSkillFromIcon3(), Localization.StringTable.PetSkillFromIcon4(), Localization.StringTable.PetSkillFromIcon5(),
            Localization.StringTable.PetSkillFromIcon6() };

        private static string[,] ByProfession(string[] files, bool professionFirst)
        {
            int n = files.Length;
            string[,] table = new string[n, n];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    table[i, j] = files[professionFirst ? i : j];
                }
            }
            return table;
        }

        // The position of a (profession, second index) pair in the tables above; 0 when out of range.
        public static int GetTableIndex(IConvertible profession, IConvertible second)
        {
            int p = Convert.ToInt32(profession);
            int s = Convert.ToInt32(second);
            int n = Define.PlayerHead.Length;
            if (p < 0 || p >= n || s < 0 || s >= n)
            {
                return 0;
            }
            return p * n + s;
        }

        public static string GetProfessionName(ushort profession) { return Define.GetProfessionLocalName(profession); }
        // The colour code of an item's quality.
        public static string GetColorName(global::Catalog.ItemData item) { return Define.GetColorByQuality(item.Source().GetQuality()); }
        public static string GetVocationName(ushort profession) { return Define.GetProfessionLocalName(profession); }
        public static string GetPro(ushort profession) { return Define.GetProfessionLocalName(profession); }
        public static string Format(ushort profession) { return Define.GetProfessionLocalName(profession); }

        public static string GetPlayerCareerString(IConvertible career)
        {
            return Define.GetProfessionLocalName(Convert.ToUInt16(career));
        }

        public static string GetAttrName(Enum attr) { return Define.GetAttrLocalName(attr.ToString()); }
        public static string GetAttributeName(string attr) { return Define.GetAttrLocalName(attr); }
        public static string GetAttrNameById(string attr) { return Define.GetAttrLocalName(attr); }
        public static string GetAttrDesc(string attr) { return Define.GetAttrLocalName(attr); }
        public static string Format(string attr) { return Define.GetAttrLocalName(attr); }

        // Attributes shown as a percentage.
        public static bool IsPercent(string attr) { return Define.NeedShowPercentValue(attr); }
        public static bool IsRatio(string attr) { return Define.NeedShowPercentValue(attr); }
        public static bool IsSpecialFormat(string attr) { return Define.NeedShowPercentValue(attr); }

        // Scales a stored value to the shown one; true when it was scaled.
        public static bool FormatValue(string attr, ref float value) { return Define.GetAttrRealValue(attr, ref value); }
        public static bool ConvertValue(string attr, ref float value) { return Define.GetAttrRealValue(attr, ref value); }
        public static bool ConvertToClientVal(string attr, ref float value) { return Define.GetAttrRealValue(attr, ref value); }
        public static bool IsValidAttr(string attr, ref float value) { return Define.GetAttrRealValue(attr, ref value); }

        // The bag an item type goes into.
        public static byte GetPackType(byte itemType) { return Define.ItemType2PackType(itemType); }

        public static string GetStarString(int level) { return Define.GetStarSpriteByStair(level); }
        public static string FormatTier(int tier) { return Define.GetStarSpriteByStair(tier); }

        // Boost level as the boost rows show it.
        public static string GetLevelText(int level) { return "+" + level; }
        // Boost level name of the strength tips; none below level 1.
        public static string GetLevelName(int level) { return level > 0 ? GetLevelText(level) : string.Empty; }

        // Local name of an equipment part (the index of Game.Msg.ClientConstant.EquipTypeName).
        public static string GetPartName(byte part)
        {
            string[] names = Game.Msg.ClientConstant.EquipTypeName;
            return Game.Client.Instance.GetString(string.Format("LocalName_equip_{0}", names[Math.Min(part, names.Length - 1)]));
        }

        // Boost material (crystal) item ids of the main boost table; the main boost needs no rune.
        public static int[] ItemGemTableID
        {
            get
            {
                System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
                foreach (Game.DataBoost row in Game.DataBoostManager.Instance.DataList)
                {
                    if (row.CrystalID != 0 && !ids.Contains(row.CrystalID))
                    {
                        ids.Add(row.CrystalID);
                    }
                }
                return ids.ToArray();
            }
        }
        public static readonly int[] EquipRuneTableID = new int[0];

        // Icon of an equipment slot: the icon of the item the local player wears there (none when empty).
        public static string GetEquipIcon(byte slot, IConvertible profession)
        {
            client.protocol.CItemData data = Game.Logic.RoleEquip.Instance.GetEquip(slot);
            Game.Item item = data == null ? null : Game.ItemManager.Instance.GetItem((int)data.m_oItemBase.m_dwItemID);
            return item != null && item.Base != null ? item.Base.IconFile : null;
        }
        public static string GetEquipIconPath(byte slot, IConvertible profession) { return GetEquipIcon(slot, profession); }

        // Cuts text to maxBytes UTF-8 bytes and maxLength characters; filter also masks bracket characters.
        public static string Truncate(string text, int maxBytes, int maxLength, bool filter)
        {
            return Define.ValidateName(text, maxBytes, maxLength, filter);
        }

        public static string GetForbidWord(string text, bool filter) { return Define.ValidateName(text, filter); }

        // An error text as it goes into a report: no markup brackets, at most 255 bytes.
        public static string ToReportText(string text) { return Define.ValidateName(text ?? string.Empty, 256, 255, true); }
    }
}
