/*
 * Shows a top-up promotion with its activity time and rule, read from RoleJDCard each time it is
 * shown. Its top-up button opens the charge view of DlgTopUp. Hiding the dialog marks the
 * promotion as cancelled by the user when it was shown automatically.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using Game.Logic;
using JaldeLio.Table;
using client.protocol;


namespace Game.UI
{
    public class DlgJDcard : DlgBase<DlgJDcard, DlgJDcardBehaviour>
	{
        public override string fileName
        {
            get { return "DlgJDcard.UI"; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_TopUp.RegisterClickEventHandler(OnCharge);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
        }

        public bool OnClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        public bool OnCharge(IXUIButton iXUIButton)
        {
            DlgTopUp.singleton.ShowCharge();
            return true;
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Calls the base first. Then, only when hiding and only if bAutoShowd is set, it sets
        /// bUserCanceled; showing the dialog, or hiding one that was not shown automatically,
        /// leaves the flag as it is.
        /// </summary>
        public override void SetVisible(bool bIsVisible)
        {

            base.SetVisible(bIsVisible);

            if (!bIsVisible && RoleJDCard.Instance.bAutoShowd)
            {
                RoleJDCard.Instance.bUserCanceled = true;
            }
        }

        protected override void RefreshImplement()
        {
            PtcG2CRes_GetJDCardInfo info = RoleJDCard.Instance.JDCardInfo;

            // Without promotion info both labels are cleared, so text from an earlier showing does
            // not stay on screen.
            if (info != null)
            {
                uiBehaviour.m_Label_Time.SetText(string.Format(LocalString.Instance.Get("JDCard_ActivityTime"),
                    RoleJDCard.Instance.strStartTime, RoleJDCard.Instance.strEndTime));
                uiBehaviour.m_Label_Rule.SetText(LocalString.Instance.Get("JDCard_ActivityRule"));
            }
            else
            {
                uiBehaviour.m_Label_Rule.SetText("");
                uiBehaviour.m_Label_Time.SetText("");
            }
         }
	}
}
