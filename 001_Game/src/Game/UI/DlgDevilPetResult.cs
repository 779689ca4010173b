/*
 * Result of a corpse-demon level-up ectype: the lights show a win, the award shows the exp the pet
 * gains, and a ten-second countdown sends the ectype end (3 stars on a win, 0 on a loss) on its own
 * when the player does not press the award button first.
 */
using Game.Logic;
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    public class DlgDevilPetResult : DlgBase<DlgDevilPetResult, DlgDevilPetResultBehaviour>
    {
        bool m_bSuccess = false;
        int m_iExp = 0;
        float m_fLastClickTime = 0.0f;
        float m_fTickTime = 0.0f;
        int m_iCurrentCount = 0;

        public override string fileName { get { return "dlgdevilpetresult.ui"; } }

        public void SetSuccess(bool bSuccess)
        {
            m_bSuccess = bSuccess;
        }

        public void SetExp(int iExp)
        {
            m_iExp = iExp;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Award.RegisterClickEventHandler(OnClickButtonAward);
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Sprite_light001.gameObject.SetActive(m_bSuccess);
            uiBehaviour.m_Sprite_light002.gameObject.SetActive(m_bSuccess);
            uiBehaviour.m_Static_Award.SetCaption(m_iExp.ToString());
            m_fLastClickTime = 0.0f;
            m_fTickTime = 0.0f;
            m_iCurrentCount = 10;
            uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCurrentCount));
        }

        public override void Update()
        {
            m_fTickTime += Time.deltaTime;
            if (m_fTickTime < 1.0f)
            {
                return;
            }
            m_fTickTime = 0.0f;
            m_iCurrentCount -= 1;
            if (m_iCurrentCount == 0)
            {
                OnClickButtonAward(null);
            }
            if (m_iCurrentCount < 0)
            {
                m_iCurrentCount = 0;
            }
            uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCurrentCount));
        }

        public bool OnClickButtonAward(IXUIButton button)
        {
            if (Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }
            m_fLastClickTime = Time.time;

            client.protocol.PtcC2GReq_EndSingleEctype p = new client.protocol.PtcC2GReq_EndSingleEctype();
            p.m_wEctypeID = (ushort)SingleEctype.Instance.EctypeID;
            p.m_btStar = (byte)(m_bSuccess ? 3 : 0);
            p.m_btDeadCount = (byte)Mathf.Max(0, Ectype.Instance.GetEctypeTotalReliveTime() - Ectype.Instance.ReliveTime);
            Client.Instance.Network.Send(p);
            return true;
        }
    }
}
