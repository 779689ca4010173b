/*
 * Shows two lines of text and reports the user's choice as a bool to one stored callback. ShowInfo
 * stores both texts and the handler before making the dialog visible, and OnShow copies the stored
 * texts into the labels. Each button calls the handler if one is set, then hides the dialog.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgEquipConfirmBox : DlgBase<DlgEquipConfirmBox, DlgEquipConfirmBoxBehaviour>
    {
        public string m_sText1 = string.Empty;
        public string m_sText2 = string.Empty;
        /// <summary>
        /// The handler is kept after the dialog hides, so a click without a new ShowInfo reuses the
        /// last one. Null is allowed and skips the call.
        /// </summary>
        public CallBackHandler m_Handler;
        public delegate void CallBackHandler(bool bOK);
        public override string fileName
        {
            get { return "DlgEquipConfirmBox.UI"; }
        }

        public override void Init()
        {
        }
        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_NoSend.RegisterClickEventHandler(OnClickButtonOk);
            uiBehaviour.m_Button_Send.RegisterClickEventHandler(OnClickButtonCancel);
        }
        protected override void OnShow()
        {
            uiBehaviour.m_LabelInfo1.SetText(m_sText1);
            uiBehaviour.m_LabelInfo2.SetText(m_sText2);
        }

        public void ShowInfo(string text1, string text2,CallBackHandler handler)
        {
            m_sText1 = text1;
            m_sText2 = text2;
            m_Handler = handler;
            this.SetVisible(true);
        }

        public bool OnClickButtonOk(IXUIButton iXUIButton)
        {
            if (m_Handler != null)
            {
                m_Handler(true);
            }
            SetVisible(false);
            return true;
        }
        public bool OnClickButtonCancel(IXUIButton iXUIButton)
        {
            if (m_Handler != null)
            {
                m_Handler(false);
            }
            SetVisible(false);
            return true;
        }
    }
}
