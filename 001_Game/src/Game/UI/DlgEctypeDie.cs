/*
 * Shown when the ectype fails on the death limit: it compares the player's fight power with the
 * ectype's recommended power and counts down; at zero, or on Exit, the player leaves the ectype
 * (a single-player ectype through its own leave request, a room ectype as a finished failure).
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Common;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
	public class DlgEctypeDie : DlgBase<DlgEctypeDie, DlgEctypeDieBehaviour>
	{
		private uint m_dwMyPower = 0;
		private int m_nRecommendPower = 0;
		private float m_fEndTime = 0f;
		private bool m_bCounting = false;

		public override string fileName { get { return "dlgectypedie.ui"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Exit.RegisterClickEventHandler(OnExitClick);
		}

		public override void Reset()
		{
			m_bCounting = false;
			m_dwMyPower = 0;
			m_nRecommendPower = 0;
		}

		public void SetFightPower(uint myPower, int recommendPower, uint countDownTime)
		{
			m_dwMyPower = myPower;
			m_nRecommendPower = recommendPower;
			m_fEndTime = Time.realtimeSinceStartup + countDownTime;
			m_bCounting = true;
			if (IsVisible() && Prepared)
			{
				OnShow();
			}
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Label_MyPower.SetText(m_dwMyPower.ToString());
			uiBehaviour.m_Label_RecommendPower.SetText(m_nRecommendPower.ToString());
		}

		public override void Update()
		{
			if (!m_bCounting)
			{
				return;
			}
			float fRemain = m_fEndTime - Time.realtimeSinceStartup;
			uiBehaviour.m_Label_Time.SetText(Mathf.CeilToInt(Mathf.Max(0f, fRemain)).ToString());
			if (fRemain <= 0f)
			{
				Leave();
			}
		}

		private bool OnExitClick(IXUIButton button)
		{
			Leave();
			return true;
		}

		private void Leave()
		{
			m_bCounting = false;
			SetVisible(false);
			LeaveEctype();
		}

		// Leaves the current ectype as a finished failure; DlgEctypeTp's Leave uses it too.
		internal static void LeaveEctype()
		{
			if (Singleton<UIManager>.singleton.IsInMainCity())
			{
				return;
			}
			if (Ectype.Instance.m_bSingleEctype)
			{
				PtcC2GReq_LeaveSingleEctype ptc = new PtcC2GReq_LeaveSingleEctype();
				ptc.m_oVecMonsterDropList = new List<uint>(SingleEctype.Instance.m_PickupedDropListMonsterID.ToArray());
				ptc.m_dwDeadCount = (uint)Mathf.Max(0, Ectype.Instance.GetEctypeTotalReliveTime() - Ectype.Instance.ReliveTime);
				Client.Instance.Network.Send(ptc);
				return;
			}
			Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
			PtcC2GReq_LeaveEctype msg = new PtcC2GReq_LeaveEctype();
			msg.m_bEctypeNotFinish = false;
			Client.Instance.Network.Send(msg);
			Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
		}
	}
}
