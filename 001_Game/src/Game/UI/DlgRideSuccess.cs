/*
 * Shows the ride success popup with the current ride's power and base stats, then hides it after a
 * set time. OnShown plays any animation on the success group and refreshes. RefreshLabels stamps
 * the start time and fills the labels from RideManager's ride item and its RideConfig. Update
 * closes the panel once the duration from ClientState has passed.
 */
using Game.UI.UICommon;
using Localization;
using Platform;
using UnityEngine;
using a;

namespace Game.UI
{
	public class DlgRideSuccess : DlgBase<DlgRideSuccess, DlgRideSuccessBehaviour>
	{
		private float m_startTime;

		public override string fileName
		{
			get
			{
				return StringTable.RideSuccessFileName();
			}
		}

		public override void RegisterEvent()
		{
		}

		protected override void OnShown()
		{
			if (GetBehaviour().m_Group_Success.gameObject.animation != null)
			{
				GetBehaviour().m_Group_Success.gameObject.animation.Play();
			}
			Refresh();
		}

		protected override void RefreshLabels()
		{
			// The time is set before the early returns, so the auto-close timer restarts even when
			// there is no ride item or config.
			m_startTime = Time.time;
			if (RideManager.Instance().RideItem == null)
			{
				return;
			}
			RideConfig beastTable = ConfigManager.GetInstance().TryGet((int)RideManager.Instance().RideItem.Data.BeastID);
			if (beastTable == null)
			{
				return;
			}
			GetBehaviour().m_Label_Power.SetText(RideManager.Instance().RideItem.Power.ToString());
			GetBehaviour().m_Label_Attack.SetText(RideManager.Instance().GetHorseBaseAttr(beastTable, RideManager.AttributeKind.atk).ToString());
			// Crit damage is scaled by 0.01 before formatting. For example, a base value of 150 is
			// passed as 1.5.
			GetBehaviour().m_Label_CriticalHurt.SetText(string.Format(StringTable.ResourceString37(), RideManager.Instance().GetHorseBaseAttr(beastTable, RideManager.AttributeKind.critdmg) * 0.01f));
			GetBehaviour().m_Label_Defence.SetText(RideManager.Instance().GetHorseBaseAttr(beastTable, RideManager.AttributeKind.pdef).ToString());
			GetBehaviour().m_Label_Hit.SetText(RideManager.Instance().GetHorseBaseAttr(beastTable, RideManager.AttributeKind.hit).ToString());
			GetBehaviour().m_Label_HP.SetText(RideManager.Instance().GetHorseBaseAttr(beastTable, RideManager.AttributeKind.hp).ToString());
		}

		public override void Update()
		{
			// For example, if the labels were refreshed at 10 s and the duration is 3, the panel
			// hides on the first Update after 13 s.
			if (Time.time - m_startTime > (float)ClientState.GetInstance().GetPublicParamDuration())
			{
				SetVisible(false);
			}
		}
	}
}
