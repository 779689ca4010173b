/*
 * Drives the menu that leads to the lottery and the prize wheel. RegisterEvent wires three buttons
 * to handlers. The lottery and wheel handlers check SystemOpening before acting, and show its
 * warning if the feature is locked. Every frame, Update shows or hides m_Sprite_Lottery according
 * to RoleLottery's FreeCD flag.
 */
using Game.Common;
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
	public class DlgLotteryMain : DlgBase<DlgLotteryMain, DlgLotteryMainBehaviour>
	{
		public override string fileName
		{
			get
			{
				// This string is returned as the panel's fileName.
				return "DlgLotteryMain.UI";
			}
		}

		public override void Init()
		{
		}

		public override void Reset()
		{
		}

		/// <summary>
		/// Each handler is registered on a button from uiBehaviour, so those three button fields
		/// must already hold widgets when this runs.
		/// </summary>
		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Lottery.RegisterClickEventHandler(OnLotteryClick);
            uiBehaviour.m_Button_TurnTable.RegisterClickEventHandler(OnTurnTable);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonClose);
		}

        /// <summary>
        /// When the wheel is open, this does not show a dialog here. It calls
        /// SendMsgReqRouletteList(true) on the DlgTurnTable singleton. Like the other handlers, it
        /// returns true on both branches.
        /// </summary>
        public bool OnTurnTable(IXUIButton iButton)
        {
            if (SystemOpening.Instance.IsSystemOpen(SystemOpening.SystemName.TurnTable))
            {
                DlgBase<DlgTurnTable, DlgTurnTableBehaviour>.singleton.SendMsgReqRouletteList(true);
            }
            else
            {
                SystemOpening.Instance.ShowWarning(SystemOpening.SystemName.TurnTable);
            }

            return true;
        }

		public bool OnLotteryClick(IXUIButton iButton)
		{
            if (SystemOpening.Instance.IsSystemOpen(SystemOpening.SystemName.Lottery))
            {
                DlgBase<DlgLottery, DlgLotteryBehaviour>.singleton.ShowLottery();
            }
            else
            {
                SystemOpening.Instance.ShowWarning(SystemOpening.SystemName.Lottery);
            }

            return true;
		}

        /// <summary>
        /// The notification check runs after the panel is hidden.
        /// </summary>
        public bool OnButtonClose(IXUIButton iButton)
        {
            SetVisible(false);
            NotifyCenter.Instance.CheckNotifyItems();
            return true;
        }

        /// <summary>
        /// This leaves the sprite alone until the panel is Prepared. After that, FreeCD true makes
        /// m_Sprite_Lottery visible and false hides it, and this is re-applied on every Update
        /// call.
        /// </summary>
        void RefreshLock()
        {
            if (!Prepared)
                return;

            if (RoleLottery.Instance.FreeCD)
            {
                uiBehaviour.m_Sprite_Lottery.SetVisible(true);
            }
            else
            {
                uiBehaviour.m_Sprite_Lottery.SetVisible(false);
            }
        }

		public override void Update()
		{
            RefreshLock();
		}
	}
}
