/*
 * Runs the main interface dialog as a tab bar. Eight check boxes each select one tab type, and the
 * selected type decides which of the eight function sub-dialogs is shown. A newly checked box
 * calls ShowTab, which stores the type in mCurType and makes the dialog visible.
 * UpdateSubDialogVisibility shows the sub-dialog matching mCurType and hides the rest, while
 * hiding the main dialog hides all eight. mCurType is the state shared by the handlers, the
 * visibility logic and RefreshView.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgMain : DlgBase<DlgMain, DlgMainBehaviour>
    {
        /// <summary>
        /// Starts as Role, so the first build ticks the Role box. Nothing in this class resets it
        /// on hide, so it still names the last tab while the dialog is closed.
        /// </summary>
        private enumDlgType mCurType = enumDlgType.Role;

        /// <summary>
        /// None and World have no check box and no sub-dialog. GetCheckBoxFromType returns null for
        /// them, and UpdateSubDialogVisibility hides every sub-dialog when either one is current.
        /// </summary>
        public enum enumDlgType
        {
            None,
            Role,
            Pet,
            Strength,
            Task,
            Social,
            Team,
            Mail,
            Extra,
            World,
        }

        public override string fileName
        {
            get { return "UI_1_1/TheMainInterface"; }
        }

        public override bool Persist
        {
            get { return true; }
        }

        public override int layer
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// RefreshView runs before any user input, so the check box for the stored tab is ticked
        /// when the dialog is built.
        /// </summary>
        // No jewel manager exists in the program, so there is nothing to bring in step with the dialog.
        private void SyncJewelManager() { }

        /// <summary>
        /// Ticks the box for the stored tab first. It then registers a callback with the item
        /// manager that takes an item and returns true only when the item's character property
        /// reports the local hero.
        /// </summary>
        protected override void InitializeDialog()
        {
            RefreshView();
            SyncJewelManager();

            App.Tiles.ItemManager.Get().RegisterOnHasEquipsToBeUpholsteredChanged(item =>
            {
                return item.GetCharacterProperty().IsLocalHero();
            });
        }

        /// <summary>
        /// The base visibility change runs first. On hide, all eight sub-dialogs are hidden too, so
        /// none stays on screen without the main dialog; showing adds nothing here.
        /// </summary>
        public override void SetVisible(bool bVisible)
        {
            base.SetVisible(bVisible);

            if (bVisible == false)
            {
                DlgFunctionRole.singleton.SetVisible(false);
                DlgPetFunction.singleton.SetVisible(false);
                DlgEquipFunction.singleton.SetVisible(false);
                DlgTask.singleton.SetVisible(false);
                DlgFunctionSocial.singleton.SetVisible(false);
                DlgTeam.singleton.SetVisible(false);
                DlgMailList.singleton.SetVisible(false);
                DlgFunctionSystem.singleton.SetVisible(false);
            }
        }

        /// <summary>
        /// Maps mCurType to a single sub-dialog. Example: with Mail, the pet, equipment, role,
        /// system and social dialogs are hidden, team and task get false, and mail gets true.
        /// </summary>
        protected override void UpdateSubDialogVisibility()
        {
            if (mCurType == enumDlgType.Pet)
            {
                DlgPetFunction.singleton.SetVisible(true);
            }
            else
            {
                DlgPetFunction.singleton.SetVisible(false);
            }

            // The equipment dialog is hidden here and shown at the Strength check further down;
            // because the two conditions exclude each other, only one of those calls runs.
            if (mCurType != enumDlgType.Strength)
            {
                DlgEquipFunction.singleton.SetVisible(false);
            }

            if (mCurType != enumDlgType.Role)
            {
                DlgFunctionRole.singleton.SetVisible(false);
            }

            if (mCurType == enumDlgType.Strength)
            {
                DlgEquipFunction.singleton.SetVisible(true);
            }

            // For Role this method makes no SetVisible call on the role dialog; it only calls
            // ShowDefaultView. Extra and Social likewise go through ShowCurrentTab rather than
            // SetVisible(true).
            if (mCurType == enumDlgType.Role)
            {
                DlgFunctionRole.singleton.ShowDefaultView();
            }

            if (mCurType == enumDlgType.Extra)
            {
                DlgFunctionSystem.singleton.ShowCurrentTab();
            }
            else
            {
                DlgFunctionSystem.singleton.SetVisible(false);
            }
            if (mCurType == enumDlgType.Social)
            {
                DlgFunctionSocial.singleton.ShowCurrentTab();
            }
            else
            {
                DlgFunctionSocial.singleton.SetVisible(false);
            }

            DlgTeam.singleton.SetVisible(mCurType == enumDlgType.Team);
            DlgTask.singleton.SetVisible(mCurType == enumDlgType.Task);
            DlgMailList.singleton.SetVisible(mCurType == enumDlgType.Mail);
        }

        /// <summary>
        /// Wires each tab box to its handler. Boxes that come back null, which is all of them while
        /// the dialog is not Prepared, are skipped without a handler.
        /// </summary>
        public override void RegisterEvent()
        {
            IXUICheckBox mTeam = GetCheckBoxFromType(enumDlgType.Team);
            if (mTeam != null)
            {
                mTeam.RegisterOnCheckEventHandler(BtnTeam_OnCheck);
            }
            IXUICheckBox mSocial = GetCheckBoxFromType(enumDlgType.Social);
            if (mSocial != null)
            {
                mSocial.RegisterOnCheckEventHandler(BtnSocial_OnCheck);
            }
            IXUICheckBox mRole = GetCheckBoxFromType(enumDlgType.Role);
            if (mRole != null)
            {
                mRole.RegisterOnCheckEventHandler(BtnRole_OnCheck);
            }
            IXUICheckBox mPet = GetCheckBoxFromType(enumDlgType.Pet);
            if (mPet != null)
            {
                mPet.RegisterOnCheckEventHandler(BtnPet_OnCheck);
            }
            IXUICheckBox mMail = GetCheckBoxFromType(enumDlgType.Mail);
            if (mMail != null)
            {
                mMail.RegisterOnCheckEventHandler(BtnMail_OnCheck);
            }
            IXUICheckBox mEquip = GetCheckBoxFromType(enumDlgType.Strength);
            if (mEquip != null)
            {
                mEquip.RegisterOnCheckEventHandler(BtnStrength_OnCheck);
            }
            IXUICheckBox mSystem = GetCheckBoxFromType(enumDlgType.Extra);
            if (mSystem != null)
            {
                mSystem.RegisterOnCheckEventHandler(BtnSystem_OnCheck);
            }
            IXUICheckBox mTask = GetCheckBoxFromType(enumDlgType.Task);
            if (mTask != null)
            {
                mTask.RegisterOnCheckEventHandler(BtnTask_OnCheck);
            }

            GetBehaviour().m_Button_Close.RegisterClickEventHandler(Close_Click);
        }

        /// <summary>
        /// Returns early only when the requested tab is already current and the dialog is visible.
        /// Example: with Role current and the dialog hidden, ShowTab(Role) keeps the type and shows
        /// the dialog. With Role current and the dialog visible, ShowTab(Pet) stores Pet and calls
        /// SetVisible(true).
        /// </summary>
        public void ShowTab(enumDlgType type)
        {
            if (mCurType == type && IsVisible())
                return;

            if(mCurType != type)
                mCurType = type;

            SetVisible(true);
        }

        /// <summary>
        /// Returns null before the dialog is Prepared, and for None, World or any type without a
        /// case, so every caller has to check for null.
        /// </summary>
        private IXUICheckBox GetCheckBoxFromType(enumDlgType type)
        {
            if (!Prepared)
                return null;

            IXUICheckBox ret = null;
            switch (type)
            {
                case enumDlgType.Team:
                    ret = GetBehaviour().m_Checkbox_Team;
                    break;
                case enumDlgType.Social:
                    ret = GetBehaviour().m_Checkbox_Social;
                    break;
                case enumDlgType.Role:
                    ret = GetBehaviour().m_Checkbox_Role;
                    break;
                case enumDlgType.Pet:
                    ret = GetBehaviour().m_Checkbox_Pet;
                    break;
                case enumDlgType.Mail:
                    ret = GetBehaviour().m_Checkbox_Mail;
                    break;
                case enumDlgType.Strength:
                    ret = GetBehaviour().m_Checkbox_strength;
                    break;
                case enumDlgType.Extra:
                    ret = GetBehaviour().m_Checkbox_System;
                    break;
                case enumDlgType.Task:
                    ret = GetBehaviour().m_Checkbox_Task;
                    break;
            }
            return ret;
        }

        #region OnClickEvent
        /// <summary>
        /// Each handler acts only when its box becomes checked; a call for a box being unchecked
        /// returns without changing the tab.
        /// </summary>
        private bool BtnRole_OnCheck(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Role);
            }
            return true;
        }

        private bool BtnSystem_OnCheck(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Extra);
            }
            return true;
        }

        private bool BtnSocial_OnCheck(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Social);
            }
            return true;
        }

        private bool BtnPet_OnCheck(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Pet);
            }
            return true;
        }

        private bool BtnMail_OnCheck(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Mail);
            }
            return true;
        }

        private bool BtnTask_OnCheck(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Task);
            }
            return true;
        }

        private bool BtnTeam_OnCheck(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Team);
            }
            return true;
        }

        private bool BtnStrength_OnCheck(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Strength);
            }
            return true;
        }

        /// <summary>
        /// Hides the main dialog, and through the SetVisible override all eight sub-dialogs with
        /// it.
        /// </summary>
        private bool Close_Click(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }
        #endregion

        #region ExtraUIBind
        /// <summary>
        /// Reads mCurType, so the box it ticks is the last stored tab, or Role on the first build.
        /// </summary>
        private void RefreshView()
        {
            IXUICheckBox mCurCheckBox = GetCheckBoxFromType(mCurType);
            if (mCurCheckBox != null)
            {
                mCurCheckBox.bChecked = true;
            }
        }
        #endregion
    }
}
