/*
 * Keeps the last card-info reply from the server and decides when its dialog shows. OnJDCardInfo
 * stores the reply and hides the dialog once the card is taken or the event is closed. Update,
 * called repeatedly, opens the dialog in the main city while the event is open, unclaimed and not
 * canceled by the user.
 */
using System;

using client.protocol;

using log4net;

using Game.Data;
using Game.UI;
using Game.Common;

namespace Game.Logic
{
	class RoleJDCard
	{
		public PtcG2CRes_GetJDCardInfo JDCardInfo = new PtcG2CRes_GetJDCardInfo();
		public string strStartTime = string.Empty;
		public string strEndTime = string.Empty;
		public bool bUserCanceled;
		public bool bAutoShowd;

		private static readonly ILog m_Log = LogManager.GetLogger(typeof(RoleJDCard));

		static RoleJDCard m_Instance = new RoleJDCard();
		public static RoleJDCard Instance
		{
			get { return RoleJDCard.m_Instance; }
		}

		public void OnJDCardInfo(PtcG2CRes_GetJDCardInfo msg)
		{
			Define.GetStringFromOctets(msg.m_strBeginTime, ref strStartTime);
			Define.GetStringFromOctets(msg.m_strEndTime, ref strEndTime);

			m_Log.DebugFormat("[OnJDCardInfo]:{0} {1} {2} {3}", msg.m_btIsOpen, msg.m_dwMyAddGold, strStartTime, strEndTime);
			// Each time string is cut at its last underscore, so "A_B_C" becomes "A_B"; a string
			// without one is kept whole.
			int idx = strStartTime.LastIndexOf('_');
			if (idx >= 0)
				strStartTime = strStartTime.Substring(0, idx);
            idx = strEndTime.LastIndexOf('_');
            if (idx >= 0)
                strEndTime = strEndTime.Substring(0, idx);
			JDCardInfo = msg;

            if (JDCardInfo.m_btIsGetCard == 1 || JDCardInfo.m_btIsOpen == 0)
            {
                if (DlgJDcard.singleton.IsVisible())
                    DlgJDcard.singleton.SetVisible(false);
            }

		}

		/// <summary>
		/// Clearing bUserCanceled lets Update show the dialog on its own again.
		/// </summary>
		public void Reset()
		{
			bUserCanceled = false;
			bAutoShowd = false;
		}

		public void Release()
		{
			Reset();
		}

		public void Update()
		{
			if (JDCardInfo != null && JDCardInfo.m_btIsOpen == 1
				&& !bUserCanceled && JDCardInfo.m_btIsGetCard == 0
                && Singleton<UIManager>.singleton.IsInMainCity() && !DlgJDcard.singleton.IsVisible())
			{
				bAutoShowd = true;
				DlgJDcard.singleton.SetVisible(true);
			}
		}
	}
}
