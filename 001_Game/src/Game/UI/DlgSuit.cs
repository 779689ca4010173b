/*
 * Shows the equipment set bonus the character has reached and the next tier to aim for. OnShow
 * takes the six-part boost level from RoleEquip and finds the highest row in the
 * DataEquipgradeManager table whose Grade that level meets. It fills the current-tier panel with
 * that row's attributes, and the row after it, if any, fills the next-tier panel. Each equipment
 * slot's own boost level is listed against the next tier's Grade and colored through GetColor, or
 * listed on its own when no next tier exists.
 */
#region Imports

using System;
using Engine;
using Engine.Utility;
using UnityEngine;
using DataTable;
using Engine.Events;
using Game.UI.UICommon;
using Game.Data;
using client.protocol;
using Game.Logic;

#endregion

namespace Game.UI
{
    public class DlgSuit : DlgBase<DlgSuit, DlgSuitBehaviour>
    {

        public override string fileName
        {
            get { return "DlgSuit.UI"; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        protected override void OnShow()
        {
            int boostLevel = RoleEquip.Instance.Get6PartBoostLevel();
            int curIdx = 0;
            // Walks the table from the end and stops at the first row whose Grade is at most
            // boostLevel, so the rows are read as ordered by rising Grade. With grades 0, 5, 10,
            // 15 and boostLevel 7 it stops at index 1 (grade 5). If no row qualifies, curIdx stays
            // 0.
            for (int i = DataEquipgradeManager.Instance.DataList.Count - 1; i >= 0;i-- )
            {
                if (DataEquipgradeManager.Instance.DataList[i].Grade <= boostLevel)
                {
                    curIdx = i;
                    break;
                }
            }
            DataEquipgrade data = DataEquipgradeManager.Instance.DataList[curIdx];
            DataEquipgrade dataNext = null;
            // A next tier exists only when curIdx is not the last row; with boostLevel 15 or more
            // in the example above, dataNext stays null and the top-tier layout is used.
            if (curIdx<DataEquipgradeManager.Instance.DataList.Count-1)
            {
                dataNext = DataEquipgradeManager.Instance.DataList[curIdx+1];
            }
            if (data != null)
            {
                // A row with Grade 0 shows its description with the FunctionSp1 object in place of
                // an attribute list.
                if (data.Grade==0)
                {
                    uiBehaviour.m_Label_PartTitle.SetText(string.Format(LocalString.Instance.Get("EquipGrade_CurrentGradeInfo1"), data.Desc));
                    uiBehaviour.m_FunctionSp1.SetVisible(true);
                    uiBehaviour.m_Function1.SetVisible(false);
                }
                else
                {
                    uiBehaviour.m_Label_PartTitle.SetText(string.Format(LocalString.Instance.Get("EquipGrade_CurrentGradeInfo2"), data.Desc, data.Request));
                    uiBehaviour.m_FunctionSp1.SetVisible(false);
                    uiBehaviour.m_Function1.SetVisible(true);
                    string strLeft = string.Empty;
                    string strRight = string.Empty;
                    int n = 0;
                    // Attributes whose value is 0 are skipped and do not advance n, so the
                    // remaining ones alternate left, right, left. Values 3, 0, 5, 2 put attributes
                    // 0 and 3 on the left and attribute 2 on the right. Value is read at the same
                    // index as Attribute, so it needs at least as many entries.
                    for (int i = 0; i < data.Attribute.Count; i++)
                    {
                        if (data.Value[i] != 0)
                        {
                            string str = Function.GetAttrString(data.Attribute[i], data.Value[i]);
                            if (n % 2 == 0)
                            {
                                // A newline is added only between entries, never before the first
                                // one in a column.
                                if (!string.IsNullOrEmpty(strLeft))
                                    strLeft += "\n";
                                strLeft += str;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(strRight))
                                    strRight += "\n";
                                strRight += str;
                            }
                            n++;
                        }
                    }
                    uiBehaviour.m_Label_PropertyLeft.SetText(strLeft);
                    uiBehaviour.m_Label_PropertyRight.SetText(strRight);
                }
                // With a next tier, every slot shows its current level over the next tier's Grade.
                // A weapon at 4 against grade 10 reads 4/10, in the color GetColor picks for an
                // unmet requirement.
                if (dataNext!=null)
                {
                    string strLeft = string.Empty;
                    // Weapon, armour and shoe go in the left column; neck, ring and belt go in the
                    // right.
                    int level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.Weapon);
                    strLeft += string.Format("{0}: [{1}]{2}[-]/{3}",
                        LocalString.Instance.Get("LocalName_equip_weapon"),
                        GetColor(level, dataNext.Grade), level, dataNext.Grade);
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.Armour);
                    strLeft += string.Format("\n{0}: [{1}]{2}[-]/{3}",
                        LocalString.Instance.Get("LocalName_equip_armour"),
                        GetColor(level, dataNext.Grade), level, dataNext.Grade);
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.shoe);
                    strLeft += string.Format("\n{0}: [{1}]{2}[-]/{3}",
                        LocalString.Instance.Get("LocalName_equip_shoe"),
                        GetColor(level, dataNext.Grade), level, dataNext.Grade);
                    uiBehaviour.m_Label_PartLeft.SetText(strLeft);

                    string strRight = string.Empty;
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.neck);
                    strRight += string.Format("{0}: [{1}]{2}[-]/{3}",
                        LocalString.Instance.Get("LocalName_equip_neck"),
                        GetColor(level, dataNext.Grade), level, dataNext.Grade);
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.ring);
                    strRight += string.Format("\n{0}: [{1}]{2}[-]/{3}",
                        LocalString.Instance.Get("LocalName_equip_ring"),
                        GetColor(level, dataNext.Grade), level, dataNext.Grade);
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.belt);
                    strRight += string.Format("\n{0}: [{1}]{2}[-]/{3}",
                        LocalString.Instance.Get("LocalName_equip_belt"),
                        GetColor(level, dataNext.Grade), level, dataNext.Grade);
                    uiBehaviour.m_Label_PartRight.SetText(strRight);
                }
                else
                {
                    // At the top tier there is no target to compare against, so each slot shows
                    // only its level.
                    string strLeft = string.Empty;
                    int level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.Weapon);
                    strLeft += string.Format("{0}: {1}", LocalString.Instance.Get("LocalName_equip_weapon"), level);
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.Armour);
                    strLeft += string.Format("\n{0}: {1}", LocalString.Instance.Get("LocalName_equip_armour"), level);
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.shoe);
                    strLeft += string.Format("\n{0}: {1}", LocalString.Instance.Get("LocalName_equip_shoe"), level);
                    uiBehaviour.m_Label_PartLeft.SetText(strLeft);

                    string strRight = string.Empty;
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.neck);
                    strRight += string.Format("{0}: {1}", LocalString.Instance.Get("LocalName_equip_neck"), level);
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.ring);
                    strRight += string.Format("\n{0}: {1}", LocalString.Instance.Get("LocalName_equip_ring"), level);
                    level = RoleEquip.Instance.GetPartBoostLevel((int)RoleEquip.EquipWhere.belt);
                    strRight += string.Format("\n{0}: {1}", LocalString.Instance.Get("LocalName_equip_belt"), level);
                    uiBehaviour.m_Label_PartRight.SetText(strRight);
                }
            }
            // This check is separate from the data null check above, so the next-tier panel is
            // either filled or swapped for FunctionSp2 on its own.
            if (dataNext!=null)
            {
                uiBehaviour.m_FunctionSp2.SetVisible(false);
                uiBehaviour.m_Function2.SetVisible(true);

                uiBehaviour.m_Label_PartTitle_Next.SetText(string.Format(LocalString.Instance.Get("EquipGrade_NextGradeInfo"), dataNext.Desc, dataNext.Request));
                string strLeft = string.Empty;
                string strRight = string.Empty;
                int n = 0;
                // Uses the same left/right split and zero skipping as the current-tier attribute
                // loop.
                for (int i = 0; i < dataNext.Attribute.Count; i++)
                {
                    if (dataNext.Value[i] != 0)
                    {
                        string str = Function.GetAttrString(dataNext.Attribute[i], dataNext.Value[i]);
                        if (n % 2 == 0)
                        {
                            if (!string.IsNullOrEmpty(strLeft))
                                strLeft += "\n";
                            strLeft += str;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(strRight))
                                strRight += "\n";
                            strRight += str;
                        }
                        n++;
                    }
                }
                uiBehaviour.m_Label_PropertyLeft_Next.SetText(strLeft);
                uiBehaviour.m_Label_PropertyRight_Next.SetText(strRight);
            }
            else
            {
                uiBehaviour.m_FunctionSp2.SetVisible(true);
                uiBehaviour.m_Function2.SetVisible(false);
            }
        }

        /// <summary>
        /// Returns the hex color placed inside the bracketed color tag around a slot level. It
        /// returns the first code when boostLvl meets or exceeds needLvl, so an equal level counts
        /// as met, and the second code otherwise.
        /// </summary>
        public string GetColor(int boostLvl, int needLvl)
        {
            if (boostLvl >= needLvl)
            {
                return "00ff00";
            }
            return "ff6363";
        }
    }
}
