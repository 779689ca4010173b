/*
 * Shows the monthly VIP rebate notice. Every time it opens, it sets a localized description and
 * the month charge from Vip.Instance, and its Close button only hides it.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgVipFeedback : DlgBase<DlgVipFeedback, DlgVipFeedbackBehaviour>
	{
		public override string fileName { get { return "DlgVipFeedback.UI"; } }

		public override void Init( )
		{ 
		}

		public override void Reset()
		{
		}

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
		}
		
		protected override void OnShow()
		{
			uiBehaviour.m_Label_Info.SetText(LocalString.Instance.Get("Vip_MonthRebate_Description"));
			uiBehaviour.m_Label_Num.SetText(Vip.Instance.m_dwMonthCharge.ToString());
		}

		public bool OnClickButtonClose(IXUIButton iXUIButton)
		{
			SetVisible(false);
			return true;
		}
	}
}
