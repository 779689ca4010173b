/*
 * Hosts two title panels, DlgTitleList and DlgTitlePossess, as tabs. Checking a tab checkbox shows
 * its panel and hides the other, and hiding this dialog by any route hides both. The parameterless
 * Show methods open the dialog and then one panel, and RefreshImplement sets the checkboxes to
 * match whichever panel is visible.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgTitleMain : DlgBase<DlgTitleMain, DlgTitleMainBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgTitleMain.UI";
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
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Checkbox_TitleList.RegisterOnCheckEventHandler(ShowTitleList);
            uiBehaviour.m_Checkbox_ObtainTitle.RegisterOnCheckEventHandler(ShowMyTitleList);
        }

        /// <summary>
        /// Acts only when the box becomes checked; an uncheck event leaves both panels as they are.
        /// </summary>
        public bool ShowTitleList(IXUICheckBox iCheckBox)
        {
            if (iCheckBox.bChecked)
            {
                DlgTitleList.singleton.SetVisible(true);
                DlgTitlePossess.singleton.SetVisible(false);
            }
            return true;
        }

        public bool ShowMyTitleList(IXUICheckBox iCheckBox)
        {
            if (iCheckBox.bChecked)
            {
                DlgTitleList.singleton.SetVisible(false);
                DlgTitlePossess.singleton.SetVisible(true);
            }
            return true;
        }

        public bool OnClose(IXUIButton iButton)
        {
            DlgTitleList.singleton.SetVisible(false);
            DlgTitlePossess.singleton.SetVisible(false);
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Showing leaves the panels unchanged; only hiding passes through to them.
        /// </summary>
        public override void SetVisible(bool bV)
        {
            base.SetVisible(bV);
            if (!bV)
            {
                DlgTitleList.singleton.SetVisible(bV);
                DlgTitlePossess.singleton.SetVisible(bV);
            }
        }

        public void ShowTitleList()
        {
            SetVisible(true);
            DlgTitleList.singleton.SetVisible(true);
        }

        public void ShowMyTitleList()
        {
            SetVisible(true);
            DlgTitlePossess.singleton.SetVisible(true);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Panel visibility drives the checkboxes, not the reverse. If both panels were visible,
        /// the second check wins and ObtainTitle ends up checked.
        /// </summary>
        protected override void RefreshImplement()
        {
            if (DlgTitleList.singleton.IsVisible())
            {
                uiBehaviour.m_Checkbox_TitleList.bChecked = true;
                uiBehaviour.m_Checkbox_ObtainTitle.bChecked = false;
            }

            if (DlgTitlePossess.singleton.IsVisible())
            {
                uiBehaviour.m_Checkbox_TitleList.bChecked = false;
                uiBehaviour.m_Checkbox_ObtainTitle.bChecked = true;
                
            }
        }
    }
}
