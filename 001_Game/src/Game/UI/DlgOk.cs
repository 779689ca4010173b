/*
 * Asks the player to type a confirmation word. Query stores a callback and shows the dialog. The
 * Ok button calls the callback with true only when the input, lower-cased, equals "ok"; any other
 * text posts a localised message instead. Both buttons close the dialog.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;    using Game.UI;
using Game.Common;
using Game.Logic;

namespace Game.UI
{
    public class DlgOk : DlgBase<DlgOk, DlgOkBehaviour>
    {
		public delegate void CallBackHandler(bool bOK);
		private CallBackHandler m_callback;

        public override string fileName
        {
            get { return "DlgOk.UI"; }
        }

		public override void Init ()
		{
		}

		public void Query(CallBackHandler callBack)
		{
			m_callback = callBack;
			SetVisible(true);
		}

        public override void Reset()
		{
		}

        public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnOkClick);
			uiBehaviour.m_Button_No.RegisterClickEventHandler(OnNoClick);
		}

		public bool OnNoClick(IXUIButton iButton)
		{
			// The No button never invokes the callback.
			SetVisible(false);
			return true;
		}

		public bool OnOkClick(IXUIButton iButton)
		{
			string strText = uiBehaviour.m_Input_Other.GetText();
			// "OK" and "Ok" pass, but " ok" with surrounding spaces fails.
			if (string.Compare(strText.ToLower(), "ok") == 0)
			{
				if (m_callback != null)
					m_callback(true);
			}
			else
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Login_Del_Invalid"));
			}

			SetVisible(false);
			return true;
		}
    }
}
