/*
 * Small dialog for buying extra arena attempts. OnRefresh derives how many purchases remain from
 * ArenaManager's m_BuyNumber, then enables the one, five and all buttons and shows their prices.
 * Each buy button sends SendBuyTimesRequest with its count and closes the dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using Localization;
using App.Tiles;

namespace Game.UI
{
    public class DlgArenaOffLineBuy : DlgBase<DlgArenaOffLineBuy, DlgArenaOffLineBuyBehaviour>
    {
        private const int BUY_ONE_TIMES = 1;
        private const int BUY_FIVE_TIMES = 5;

        public override string fileName
        {
            get { return StringTable.CachedString2248();} 
        }
 

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// currbuyNumber is m_BuyNumber minus 10, and 10 - currbuyNumber is the count still allowed
        /// before reaching 20. Example: with 14 bought, currbuyNumber is 4; buy one stays enabled,
        /// buy five stays enabled since 4 &lt;= 5, and buy all is priced for 6.
        /// </summary>
        protected override void OnRefresh()
        {
            int currbuyNumber = (int)ArenaManager.singleton.m_BuyNumber - 10;

            GetBehaviour().m_Button_BuyOne.SetEnable(currbuyNumber < 10);
            GetBehaviour().m_Button_BuyFive.SetEnable(currbuyNumber <= BUY_FIVE_TIMES);
            GetBehaviour().m_Button_BuyAll.SetEnable(currbuyNumber < 10);

            GetBehaviour().m_Label_Price1.SetText(ArenaManager.singleton.GetBuyPrice(BUY_ONE_TIMES).ToString());
            GetBehaviour().m_Label_Price2.SetText(ArenaManager.singleton.GetBuyPrice(BUY_FIVE_TIMES).ToString());
            GetBehaviour().m_Label_Price3.SetText(ArenaManager.singleton.GetBuyPrice(10-currbuyNumber).ToString());
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(CloseBtnClick);
			GetBehaviour().m_Button_BuyOne.RegisterClickEventHandler(BuyOneBtnClick);
			GetBehaviour().m_Button_BuyFive.RegisterClickEventHandler(BuyFiveBtnClick);
			GetBehaviour().m_Button_BuyAll.RegisterClickEventHandler(BuyAllBtnClick);
        }

        bool CloseBtnClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
		}

		bool BuyOneBtnClick(IXUIButton button)
		{
            ArenaManager.singleton.SendBuyTimesRequest(BUY_ONE_TIMES);
            SetVisible(false);
            return true;
		}

		bool BuyFiveBtnClick(IXUIButton button)
		{
            ArenaManager.singleton.SendBuyTimesRequest(BUY_FIVE_TIMES);
            SetVisible(false);
			return true;
		}

		/// <summary>
		/// Recomputes the remaining count at click time, so it follows m_BuyNumber even if it
		/// changed since OnRefresh.
		/// </summary>
		bool BuyAllBtnClick(IXUIButton button)
		{
            int currbuyNumber = (int)ArenaManager.singleton.m_BuyNumber - 10;

            ArenaManager.singleton.SendBuyTimesRequest(10 - currbuyNumber);
            SetVisible(false);
            return true;
		}
    }
}
