/*
 * Fills an equipment enhancement tooltip with three lists on every refresh. ShowLevel, or
 * SetOffsetY (which always passes inBag as true), stores a tier type and a source flag and then
 * makes the dialog visible. OnShow calls Refresh, and OnRefresh reads those two fields. The
 * current and next tier stats come from EquipManager. Each gives a name label, up to five
 * attribute rows and one extra row that depends on the local player's Sex. The last list has one
 * row for each slot from 0 to 9, and the flag decides whether that slot's level is read from
 * EquipManager or from the player inspected in DlgSeePlayer.
 */
using System;
using Gameplay;
using Global;
using Game.Data;
using DataTable;
using Game.UI.UICommon;
using UnityEngine;
using Localization;
using Records;
using App.Configuration;
using App.Tiles;
using f;


namespace Game.UI
{
    /// <summary>
    /// The widgets live on _Behaviour. This class holds only the two fields that a refresh reads,
    /// and it writes the text into those widgets.
    /// </summary>
    public class DlgTipEquipStr : DlgBase<DlgTipEquipStr, DlgTipEquipStrBehaviour>
    {

        public override string fileName
        {
            get
            {
                // The resource name is read from the string table rather than written here.
                return StringTable.CachedString3240();
            }
        }

        public override int layer
        {
            get
            {
                return -2;
            }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            // The close button only hides the dialog. The handler returns true after hiding it.
            this._Behaviour.m_Button_Close.RegisterClickEventHandler(_OnCloseButtonClick);
        }

        private bool _OnCloseButtonClick(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// The tier type that every EquipManager query in OnRefresh uses. Values of 3 and above
        /// also hide m_Label_Tip.
        /// </summary>
        int m_iTipType = 0;
        /// <summary>
        /// True reads slot levels through EquipManager. False reads them from the equipment that
        /// DlgSeePlayer is showing.
        /// </summary>
        bool m_bInBag = true;
        public void SetOffsetY(int type)
        {
            ShowLevel(type, true);
        }

        public void ShowLevel(int type, bool inBag)
        {
            m_iTipType = type;
            m_bInBag = inBag;
            SetVisible(true);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            int type = m_iTipType;
            // Only types below 3 show the tip label.
            if(type >= 3)
            {
                _Behaviour.m_Label_Tip.SetVisible(false);
            }else
            {
                _Behaviour.m_Label_Tip.SetVisible(true);
            }
            // A null result leaves the current list empty and shows the placeholder name.
            StatSet equipStrengthInfo = EquipManager.GetInstance().GetEquipStrengthInfo(type);

            _Behaviour.m_List_Label_Attribute_Now.Clear();
            if (equipStrengthInfo == null)
            {
                _Behaviour.m_Label_Name_Active.SetText(StringTable.ResourceString8());
            }
            else
            {
                // Name label cases: with no part name the placeholder is shown; with a part name
                // but no level name, the part-only format is used; with both, the two-argument
                // format is used.
                if(string.IsNullOrEmpty(equipStrengthInfo.GetPartName()))
                {
                    _Behaviour.m_Label_Name_Active.SetText(StringTable.ResourceString8());
                }
                else if (string.IsNullOrEmpty(equipStrengthInfo.GetLevelName()))
                {
                    _Behaviour.m_Label_Name_Active.SetText(string.Format(StringTable.ResourceString36(), equipStrengthInfo.GetPartName()));
                }else
                {
                    _Behaviour.m_Label_Name_Active.SetText(string.Format(StringTable.CachedString3241(), equipStrengthInfo.GetPartName(), equipStrengthInfo.GetLevelName()));
                }


                int iIndex = 0;
                // At most five rows are added. After the loop, iIndex equals the smaller of the
                // attribute count and 5, and the extra row below reads from that position.
                for (iIndex = 0; iIndex < equipStrengthInfo.GetAttr().Count && iIndex < 5; ++iIndex)
                {
                    IXUIListItem item = _Behaviour.m_List_Label_Attribute_Now.AddListItem();
                    if (item != null)
                    {
                        // GetAttr and GetAttrValue are read by the same index, so the two lists
                        // must line up.
                        string info = GetInfoByAttrAndValue(equipStrengthInfo.GetAttr()[iIndex], equipStrengthInfo.GetAttrValue()[iIndex], StringTable.ResourceString201());
                        item.SetText(0, info);
                    }
                }

                // The extra row needs at least iIndex + 2 attributes. For example, with 7
                // attributes the loop writes indices 0 to 4 and iIndex is 5; Sex 1 then shows
                // index 5 and any other Sex shows index 6. With 6 attributes, 5 + 1 < 6 fails and
                // no extra row is added.
                if (iIndex+1 < equipStrengthInfo.GetAttr().Count)
                {
                string strM = string.Empty;
                if(Flags.GameContext.GetInstance().GetSex() == 1)
                {
                    strM = GetInfoByAttrAndValue(equipStrengthInfo.GetAttr()[iIndex], equipStrengthInfo.GetAttrValue()[iIndex], StringTable.ResourceString201());

                }
                else
                {
                    strM = GetInfoByAttrAndValue(equipStrengthInfo.GetAttr()[iIndex + 1], equipStrengthInfo.GetAttrValue()[iIndex + 1], StringTable.ResourceString201());
                }
                IXUIListItem itemTemp = _Behaviour.m_List_Label_Attribute_Now.AddListItem();
                if (itemTemp != null)
                {
                        itemTemp.SetText(0, strM);

                    }
                }

            }




            // Same layout as the current tier, except that the rows are prefixed with
            // CachedString3242 instead of ResourceString201.
            StatSet nextEquipStrengthInfo = EquipManager.GetInstance().GetNextEquipStrengthInfo(type);
            _Behaviour.m_List_Label_Attribute_Next.Clear();
            if (nextEquipStrengthInfo == null)
            {
                _Behaviour.m_Label_Name_Next.SetText(StringTable.ResourceString8());
            }
            else
            {
                if (string.IsNullOrEmpty(nextEquipStrengthInfo.GetPartName()))
                {
                    _Behaviour.m_Label_Name_Next.SetText(StringTable.ResourceString8());
                }
                else
                {
                    // Unlike the current tier, this branch always uses the two-argument format,
                    // even when the level name is empty.
                    _Behaviour.m_Label_Name_Next.SetText(string.Format(StringTable.CachedString3241(), nextEquipStrengthInfo.GetPartName(), nextEquipStrengthInfo.GetLevelName()));
                }

                int iIndex = 0;
                for (iIndex = 0; iIndex < nextEquipStrengthInfo.GetAttr().Count && iIndex < 5; ++iIndex)
                {
                    IXUIListItem item = _Behaviour.m_List_Label_Attribute_Next.AddListItem();
                    if (item != null)
                    {
                        string info = GetInfoByAttrAndValue(nextEquipStrengthInfo.GetAttr()[iIndex], nextEquipStrengthInfo.GetAttrValue()[iIndex], StringTable.CachedString3242());
                        item.SetText(0, info);
                    }
                }

                // The same sex-dependent choice as for the current tier, using the index left by
                // the loop above.
                if (iIndex + 1 < nextEquipStrengthInfo.GetAttr().Count)
                {
                    string strM = string.Empty;
                    if (Flags.GameContext.GetInstance().GetSex() == 1)
                    {
                        strM = GetInfoByAttrAndValue(nextEquipStrengthInfo.GetAttr()[iIndex], nextEquipStrengthInfo.GetAttrValue()[iIndex], StringTable.CachedString3242());

                    }
                    else
                    {
                        strM = GetInfoByAttrAndValue(nextEquipStrengthInfo.GetAttr()[iIndex + 1], nextEquipStrengthInfo.GetAttrValue()[iIndex + 1], StringTable.CachedString3242());
                    }
                    IXUIListItem itemTemp = _Behaviour.m_List_Label_Attribute_Next.AddListItem();
                    if (itemTemp != null)
                    {
                        itemTemp.SetText(0, strM);

                    }
                }
            }

            _Behaviour.m_List_Label_Request.Clear();
            // typeNum is the level each slot is compared against in the integer overload of
            // GetInfoByAttrAndValue.
            int typeNum = EquipManager.GetInstance().GetTypeNum(type);
            // Only i from 0 to 9 fall through the switch to add a row. Values from 10 to 14 hit
            // default and continue, so the list always gets exactly ten rows.
            for (int i = 0; i < 15; i++)
            {
                switch (i)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                    case 7:
                        break;
                    case 8:
                        break;
                    case 9:
                        break;
                    default: continue;
                }

                IXUIListItem item = _Behaviour.m_List_Label_Request.AddListItem();
                if (item != null)
                {
                    string info = GetInfoByAttrAndValue(i, typeNum);
                    item.SetText(0, info);
                }
            }
        }

        private string GetInfoByAttrAndValue(string strAttr, float fValue, string head)
        {
            // An empty attribute name or a value of zero or below returns an empty string. The
            // caller still adds a list item for it, so the row is blank.
            if (string.IsNullOrEmpty(strAttr) == false && fValue > 0)
            {
                // The value is converted in place before formatting, so the shown number is the
                // converted one.
                AttributeFormatter.ConvertToClientVal(strAttr, ref fValue);
                // Percent and non-percent attributes use separate formats. Both receive the head,
                // the attribute description and the converted value.
                if (AttributeFormatter.IsPercent(strAttr))
                {
                    return string.Format(StringTable.CachedString3243(), head, AttributeFormatter.GetAttrDesc(strAttr), fValue.ToString());
                }
                else
                {
                    return string.Format(StringTable.CachedString3244(), head, AttributeFormatter.GetAttrDesc(strAttr), fValue.ToString());
                }
            }
            else
            {
                return string.Empty;

            }
        }



        /// <summary>
        /// 获取强化等级的描述
        /// </summary>
        private string GetInfoByAttrAndValue(int type, int typeNum)
        {
            // The level stays 0 when no slot data is found, which sends the row to the lowest
            // branch below.
            byte level = 0;
            EquipSlot equipStrengthLvData = null;

            if(m_bInBag)
            {
                equipStrengthLvData = EquipManager.GetInstance().GetEquipStrengthLvData((byte)type);

            }else
            {
                // When showing another player's gear, a slot with no equipment found by
                // FindEquipByIndex also leaves the level at 0.
                SCharEquipData charEquip = DlgSeePlayer.singleton.FindEquipByIndex((byte)type);
                if(charEquip != null)
                {
                    equipStrengthLvData = charEquip.equipStrengthLv;

                }
            }

            if (equipStrengthLvData != null)
            {
                level = equipStrengthLvData.exc;
            }

            // Three outcomes. At or above typeNum, the row uses the ResourceString200 head with
            // the part name and the level name, or without the level name when it is empty. Below
            // typeNum but at least 5, it uses the CachedString3242 head with the level name. Below
            // 5, it shows only the part name. For example, with typeNum 10 a level of 7 takes the
            // second branch and a level of 3 takes the third.
            if (level >= typeNum)
            {

                string strlv = AttributeFormatter.GetLevelName(level);
                if (string.IsNullOrEmpty(strlv))
                {
                    return string.Format(StringTable.CachedString3245(), StringTable.ResourceString200(), AttributeFormatter.GetPartName((byte)type));

                }
                else
                {
                    return string.Format(StringTable.CachedString3244(), StringTable.ResourceString200(), AttributeFormatter.GetPartName((byte)type), strlv);
                }
            }
            else if (level >= 5)
            {
                return string.Format(StringTable.CachedString3244(), StringTable.CachedString3242(), AttributeFormatter.GetPartName((byte)type), AttributeFormatter.GetLevelName(level));
            }
            else
            {
                return string.Format(StringTable.CachedText636(), StringTable.CachedString3242(), AttributeFormatter.GetPartName((byte)type));
            }

        }
    }
}
