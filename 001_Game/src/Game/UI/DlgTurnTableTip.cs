/*
 * Shows a popup with a title and content. ShowTip stores both strings and makes the dialog
 * visible, and OnShow writes the last stored strings into the two labels.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgTurnTableTip: DlgBase<DlgTurnTableTip, DlgTurnTableTipBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgTurnTableTip.UI";
            }
        }

        private string m_sTitle;
        private string m_sContent;

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Label_Title.SetText(m_sTitle);
            uiBehaviour.m_Label_Content.SetText(m_sContent);
        }

        /// <summary>
        /// The strings are assigned before SetVisible, so they are already in place whenever OnShow
        /// fills the labels.
        /// </summary>
        public void ShowTip(string title, string content)
        {
           
            m_sContent = content;
            m_sTitle = title;
            SetVisible(true);
		}
    }
}
