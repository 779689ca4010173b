/*
 * Shows a modal message box for world-boss events in one of two button layouts and reports the
 * player's answer through the callback stored by the chosen ShowInfo overload. Each overload
 * records the text, the callback and an optional attached object or number, picks which button
 * group to show, then calls SetVisible(true), and OnShow copies that stored state into the
 * widgets. The buttons wired in RegisterEvent invoke the stored callbacks and then hide the box,
 * and hiding always clears all four callbacks.
 */
using UnityEngine;
using TelneTro.Data.ActivityPvP;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgWorldBossConfirmBox : DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>
	{	
		public delegate void CallBackHandler(bool bOK);
		public delegate void CallBackHandler2(bool bOK, object obj);
		public delegate void CallBackHandler3(bool bOK, ulong val);
		public delegate void CallBackHandler4();

		public CallBackHandler m_Handler = null;
		public CallBackHandler2 m_Handler2 = null;
		public CallBackHandler3 m_Handler3 = null;
		public CallBackHandler4 m_Handler4 = null;

		private string m_sInfo;
		private bool m_bShowGroupButton1;
		private bool m_bShowGroupButton2;
		/// <summary>
		/// Caption for the OK label. It is set only by the two overloads that show the first button
		/// group.
		/// </summary>
		private string m_ButtonOkText = string.Empty;	//"确定"的按钮

		/// <summary>
		/// Handed back unchanged to a CallBackHandler2 callback; m_AttVal plays the same role for
		/// CallBackHandler3.
		/// </summary>
		private object m_AttachedObj;
		private ulong m_AttVal;

		public override string fileName
		{
			get
			{
				return "DlgWorldBossConfirmBox.UI";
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
			uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnClickButtonOk);
			uiBehaviour.m_Button_Ok2.RegisterClickEventHandler(OnClickButtonOk2);
			uiBehaviour.m_Button_No2.RegisterClickEventHandler(OnClickButtonNo2);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Label_Ok.SetText(m_ButtonOkText);
			uiBehaviour.m_LabelInfo1.SetText(m_sInfo);
			uiBehaviour.m_Group_Button.gameObject.SetActive(m_bShowGroupButton1);
			uiBehaviour.m_Group_Button2.gameObject.SetActive(m_bShowGroupButton2);
		}

		/// <summary>
		/// Hiding nulls every callback before the base class hides the panel, so a handler from an
		/// earlier showing is not reused by a later one.
		/// </summary>
		public override void SetVisible(bool bv)
		{
			if (!bv)
			{
				m_Handler = null;
				m_Handler2 = null;
				m_Handler3 = null;
				m_Handler4 = null;
			}
			base.SetVisible(bv);
		}
		public void ShowInfo(string info)
		{
			// Uses the localized OK text as the caption and stores no callback, so the OK button
			// only closes the box.
			m_ButtonOkText = LocalString.Instance.Get("LocalName_OK");
			m_AttachedObj = null;
			m_sInfo = info;
			m_Handler = null;
			m_Handler2 = null;
			m_bShowGroupButton1 = true;
			m_bShowGroupButton2 = false;
			SetVisible(true);
		}
		/// <summary>
		/// The caller supplies the caption, and only m_Handler4 is stored; OnClickButtonOk is what
		/// fires it.
		/// </summary>
		public void ShowInfo(string info, CallBackHandler4 handler, string sBtnText)
		{
			m_ButtonOkText = sBtnText;
			m_Handler4 = handler;
			m_sInfo = info;
			m_bShowGroupButton1 = true;
			m_bShowGroupButton2 = false;
			SetVisible(true);
		}
		public void ShowInfo(string info, CallBackHandler handler)
		{
			m_AttachedObj = null;
			m_sInfo = info;
			m_Handler = handler;
			m_Handler2 = null;
			m_bShowGroupButton1 = false;
			m_bShowGroupButton2 = true;
			SetVisible(true);
		}

		public void ShowInfo(string info, CallBackHandler2 handler, object obj)
		{
			m_AttachedObj = obj;
			m_sInfo = info;
			m_Handler = null;
			m_Handler2 = handler;
			m_bShowGroupButton1 = false;
			m_bShowGroupButton2 = true;
			SetVisible(true);
		}
		public void ShowInfo(string info, CallBackHandler3 handler, ulong val)
		{
			m_AttVal = val;
			m_AttachedObj = null;
			m_sInfo = info;
			m_Handler = null;
			m_Handler2 = null;
			m_Handler3 = handler;
			m_bShowGroupButton1 = false;
			m_bShowGroupButton2 = true;
			SetVisible(true);
		}
		

		public bool OnClickButtonOk(IXUIButton iXUIButton)
		{
			if(m_Handler4 != null)
			{
				m_Handler4();
			}
			SetVisible(false);
			return true;
		}

		/// <summary>
		/// Reports true to every stored yes/no callback, passing the attached object or value,
		/// before hiding. The callbacks must run first because SetVisible(false) nulls them.
		/// </summary>
		public bool OnClickButtonOk2(IXUIButton iXUIButton)
		{
			if (m_Handler != null)
			{
				m_Handler(true);
			}
			if (m_Handler2 != null)
			{
				m_Handler2(true, m_AttachedObj);
			}
			if (m_Handler3 != null)
			{
				m_Handler3(true, m_AttVal);
			}
			SetVisible(false);
			return true;
		}

		/// <summary>
		/// No and Close behave the same way: they report false to m_Handler, m_Handler2 and
		/// m_Handler3, then hide the box.
		/// </summary>
		public bool OnClickButtonNo2(IXUIButton iXUIButton)
		{
			if (m_Handler != null)
			{
				m_Handler(false);
			}
			if (m_Handler2 != null)
			{
				m_Handler2(false, m_AttachedObj);
			}
			if (m_Handler3 != null)
			{
				m_Handler3(false, m_AttVal);
			}
			SetVisible(false);
			return true;
		}

		public bool OnClickButtonClose(IXUIButton iXUIButton)
		{
			return OnClickButtonNo2(iXUIButton);
		}
	}
}
