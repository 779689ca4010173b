/*
 * The endless tower's offer box. ShowDelay offers extra time for money (10 s button) or gold
 * (30 s button); ShowRevive offers a revive. Each offer stands for its configured show time,
 * measured in real time; time the game spent force-paused is added back by IncDelayQueryTime.
 * When the time is up the offer counts as declined.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
	public class DlgEndlessTowerDelayed : DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>
	{
		private bool m_bRevive = false;
		private bool m_bCounting = false;
		private float m_fBeginTime = 0f;
		private float m_fShowTime = 0f;

		public override string fileName { get { return "DlgEndlessTowerDelayed.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_10S.RegisterClickEventHandler(OnDelayLowClick);
			uiBehaviour.m_Button_30S.RegisterClickEventHandler(OnDelayHighClick);
			uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnCancelClick);
			uiBehaviour.m_Button_Revive.RegisterClickEventHandler(OnReviveClick);
			uiBehaviour.m_Button_Cancel2.RegisterClickEventHandler(OnCancelClick);
		}

		public void ShowDelay()
		{
			Begin(false, GameConfig.Instance.DelayShowTime);
		}

		public void ShowRevive()
		{
			Begin(true, GameConfig.Instance.DlgReviveShowTime);
		}

		public void StopShow()
		{
			m_bCounting = false;
			SetVisible(false);
		}

		public void Close()
		{
			StopShow();
		}

		public void IncDelayQueryTime(float deltaTime)
		{
			m_fBeginTime += deltaTime;
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Group_Times.SetVisible(!m_bRevive);
			uiBehaviour.m_Group_Revive.SetVisible(m_bRevive);
			uiBehaviour.m_Label_MoneyTimes.SetText(GameConfig.Instance.DelayTime1.ToString());
			uiBehaviour.m_Label_GoldTimes.SetText(GameConfig.Instance.DelayTime2.ToString());
			uiBehaviour.m_Label_Money.SetText(GameConfig.Instance.DelayCost1.ToString());
			uiBehaviour.m_Label_Gold.SetText(GameConfig.Instance.DelayCost2.ToString());
			uiBehaviour.m_Button_10S.SetEnable(EndlessTower.Instance.CheckCanLowDelay());
			uiBehaviour.m_Button_30S.SetEnable(EndlessTower.Instance.CheckCanHighDelay());
		}

		public override void Update()
		{
			if (!m_bCounting)
			{
				return;
			}
			float fRemain = m_fShowTime - (Time.realtimeSinceStartup - m_fBeginTime);
			uiBehaviour.m_Completeness.value = m_fShowTime > 0f ? Mathf.Clamp01(fRemain / m_fShowTime) : 0f;
			if (fRemain <= 0f)
			{
				Decline();
			}
		}

		private void Begin(bool bRevive, float fShowTime)
		{
			m_bRevive = bRevive;
			m_fShowTime = fShowTime;
			m_fBeginTime = Time.realtimeSinceStartup;
			m_bCounting = true;
			if (IsVisible() && Prepared)
			{
				OnShow();
			}
			else
			{
				SetVisible(true);
			}
		}

		private void Decline()
		{
			bool bRevive = m_bRevive;
			StopShow();
			if (bRevive)
			{
				EndlessTower.Instance.SendReqForCanceRelife();
			}
			else
			{
				EndlessTower.Instance.SendNtfForGiveUp();
			}
		}

		private bool OnDelayLowClick(IXUIButton button)
		{
			StopShow();
			EndlessTower.Instance.SendDelayLow();
			return true;
		}

		private bool OnDelayHighClick(IXUIButton button)
		{
			StopShow();
			EndlessTower.Instance.SendDelayHigh();
			return true;
		}

		private bool OnReviveClick(IXUIButton button)
		{
			StopShow();
			EndlessTower.Instance.SendRelife();
			return true;
		}

		private bool OnCancelClick(IXUIButton button)
		{
			Decline();
			return true;
		}
	}
}
