/*
 * Award notice at the end of a festival gate won: the gate's points. The award button or any mouse
 * press (UIManager) closes it and ends the stage (as DlgCleftResult does), back to the city.
 */
using Game.Logic;
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    public class DlgActivityFestivalsFinishAward : DlgBase<DlgActivityFestivalsFinishAward, DlgActivityFestivalsFinishAwardBehaviour>
    {
        public override string fileName { get { return "dlgactivityfestivalsfinishaward.ui"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Award.RegisterClickEventHandler(OnClickButtonAward);
        }

        private int m_Integral;

        public void ShowAward(int integral)
        {
            m_Integral = integral;
            SetVisible(true);
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Label_RelicAwardInfo.SetText(string.Format(LocalString.Instance.Get("FestivalActivity_IntegralInfo"), m_Integral));
        }

        public void ProcessMousePress()
        {
            if (!IsVisible() || !Prepared)
            {
                return;
            }
            OnClickButtonAward(null);
        }

        private bool OnClickButtonAward(IXUIButton button)
        {
            SetVisible(false);
            client.protocol.PtcC2GReq_EndSingleEctype p = new client.protocol.PtcC2GReq_EndSingleEctype();
            p.m_wEctypeID = (ushort)SingleEctype.Instance.EctypeID;
            p.m_btStar = 3;
            p.m_btDeadCount = (byte)Mathf.Max(0, Ectype.Instance.GetEctypeTotalReliveTime() - Ectype.Instance.ReliveTime);
            Client.Instance.Network.Send(p);
            return true;
        }
    }
}
