/*
 * Hosts the character panel's five tabs and shows, for the selected tab, the matching set of
 * sub-dialogs. The selected tab lives in m_selectedType. Checkbox handlers and outside callers
 * route through SelectTab, which either refreshes the open panel or opens it. OnShow checks the
 * stored tab's checkbox, applies the visibility mapping in OnRefresh, and recomputes two badge
 * counts. Hiding the panel hides every sub-dialog with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Localization;
using B;
using App.Configuration;
using App.Tiles;
using Flags;
using Gameplay;
using Session;

namespace Game.UI
{
    public class DlgFunctionRole : DlgBase<DlgFunctionRole, DlgFunctionRoleBehaviour>
    {
        public enum enumDlgType
        {
            Attribute = 0,
            Bag = 1,
            SkillStudy = 2,
            Fashion = 3,
            Title = 4
        }

        /// <summary>
        /// Starts as Attribute, the enum's zero value, so the panel opens on that tab until
        /// SetSelectedType or SelectTab changes it.
        /// </summary>
        private enumDlgType m_selectedType;

        #region 覆盖函数

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2497();
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Only the hide path touches the sub-dialogs here; on show, their visibility is left to
        /// OnRefresh.
        /// </summary>
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            if (!visible)
            {
                DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgAttribute, DlgAttributeBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgBag, DlgBagBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgFashion, DlgFashionBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgTitle, DlgTitleBehaviour>.singleton.SetVisible(false);
            }
        }

        /// <summary>
        /// Two tabs share sub-dialogs. Attribute shows DlgBaseProperty and DlgAttribute, and Bag
        /// shows DlgBaseProperty and DlgBag. Fashion shows DlgBag and DlgFashion, while SkillStudy
        /// and Title each show a single dialog.
        /// </summary>
        protected override void OnRefresh()
        {
            DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.SetVisible(m_selectedType == enumDlgType.Attribute || m_selectedType == enumDlgType.Bag);
            DlgBase<DlgAttribute, DlgAttributeBehaviour>.singleton.SetVisible(m_selectedType == enumDlgType.Attribute);
            DlgBase<DlgBag, DlgBagBehaviour>.singleton.SetVisible(m_selectedType == enumDlgType.Bag || m_selectedType == enumDlgType.Fashion);
            DlgBase<DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.SetVisible(m_selectedType == enumDlgType.SkillStudy);
            DlgBase<DlgFashion, DlgFashionBehaviour>.singleton.SetVisible(m_selectedType == enumDlgType.Fashion);
            DlgBase<DlgTitle, DlgTitleBehaviour>.singleton.SetVisible(m_selectedType == enumDlgType.Title);
        }

        /// <summary>
        /// Each checkbox comes from _GetTypeControl, which returns null before the view is
        /// prepared, so any call made earlier registers no handlers.
        /// </summary>
        public override void RegisterEvent()
        {

            Game.UI.UICommon.IXUICheckBox attributeChk = _GetTypeControl(DlgFunctionRole.enumDlgType.Attribute);
            if (attributeChk != null)
            {
                attributeChk.RegisterOnCheckEventHandler(OnAttributeChkChanged);
            }
            Game.UI.UICommon.IXUICheckBox bagChk = _GetTypeControl(DlgFunctionRole.enumDlgType.Bag);
            if (bagChk != null)
            {
                bagChk.RegisterOnCheckEventHandler(OnBagChkChanged);
            }
            Game.UI.UICommon.IXUICheckBox skillStudyChk = _GetTypeControl(DlgFunctionRole.enumDlgType.SkillStudy);
            if (skillStudyChk != null)
            {
                skillStudyChk.RegisterOnCheckEventHandler(OnSkillStudyChkChanged);
            }
            Game.UI.UICommon.IXUICheckBox fashionChk = _GetTypeControl(DlgFunctionRole.enumDlgType.Fashion);
            if (fashionChk != null)
            {
                fashionChk.RegisterOnCheckEventHandler(OnFashionChkChanged);
            }
            Game.UI.UICommon.IXUICheckBox titleChk = _GetTypeControl(DlgFunctionRole.enumDlgType.Title);
            if (titleChk != null)
            {
                titleChk.RegisterOnCheckEventHandler(OnTitleChkChanged);
            }
        }

        /// <summary>
        /// The stored tab's checkbox is checked first, then the sub-dialogs are refreshed. Both
        /// badge counts are recomputed on every show.
        /// </summary>
        protected override void OnShow()
        {
            _OnUpdateSelectType();
            Refresh();
            RefreshSkillNum();
            RefreshTitleNum();
            TitleManager.bdo().RequestTitleList();
        }

        private void _OnUpdateSelectType()
        {
            IXUICheckBox checker = _GetTypeControl(m_selectedType);
            if (checker != null)
            {
                checker.bChecked = true;
            }
        }

        /// <summary>
        /// Counts equipped skills whose next row's requirement is within reach. The list comes from
        /// the registry, keyed by the local player's K() value. For each entry, it looks up row
        /// Row()+1 and compares that row's A().GetRequiredLevel() with the player's H().
        /// </summary>
        public void RefreshSkillNum()
        {
            if (!Prepared)
            {
                return;
            }
            int upgradeNum = 0;
            List<EquippedSkill> openSkills = EquippedSkillRegistry.Instance().getSkillsforRole(Flags.GameContext.GetInstance().K());
            foreach (EquippedSkill item in openSkills)
            {
                TimedTile skill = global::App.Tiles.SkillManager.Instance().GetSkill(item.GetSkillID());
                // Entries with no skill, or with no next-row coordinates, are skipped rather than
                // counted.
                if (skill == null)
                {
                    continue;
                }
                GridCoordinates nextLevel = CoordinateFactory.Instance().Get(item.GetSkillID(), skill.Row() + 1);
                if (nextLevel == null)
                {
                    continue;
                }
                // Example: take three skills, where one has no next row, one requires a value no
                // greater than H(), and one requires more. Here upgradeNum becomes 1 and the badge
                // shows "1".
                if (nextLevel.GetConfig().GetRequiredLevel() <= Flags.GameContext.GetInstance().H())
                {
                    upgradeNum++;
                }
            }
            // A zero count hides the badge group, and its label is still set to "0".
            base.GetBehaviour().m_Group_SkillNum.SetVisible(upgradeNum > 0);
            base.GetBehaviour().m_Label_SkillNum.SetText(upgradeNum.ToString());
        }

        /// <summary>
        /// Unlike RefreshSkillNum, this also returns early while the panel is hidden, leaving the
        /// title badge as it was.
        /// </summary>
        public void RefreshTitleNum()
        {
            if (!Prepared || !IsVisible())
                return;
            int gotNum = 0;
            foreach (TitleData title in TitleManager.bdo().bdm)
            {
                // Null entries and entries whose bjf flag is set are not counted.
                if (title != null && !title.bjf)
                    gotNum++;
            }
            base.GetBehaviour().m_Group_TitleNum.SetVisible(gotNum > 0);
            base.GetBehaviour().m_Label_TitleNum.SetText(gotNum.ToString());
        }

        /// <summary>
        /// Only stores the tab, with no refresh. The change shows on the next show or refresh.
        /// </summary>
        public void SetSelectedType(enumDlgType eType)
        {
            m_selectedType = eType;
        }

        /// <summary>
        /// SelectTab with the current tab does nothing while the panel is visible. While it is
        /// hidden, the panel opens on that tab.
        /// </summary>
        public void ReselectCurrent()
        {
            this.SelectTab(this.m_selectedType);
        }

        // The main menu's Role tab opens the panel on its stored tab.
        public void ShowDefaultView()
        {
            ReselectCurrent();
        }

        /// <summary>
        /// Reselecting the visible tab is a no-op. A visible panel refreshes in place, and a hidden
        /// one is opened with SetVisible(true).
        /// </summary>
        public void SelectTab(enumDlgType eType)
        {
            if (m_selectedType == eType && IsVisible())
                return;

            if(m_selectedType != eType)
            {
                m_selectedType = eType;
            }

            if (IsVisible())
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        /// <summary>
        /// Maps a tab to its checkbox on the view. It returns null when the view is not prepared or
        /// the value matches no case.
        /// </summary>
        private Game.UI.UICommon.IXUICheckBox _GetTypeControl(enumDlgType eType)
        {
            if (!Prepared)
            {
                return null;
            }
            Game.UI.UICommon.IXUICheckBox Checker = null;
            switch (eType)
            {
                case DlgFunctionRole.enumDlgType.Attribute:
                    Checker = base.GetBehaviour().m_Checkbox_Attribute;
                    break;
                case DlgFunctionRole.enumDlgType.Bag:
                    Checker = base.GetBehaviour().m_Checkbox_Bag;
                    break;
                case DlgFunctionRole.enumDlgType.SkillStudy:
                    Checker = base.GetBehaviour().m_Checkbox_SkillStudy;
                    break;
                case DlgFunctionRole.enumDlgType.Fashion:
                    Checker = base.GetBehaviour().m_Checkbox_Fashion;
                    break;
                case DlgFunctionRole.enumDlgType.Title:
                    Checker = base.GetBehaviour().m_Checkbox_Title;
                    break;
            }
            return Checker;
        }
        #region Command Handle

        /// <summary>
        /// Acts only when the box becomes checked. Unchecking, such as when another tab takes over,
        /// changes nothing. The other four handlers follow the same pattern.
        /// </summary>
        private bool OnAttributeChkChanged(Game.UI.UICommon.IXUICheckBox checker)
        {
            if (checker.bChecked)
            {
                this.SelectTab(DlgFunctionRole.enumDlgType.Attribute);
            }
            return true;
        }

        private bool OnBagChkChanged(Game.UI.UICommon.IXUICheckBox checker)
        {
            if (checker.bChecked)
            {
                this.SelectTab(DlgFunctionRole.enumDlgType.Bag);
            }
            return true;
        }

        private bool OnSkillStudyChkChanged(Game.UI.UICommon.IXUICheckBox checker)
        {
            if (checker.bChecked)
            {
                this.SelectTab(DlgFunctionRole.enumDlgType.SkillStudy);
            }
            return true;
        }

        private bool OnFashionChkChanged(Game.UI.UICommon.IXUICheckBox checker)
        {
            if (checker.bChecked)
            {
                this.SelectTab(DlgFunctionRole.enumDlgType.Fashion);
            }
            return true;
        }

        private bool OnTitleChkChanged(Game.UI.UICommon.IXUICheckBox checker)
        {
            if (checker.bChecked)
            {
                this.SelectTab(DlgFunctionRole.enumDlgType.Title);
            }
            return true;
        }
        #endregion
        #endregion
    }
}
