/*
 * Coordinates the workshop's tab bar: each tab checkbox chooses which sub-panel is active, and
 * that panel is shown or hidden together with this dialog. The current choice lives in _cmd.
 * _SetCmd hides the old panel before showing the new one, and _EquipDlgOpenClose maps each choice
 * to its panel, adding the bag for soul binding, transfer and magic box and bringing the main
 * window's Strength tab forward whenever something opens. SetVisible forwards visibility to the
 * active panel, OnShow re-checks the tab that matches _cmd, and callers pick a starting tab
 * through ShowWithType.
 */
using Game.UI.UICommon;
using Localization;
using client.protocol;

namespace Game.UI
{
    public class DlgEquipFunction : DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>
    {
        /// <summary>
        /// Active tab. It holds Intensify, the first enum value, until a tab handler or
        /// ShowWithType changes it. SetVisible and _SetCmd both read it to decide which panel to
        /// open or close.
        /// </summary>
        private enumDlgType _cmd;

        public override void Init()
        {
        }

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            // Hiding this dialog also hides the active panel, and the bag for tabs that use it.
            // Showing it reopens the panel for whatever _cmd currently holds.
            this._EquipDlgOpenClose(this._cmd, visible);
        }

        public override void RegisterEvent()
        {
            // Each tab checkbox gets its own handler. The handlers act only when their box becomes
            // checked, so unchecking a tab does nothing and closing the old panel is left to
            // _SetCmd.
            base.GetBehaviour().m_Checkbox_EquipIntensify.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this._OnSwitchEquipIntensify));
            base.GetBehaviour().m_Checkbox_GemInlay.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this._OnSwitchGemInlay));
            base.GetBehaviour().m_Checkbox_EquipSoul.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this._OnSwitchEquipSoul));
            base.GetBehaviour().m_Checkbox_EquipTrans.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this._OnSwitchEquipTrans));
            base.GetBehaviour().m_Checkbox_MagicCase.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this._OnSwitchMagicBox));
        }

        public override void Reset()
        {
        }

        private bool _OnSwitchEquipIntensify(IXUICheckBox value)
        {
            if (value.bChecked)
            {
                this._SetCmd(enumDlgType.Intensify);
            }
            return true;
        }

        private bool _OnSwitchEquipSoul(IXUICheckBox value)
        {
            if (value.bChecked)
            {
                this._SetCmd(enumDlgType.EquipSoul);
            }
            return true;
        }

        private bool _OnSwitchEquipTrans(IXUICheckBox value)
        {
            if (value.bChecked)
            {
                this._SetCmd(enumDlgType.EquipTrans);
            }
            return true;
        }

        private bool _OnSwitchGemInlay(IXUICheckBox value)
        {
            if (value.bChecked)
            {
                this._SetCmd(enumDlgType.GemInlay);
            }
            return true;
        }

        private bool _OnSwitchMagicBox(IXUICheckBox value)
        {
            if (value.bChecked)
            {
                this._SetCmd(enumDlgType.MagicCase);
            }
            return true;
        }

        private bool _OnSwitchOff(IXUIButton go)
        {
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Leaves the workshop for the role screen. Hiding first closes the active panel; then the
        /// role dialog is preselected to its bag view before the main window switches to the Role
        /// tab.
        /// </summary>
        private bool _OnSwitchRole(IXUIButton go)
        {
            this.SetVisible(false);
            DlgBase<DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.SetSelectedType(DlgFunctionRole.enumDlgType.Bag);
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Role);
            return true;
        }

        protected override void OnShow()
        {
            // Checks the tab checkbox that matches _cmd, so the highlighted tab agrees with the
            // panel that SetVisible opened.
            switch (this._cmd)
            {
                case enumDlgType.Intensify:
                    base.GetBehaviour().m_Checkbox_EquipIntensify.bChecked = true;
                    return;

                case enumDlgType.GemInlay:
                    base.GetBehaviour().m_Checkbox_GemInlay.bChecked = true;
                    return;

                case enumDlgType.EquipSoul:
                    base.GetBehaviour().m_Checkbox_EquipSoul.bChecked = true;
                    return;

                case enumDlgType.EquipTrans:
                    base.GetBehaviour().m_Checkbox_EquipTrans.bChecked = true;
                    return;

                case enumDlgType.MagicCase:
                    base.GetBehaviour().m_Checkbox_MagicCase.bChecked = true;
                    return;
            }
        }

        private void _SetCmd(enumDlgType cmd)
        {
            // Switching tabs closes the old panel before opening the new one. The order matters
            // because soul binding, transfer and magic box share the bag: going from EquipSoul to
            // EquipTrans hides the bag and then shows it again, instead of leaving it hidden.
            if (cmd != this._cmd)
            {
                this._EquipDlgOpenClose(this._cmd, false);
                this._cmd = cmd;
                this._EquipDlgOpenClose(this._cmd, true);
            }
            else
            {
                // Picking the tab that is already active just reopens its panel, which also brings
                // the Strength tab forward again.
                this._EquipDlgOpenClose(this._cmd, true);
            }
        }

        private void _EquipDlgOpenClose(enumDlgType type, bool open)
        {
            if (open)
            {
                // Any opening first brings the main window's Strength tab forward. Closing leaves
                // the main window's tab unchanged.
                DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Strength);
            }
            switch (type)
            {
                // Intensify and GemInlay show only their own panel; the remaining three tabs also
                // toggle the bag.
                case enumDlgType.Intensify:
                    DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.SetVisible(open);
                    break;

                case enumDlgType.GemInlay:
                    DlgBase<DlgGemInlay, DlgGemInlayBehaviour>.singleton.SetVisible(open);
                    break;

                case enumDlgType.EquipSoul:
                    DlgBase<DlgEquipSoul, DlgEquipSoulBehaviour>.singleton.SetVisible(open);
                    DlgBase<DlgBag, DlgBagBehaviour>.singleton.SetVisible(open);
                    break;

                case enumDlgType.EquipTrans:
                    DlgBase<DlgEquipTrans, DlgEquipTransBehaviour>.singleton.SetVisible(open);
                    DlgBase<DlgBag, DlgBagBehaviour>.singleton.SetVisible(open);
                    break;

                case enumDlgType.MagicCase:
                    DlgBase<DlgMagicBox, DlgMagicBoxBehaviour>.singleton.SetVisible(open);
                    DlgBase<DlgBag, DlgBagBehaviour>.singleton.SetVisible(open);
                    break;

                case enumDlgType.RisingStar:
                    DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.SetVisible(open);
                    break;
            }
        }

        // Equipped slots in the order the workshop lists them.
        public EnumEquipParts[] EquipIndex = new EnumEquipParts[] {
            0, (EnumEquipParts)1, (EnumEquipParts)2, (EnumEquipParts)3, (EnumEquipParts)4,
            (EnumEquipParts)5, (EnumEquipParts)6, (EnumEquipParts)7, (EnumEquipParts)8
        };

        public void ShowDlg(ShowTag tag)
        {
            switch (tag)
            {
                case ShowTag.ShowIntensify:
                    this.ShowWithType(enumDlgType.Intensify);
                    break;
                case ShowTag.ShowRisingStar:
                    this.ShowWithType(enumDlgType.RisingStar);
                    break;
                case ShowTag.ShowGemInlay:
                    this.ShowWithType(enumDlgType.GemInlay);
                    break;
            }
        }

        public void SetCurrentEquipData(CItemData data, bool bInBag = false)
        {
            DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.SetCurrentEquipData(data, bInBag);
        }

        public void CheckChangeEquipInfo(CItemData data, bool bInBag)
        {
            if (DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.CheckChangeEquipInfo(data, bInBag);
            }
            if (DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.Refresh();
            }
        }

        public void RefreshBagInfo()
        {
            if (DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.RefreshBagInfo();
            }
            if (DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.Refresh();
            }
        }

        public void SetDlgSelect(enumDlgType cmd)
        {
            this._SetCmd(cmd);
        }

        public void ShowWithType(enumDlgType cmd)
        {
            // Calls the base SetVisible rather than this class's override, so the previous _cmd's
            // panel is not opened on the way. _SetCmd then closes the previous panel if it differs
            // and opens the requested one.
            base.SetVisible(true);
            this._SetCmd(cmd);
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2412();
            }
        }

        public enum enumDlgType
        {
            Intensify,
            GemInlay,
            EquipSoul,
            EquipTrans,
            MagicCase,
            RisingStar,
            // Pages the shortcut bar selects; no workshop panel of the tree serves them yet.
            Equip,
            Talent
        }

        public enum ShowTag
        {
            ShowIntensify,
            ShowRisingStar,
            ShowGemInlay
        }
    }
}
