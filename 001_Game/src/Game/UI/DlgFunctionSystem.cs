/*
 * Drives the two-tab system window, System and BattleHelper, with each tab being its own dialog
 * singleton. m_eCurDlgType names the current tab, the checkbox handlers switch it through ShowTab,
 * and ApplyTabVisibility shows the matching dialog and hides the other. ShowTab refreshes in place
 * when the window is already visible and only opens the window when it is hidden. Checkbox lookups
 * return null until the dialog is Prepared.
 */
namespace Game.UI
{
    public class DlgFunctionSystem : DlgBase<DlgFunctionSystem, DlgFunctionSystemBehaviour>
    {
        public enum enumDlgType
        {
            System,
            BattleHelper
        }

        /// <summary>
        /// Not initialised, so it starts at the enum's zero value, System.
        /// </summary>
        private DlgFunctionSystem.enumDlgType m_eCurDlgType;

        public override string fileName
        {
            get
            {
                return "Common/DlgFunctionSystem";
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
        /// Hiding this window also hides both tab dialogs. When showing, nothing extra is done
        /// here.
        /// </summary>
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            if (!visible)
            {
                DlgBase<DlgSystem, DlgSystemBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgBattleHelper, DlgBattleHelperBehaviour>.singleton.SetVisible(false);
            }
        }

        /// <summary>
        /// Exactly one of the two comparisons is true, so one dialog is shown and the other hidden.
        /// </summary>
        protected override void ApplyTabVisibility()
        {
            DlgBase<DlgSystem, DlgSystemBehaviour>.singleton.SetVisible(this.m_eCurDlgType == DlgFunctionSystem.enumDlgType.System);
            DlgBase<DlgBattleHelper, DlgBattleHelperBehaviour>.singleton.SetVisible(this.m_eCurDlgType == DlgFunctionSystem.enumDlgType.BattleHelper);
        }

        /// <summary>
        /// Both lookups give null before the dialog is Prepared, and then no handler is attached.
        /// </summary>
        public override void RegisterEvent()
        {
            UICommon.IXUICheckBox checkbox_BattleHelper = this.GetCheckBoxByType(DlgFunctionSystem.enumDlgType.BattleHelper);
            if (checkbox_BattleHelper != null)
            {
                checkbox_BattleHelper.RegisterOnCheckEventHandler(new UICommon.CheckBoxOnCheckEventHandler(this.OnBattleHelperClick));
            }
            UICommon.IXUICheckBox checkbox_System = this.GetCheckBoxByType(DlgFunctionSystem.enumDlgType.System);
            if (checkbox_System != null)
            {
                checkbox_System.RegisterOnCheckEventHandler(new UICommon.CheckBoxOnCheckEventHandler(this.OnSystemClick));
            }
        }

        protected override void RefreshTabs()
        {
            this.InitCheckboxState();
            this.Refresh();
        }

        private void InitCheckboxState()
        {
            UICommon.IXUICheckBox curCheckBox = this.GetCheckBoxByType(this.m_eCurDlgType);
            if (curCheckBox != null)
            {
                curCheckBox.bChecked = true;
            }
        }

        public void SetTab(DlgFunctionSystem.enumDlgType type)
        {
            this.m_eCurDlgType = type;
        }

        public void ShowCurrentTab()
        {
            this.ShowTab(this.m_eCurDlgType);
        }

        /// <summary>
        /// A repeat call for the current tab while visible returns at once, so a handler firing
        /// again for that tab does no further work. Example: on System and visible,
        /// ShowTab(BattleHelper) sets the type, checks the BattleHelper box, then calls Refresh.
        /// The same call while hidden sets the type and calls SetVisible(true) instead.
        /// </summary>
        public void ShowTab(DlgFunctionSystem.enumDlgType type)
        {
            if (this.m_eCurDlgType == type && this.IsVisible())
            {
                return;
            }
            if (this.m_eCurDlgType != type)
            {
                this.m_eCurDlgType = type;
            }
            if (this.IsVisible())
            {
                this.InitCheckboxState();
                this.Refresh();
            }
            else
            {
                this.SetVisible(true);
            }
        }

        /// <summary>
        /// Returns null when not Prepared, or for a value that is neither named tab.
        /// </summary>
        private UICommon.IXUICheckBox GetCheckBoxByType(DlgFunctionSystem.enumDlgType type)
        {
            if (!base.Prepared)
            {
                return null;
            }
            UICommon.IXUICheckBox result = null;
            DlgFunctionSystem.enumDlgType enumDlgType = type;
            if (enumDlgType != DlgFunctionSystem.enumDlgType.BattleHelper)
            {
                if (enumDlgType == DlgFunctionSystem.enumDlgType.System)
                {
                    result = base.GetBehaviour().m_Checkbox_System;
                }
            }
            else
            {
                result = base.GetBehaviour().m_Checkbox_BattleHelper;
            }
            return result;
        }

        /// <summary>
        /// Only a box becoming checked switches tabs. Each handler returns true in every case.
        /// </summary>
        private bool OnBattleHelperClick(UICommon.IXUICheckBox script)
        {
            if (script.bChecked)
            {
                this.ShowTab(DlgFunctionSystem.enumDlgType.BattleHelper);
            }
            return true;
        }

        private bool OnSystemClick(UICommon.IXUICheckBox script)
        {
            if (script.bChecked)
            {
                this.ShowTab(DlgFunctionSystem.enumDlgType.System);
            }
            return true;
        }
    }
}
