/*
 * Shows a dialog that says which dungeon-entry requirement the player lacks, and sends the go
 * button to the matching activity. ShowEctypeCriteria must be called first. It stores three
 * shortfall flags, fills four localized strings and makes the dialog visible, which runs OnShow
 * and then RefreshImplement to copy the strings into the labels. The go button asks Activity about
 * the matching activity. The callback CheckActivityState hides the dungeon entry and world
 * dialogs, opens the activity or task help, and closes this dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
    public class DlgEctypeCriteria : DlgBase<DlgEctypeCriteria, DlgEctypeCriteriaBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgEctypeCriteria.UI";
            }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        /// <summary>
        /// Both buttons are wired here to the behaviour's widgets, so the behaviour must already
        /// exist when events are registered.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Go.RegisterClickEventHandler(OnButtonGoClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Only shows what ShowEctypeCriteria last cached; before its first call all four labels
        /// get empty strings.
        /// </summary>
        protected override void RefreshImplement()
        {
            uiBehaviour.m_Label_Criteria.SetText(m_TitleString);
            uiBehaviour.m_Label_Need.SetText(m_NeedString);
            uiBehaviour.m_Label_Tip1.SetText(m_Tip1String);
            uiBehaviour.m_Label_Tip2.SetText(m_Tip2String);
        }

        string m_TitleString = string.Empty;
        string m_NeedString = string.Empty;
        string m_Tip1String = string.Empty;
        string m_Tip2String = string.Empty;

        /// <summary>
        /// These flags are kept for OnButtonGoClick, which must pick the same case the text showed.
        /// </summary>
        bool m_bLowLevel = false;
        bool m_bLowMoney = false;
        bool m_bLowGold = false;

        /// <summary>
        /// Level wins over money, and money over gold, so only one shortfall is ever described. For
        /// example (false, true, true) shows the money texts, and go later targets the TEJIA
        /// activity. With all three false, no strings change and SetVisible is never called.
        /// </summary>
        public void ShowEctypeCriteria(bool bLevel, bool bMoney, bool bGold)
        {
            m_bLowLevel = bLevel;
            m_bLowMoney = bMoney;
            m_bLowGold = bGold;

            if (bLevel)
            {
                m_TitleString = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_Level");
                m_NeedString = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_GetExp");
                m_Tip1String = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_Level_Tip1");
                m_Tip2String = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_Level_Tip2");

                SetVisible(true);
            }
            else if (bMoney)
            {
                m_TitleString = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_Money");
                m_NeedString = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_GetMoney");
                m_Tip1String = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_Money_Tip1");
                m_Tip2String = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_Money_Tip2");

                SetVisible(true);
            }
            else if (bGold)
            {
                m_TitleString = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_Glod");
                m_NeedString = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_GetGold");
                m_Tip1String = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_Gold_Tip1");
                m_Tip2String = LocalString.Instance.Get("LocalName_Ectype_ErrorCriteria_Gold_Tip2");

                SetVisible(true);
            }
        }

        /// <summary>
        /// Only hides the dialog; flags and strings stay until the next ShowEctypeCriteria call
        /// overwrites them.
        /// </summary>
        bool OnButtonCloseClick(IXUIButton uiButton)
        {
            SetVisible(false);

            return true;
        }

        /// <summary>
        /// Uses the same priority order as ShowEctypeCriteria, so the activity matches the shown
        /// text. This handler hides nothing itself; all closing happens in CheckActivityState once
        /// Activity calls it back.
        /// </summary>
        bool OnButtonGoClick(IXUIButton uiButton)
        {
            if (m_bLowLevel)
	        {
                Activity.Instance.CheckActivityState((int)EnumActivityID.OPEN_EXPERIENCE_ECTYPE, CheckActivityState);
	        }
            else if (m_bLowMoney)
            {
                Activity.Instance.CheckActivityState((int)EnumActivityID.OPEN_TEJIA_ECTYPE, CheckActivityState);
            }
            else if (m_bLowGold)
            {
                Activity.Instance.CheckActivityState((int)EnumActivityID.OPEN_DIAMOND_ECTYPE, CheckActivityState);
            }

            return true;
        }

        /// <summary>
        /// Only the experience branch reads bContain: when false it falls back to RoleTask task
        /// help instead of the activity. The money and gold branches show their activity
        /// regardless. An id matching none of the three leaves every dialog as it is.
        /// </summary>
        void CheckActivityState(int activityType, bool bContain)
        {
            if (activityType == (int)EnumActivityID.OPEN_EXPERIENCE_ECTYPE)
            {
                // Each dungeon dialog is hidden only if it is currently visible, so the target
                // activity or task help is not left underneath them.
                if (DlgEctypeEntry.singleton.IsVisible())
                {
                    DlgEctypeEntry.singleton.SetVisible(false);
                }

                if (DlgEctypeWorld.singleton.IsVisible())
                {
                    DlgEctypeWorld.singleton.SetVisible(false);
                }

                if (bContain)
                {
                    Activity.Instance.ShowActivity((int)EnumActivityID.OPEN_EXPERIENCE_ECTYPE);
                }
                else
                {
                    RoleTask.Instance.TaskHelp();
                }

                // This dialog closes last, after the other screens and the new activity have been
                // handled.
                SetVisible(false);
            }
            else if (activityType == (int)EnumActivityID.OPEN_TEJIA_ECTYPE)
            {
                if (DlgEctypeEntry.singleton.IsVisible())
                {
                    DlgEctypeEntry.singleton.SetVisible(false);
                }

                if (DlgEctypeWorld.singleton.IsVisible())
                {
                    DlgEctypeWorld.singleton.SetVisible(false);
                }

                // No bContain check here, so the activity is requested even when it was reported
                // as not contained.
                Activity.Instance.ShowActivity((int)EnumActivityID.OPEN_TEJIA_ECTYPE);
                SetVisible(false);
            }
            else if (activityType == (int)EnumActivityID.OPEN_DIAMOND_ECTYPE)
            {
                if (DlgEctypeEntry.singleton.IsVisible())
                {
                    DlgEctypeEntry.singleton.SetVisible(false);
                }

                if (DlgEctypeWorld.singleton.IsVisible())
                {
                    DlgEctypeWorld.singleton.SetVisible(false);
                }

                // Same as the TEJIA branch: the diamond activity is shown without checking
                // bContain.
                Activity.Instance.ShowActivity((int)EnumActivityID.OPEN_DIAMOND_ECTYPE);
                SetVisible(false);
            }
        }
    }
}
