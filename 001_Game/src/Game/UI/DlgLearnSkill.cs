/*
 * Drives the skill-learning dialog: each list row is bound to one of the player's skill groups and
 * marked when an upgrade is affordable, and the selected row fills a detail panel comparing the
 * current and next level with the level and cost required. On show it refreshes the rows first,
 * which records the first upgradable row, then selects that row and redraws. The learn button
 * sends a learn-group request for the next level, after a confirm box when that level costs bound
 * gold.
 */
using UnityEngine;
using Game.Data;
using Game.UI.UICommon;
using Game.UI;
using Game.Common;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
    //技能学习界面
    public class DlgLearnSkill : DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>
    {       
        /// <summary>
        /// Resource name this dialog gives to DlgBase.
        /// </summary>
        public override string fileName
        {
            get
            {
                return "DlgLearnSkill.UI";
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Row to select on show; -1 means none chosen yet, and RefreshSkillInfo replaces it with
        /// the first upgradable row only while it is still -1.
        /// </summary>
        private int m_iSelectedIndex;

        public override void RegisterEvent()
        {
            uiBehaviour.m_HoleList.RegisterListOnSelectEventHandler(OnSelectSkillGroup);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_Learn.RegisterClickEventHandler(OnClickButtonLearn);
        }

        /// <summary>
        /// The order matters: the index is reset, RefreshSkillInfo may set it, and only then is the
        /// row selected and drawn. For example, if rows 0 and 1 cannot be upgraded but row 2 can,
        /// row 2 is selected; if no row can, row 0 is.
        /// </summary>
        protected override void OnShow()
        {
            m_iSelectedIndex = -1;
            InitData();
            if (m_iSelectedIndex == -1)
            {
                m_iSelectedIndex = 0;
            }
            uiBehaviour.m_HoleList.SetSelectedIndex(m_iSelectedIndex);
            UpdateSelectedSkill();
        }

        /// <summary>
        /// Only showing is gated by the system-opening check for id 3; hiding always goes through.
        /// </summary>
        public override void SetVisible(bool bv)
        {
            if (bv && !Logic.SystemOpening.Instance.TrySystemOpenWithTip(3))
            {
                return;
            }
            base.SetVisible(bv);
        }

        public void InitData()
        {
            RefreshSkillInfo();
        }

        /// <summary>
        /// Does nothing until the dialog is visible and prepared, so calls made before the panel is
        /// loaded are ignored.
        /// </summary>
        public void RefreshSkillInfo()
        {
            if (!IsVisible() || !Prepared)
            {
                return;
            }

            // A panel without its layout (development mode) has no fixed rows; it gets one for each skill group.
            for (int i = uiBehaviour.m_HoleList.Count; i < RoleSkill.Instance.m_GroupDataArray.Length; i++) uiBehaviour.m_HoleList.AddListItem();
            for (int iLoop = 0; iLoop < uiBehaviour.m_HoleList.Count; iLoop++)
            {
                IXUIListItem uiListItem = uiBehaviour.m_HoleList.GetItemByIndex(iLoop);
                // Row i shows entry i of m_GroupDataArray, so the array needs at least as many
                // entries as the list has rows.
                GroupData groupData = RoleSkill.Instance.m_GroupDataArray[iLoop];
                // The group is stored on the row so the select and learn handlers can read it back
                // from the list item.
                uiListItem.Data = groupData;

                // Looks up the table entry for the group's current level; level 0 means not
                // learned and gets the localized level-0 text instead of "Lv n".
                DataLearnskill learnSkill = RoleSkill.Instance.GetLearnSkill(PlayerRole.Instance.Profession, groupData.m_btGroupID, groupData.m_btlevel);
                if (null != learnSkill)
                {
                    uiListItem.SetIconTexture(learnSkill.Icon);
                    if (learnSkill.SkillGroupLv == 0)
                    {
                        uiListItem.SetText("Label_Level", LocalString.Instance.Get("LearnSkill_Level0"));
                    }
                    else
                    {
                        uiListItem.SetText("Label_Level", string.Format("Lv {0}", learnSkill.SkillGroupLv));
                    }


                    // The entry for the next level; null means the group is already at its highest
                    // level.
                    DataLearnskill learnSkill2 = RoleSkill.Instance.GetLearnSkill(PlayerRole.Instance.Profession, groupData.m_btGroupID, (byte)(groupData.m_btlevel + 1));
                    bool bKeJianJi = false;
                    // A row is marked only if the group is already learned, a next level exists,
                    // coins and bound gold each cover that level's cost, and the player's level
                    // meets its requirement. Both costs are checked here, although the detail
                    // panel shows only one of them.
                    if (groupData.m_btlevel != 0 &&
                        null != learnSkill2 &&
                        RoleBag.Instance.Money >= (ulong)(long)learnSkill2.CostMoney &&
                        RoleBag.Instance.LockedGold >= (uint)learnSkill2.CostGold &&
                        PlayerRole.Instance.Level >= learnSkill2.PlayerLv)
                    {
                        bKeJianJi = true;
                    }

                    IXUISprite uiNew = uiListItem.GetUIObject("Sprite_New") as IXUISprite;
                    if (null != uiNew)
                    {
                        uiNew.gameObject.SetActive(bKeJianJi);
                    }
                    // Only the first marked row is kept, and only while the index is -1, so later
                    // refreshes never move the selection.
                    if (bKeJianJi && -1 == m_iSelectedIndex)
                    {
                        m_iSelectedIndex = iLoop;
                    }
                }

            }
        }

        /// <summary>
        /// Fills the detail panel from the row's GroupData and returns false when the row carries
        /// none. It also rewrites the row's own level label.
        /// </summary>
        bool OnSelectSkillGroup(IXUIListItem uiListItem)
        {
            GroupData data = uiListItem.Data as GroupData;
            if (null == data)
            {
                return false;
            }

            //基本信息，名称，级别，介绍
            {
                DataLearnskill learnSkill = RoleSkill.Instance.GetLearnSkill(PlayerRole.Instance.Profession, data.m_btGroupID, data.m_btlevel);
                if (null != learnSkill)
                {
                    uiBehaviour.m_Label_Name.SetText(learnSkill.SkillGroupName);
                    uiBehaviour.m_Label_Name2.SetText(learnSkill.Text1);
                    uiBehaviour.m_Label_NowSkill.SetText(learnSkill.SkillGroupLv.ToString());
                    uiBehaviour.m_Label_ContentLeft.SetText(learnSkill.Text2);

                    if (learnSkill.SkillGroupLv == 0)
                    {
                        uiListItem.SetText("Label_Level", LocalString.Instance.Get("LearnSkill_Level0"));
                    }
                    else
                    {
                        uiListItem.SetText("Label_Level", string.Format("Lv {0}", learnSkill.SkillGroupLv));
                    }
                }

                //升级后技能信息
                DataLearnskill learnSkill2 = RoleSkill.Instance.GetLearnSkill(PlayerRole.Instance.Profession, data.m_btGroupID, (byte)(data.m_btlevel + 1));
                // With a next level present, the right side describes it together with its level
                // requirement and cost.
                if (null != learnSkill2)
                {
                    uiBehaviour.m_Label_NextSkill.SetText(learnSkill2.SkillGroupLv.ToString());
                    uiBehaviour.m_Label_NextSkill1.gameObject.SetActive(true);
                    uiBehaviour.m_Label_ContentRight.SetText(learnSkill2.Text2);

                    {
                        int iNeedLevel = learnSkill2.PlayerLv;
                        string sNeedLevel = iNeedLevel.ToString();
                        // A level requirement above the player's level is shown in red.
                        if (learnSkill2.PlayerLv > PlayerRole.Instance.Level)
                        {
                            sNeedLevel = Function.GetColoredString(sNeedLevel, "ff6363");
                        }

                        // When the group is not yet learned, the requirement and cost rows are
                        // hidden.
                        if (data.m_btlevel == 0)
                        {
                            uiBehaviour.m_Label_NeedSkill1.gameObject.SetActive(false);
                            uiBehaviour.m_Label_NeedSkill.SetText(string.Empty);
                            uiBehaviour.m_Label_NeedMoney1.gameObject.SetActive(false);
                            uiBehaviour.m_Label_NeedMoney.SetText(string.Empty);
                            uiBehaviour.m_Money.gameObject.SetActive(false);
                            uiBehaviour.m_Present.gameObject.SetActive(false);
                        }
                        else
                        {
                            uiBehaviour.m_Label_NeedSkill1.gameObject.SetActive(true);
                            uiBehaviour.m_Label_NeedSkill.SetText(sNeedLevel);
                            // Coins take priority. If CostMoney is nonzero, the coin icon and
                            // amount are shown even when CostGold is also nonzero. Bound gold is
                            // shown only when CostMoney is 0, and both rows are hidden when both
                            // costs are 0.
                            if (learnSkill2.CostMoney != 0)
                            {
                                uiBehaviour.m_Label_NeedMoney1.gameObject.SetActive(true);
                                uiBehaviour.m_Money.gameObject.SetActive(true);
                                uiBehaviour.m_Present.gameObject.SetActive(false);
                                {
                                    int iNeedMoney = learnSkill2.CostMoney;
                                    string sNeedMoney = iNeedMoney.ToString();
                                    // The cost is cast through long to ulong to compare it with
                                    // the coin balance; a cost above the balance turns red.
                                    if ((ulong)(long)learnSkill2.CostMoney > RoleBag.Instance.Money)
                                    {
                                        sNeedMoney = Function.GetColoredString(sNeedMoney, "ff6363");
                                    }
                                    uiBehaviour.m_Label_NeedMoney.SetText(sNeedMoney);
                                }
                            }
                            else if (learnSkill2.CostGold != 0)
                            {
                                uiBehaviour.m_Label_NeedMoney1.gameObject.SetActive(true);
                                uiBehaviour.m_Money.gameObject.SetActive(false);
                                uiBehaviour.m_Present.gameObject.SetActive(true);
                                string sNeedMoney = learnSkill2.CostGold.ToString();
                                if ((uint)learnSkill2.CostGold > RoleBag.Instance.LockedGold)
                                {
                                    sNeedMoney = Function.GetColoredString(sNeedMoney, "ff6363");
                                }
                                uiBehaviour.m_Label_NeedMoney.SetText(sNeedMoney);
                            }
                            else
                            {
                                uiBehaviour.m_Label_NeedMoney1.gameObject.SetActive(false);
                                uiBehaviour.m_Label_NeedMoney.SetText(string.Empty);
                                uiBehaviour.m_Money.gameObject.SetActive(false);
                                uiBehaviour.m_Present.gameObject.SetActive(false);
                            }
                        }
                    }
                }
                else
                {
                    // At the highest level, the right side shows the localized max-level text in
                    // red, and every next-level, requirement and cost field is cleared or hidden.
                    uiBehaviour.m_Label_ContentRight.SetText(string.Format("[{0}]{1}[-]", "ff6363", LocalString.Instance.Get("LevelUp_Error_ReachMaxLevel")));
                    uiBehaviour.m_Label_NeedSkill1.gameObject.SetActive(false);
                    uiBehaviour.m_Label_NeedSkill.SetText(string.Empty);
                    uiBehaviour.m_Label_NeedMoney1.gameObject.SetActive(false);
                    uiBehaviour.m_Label_NeedMoney.SetText(string.Empty);
                    uiBehaviour.m_Label_NextSkill.SetText(string.Empty);
                    uiBehaviour.m_Label_NextSkill1.gameObject.SetActive(false);
                    uiBehaviour.m_Money.gameObject.SetActive(false);
                    uiBehaviour.m_Present.gameObject.SetActive(false);
                }
            }

            //按钮
            if (data.m_btlevel == 0)
            {
                // The caption is "learn" for an unlearned group and "upgrade" otherwise.
                uiBehaviour.m_Button_Learn.SetCaption(LocalString.Instance.Get("LearnSkill_Button_Learn"));
            }
            else
            {
                uiBehaviour.m_Button_Learn.SetCaption(LocalString.Instance.Get("LearnSkill_Button_Upgrade"));
            }

            return true;
        }

        /// <summary>
        /// Redraws the detail panel for the selected row, then refreshes every row's icon, level
        /// and marker. It has the same visibility guard as RefreshSkillInfo.
        /// </summary>
        public void UpdateSelectedSkill()
        {
            if (!IsVisible() || !Prepared)
            {
                return;
            }

            IXUIListItem uiListItem = uiBehaviour.m_HoleList.GetSelectedItem();
            if (null != uiListItem)
            {
                OnSelectSkillGroup(uiListItem);
            }

            RefreshSkillInfo();
        }               

        bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Looks up the next level again from the selected row. When CostGold is nonzero it asks
        /// for confirmation and passes the group as context for LearnSkillHandler; otherwise it
        /// sends the request at once. At the highest level it shows the max-level text as a flying
        /// message instead.
        /// </summary>
        bool OnClickButtonLearn(IXUIButton iXUIButton)
        {
            IXUIListItem selectedItem = uiBehaviour.m_HoleList.GetSelectedItem();
            if (null != selectedItem)
            {
                GroupData data = selectedItem.Data as GroupData;
                DataLearnskill learnSkill2 = RoleSkill.Instance.GetLearnSkill(PlayerRole.Instance.Profession, data.m_btGroupID, (byte)(data.m_btlevel + 1));
                if (null != learnSkill2)
                {
                    if (learnSkill2.CostGold != 0)
                    {
                        string content = string.Format(LocalString.Instance.Get("LearnSkill_CostGold_Confirm"), learnSkill2.CostGold);
                        DlgWorldBossConfirmBox.singleton.ShowInfo(content, LearnSkillHandler, data);
                    }
                    else
                    {
                        RoleSkill.Instance.SendMsgLearnSkillGroup(data.m_btGroupID, (byte)(data.m_btlevel + 1));
                    }
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LevelUp_Error_ReachMaxLevel"));
                }
            }
            return true;
        }

        /// <summary>
        /// Callback for the confirm box opened by OnClickButtonLearn. Cancelling does nothing. On
        /// confirm, obj is the GroupData passed there, and the same level+1 request is sent as on
        /// the direct path.
        /// </summary>
        public void LearnSkillHandler(bool bOK, object obj)
        {
            if (bOK)
            {
                client.protocol.GroupData data = obj as client.protocol.GroupData;
                RoleSkill.Instance.SendMsgLearnSkillGroup(data.m_btGroupID, (byte)(data.m_btlevel + 1));
            }
        }
    }// end class
}
