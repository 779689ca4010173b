/*
 * Shows the items won by a lottery draw and lets the player close the window or draw again. Each
 * of the five Show methods records in m_eMode which kind of draw produced the result, then makes
 * the window visible. Showing calls Refresh, and RefreshImplement reads the latest result from
 * RoleLottery, fills the item slots and sets the buttons for the mode. For the two paid modes,
 * GoOn starts another draw through DlgLotteryTen. Closing with Ok also stops the effects on both
 * lottery dialogs.
 */
using client.protocol;

namespace Game.UI
{
    public class DlgLotteryAward : DlgBase<DlgLotteryAward, DlgLotteryAwardBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgLotteryAward.UI";
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed slots; it gets the ten of a ten-draw, each with
            // the count label RefreshImplement writes.
            for (int i = uiBehaviour.m_Group_ItemTen.Count; i < 10; i++) uiBehaviour.m_Group_ItemTen.AddListItem().SetText(0, string.Empty);
        }

        public override void Reset()
        {
        }

        public override void SetVisible(bool bIsVisible)
        {
            base.SetVisible(bIsVisible);
        }

        public override void RegisterEvent()
        {
            // Ok closes the window, a click on an item slot shows that item's tip, and GoOn draws
            // again.
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Group_ItemTen.RegisterListOnClickEventHandler(OnItemClick);
            uiBehaviour.m_Button_GoOn.RegisterClickEventHandler(GoOn);
        }

        /// <summary>
        /// RefreshImplement stores a DataItem in each filled slot's Data, and the tip comes from
        /// looking that item up in ItemManager by its ID. Slots that were cleared have null Data
        /// and are ignored. The handler returns true either way.
        /// </summary>
        public bool OnItemClick(Game.UI.UICommon.IXUIListItem listItem)
        {
            if (null != listItem && null != listItem.Data)
            {
                DataItem dataItem = listItem.Data as DataItem;
                if (null != dataItem)
                {
                    var item = ItemManager.Instance.GetItem(dataItem.ID);
                    Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(item);
                }
            }

            return true;
        }

        /// <summary>
        /// Only PayOne and PayTen start a new draw, passing null as the button argument. In every
        /// mode the window is hidden once that call returns, so in Free, MoneyOne and MoneyTen
        /// modes this button only hides the window.
        /// </summary>
        public bool GoOn(Game.UI.UICommon.IXUIButton iButton)
        {
            if (m_eMode == Mode.PayOne)
            {
                DlgLotteryTen.singleton.OneLottery(null);
            }
            if (m_eMode == Mode.PayTen)
            {
                DlgLotteryTen.singleton.TenLottery(null);
            }

            SetVisible(false);

            return true;
        }

        /// <summary>
        /// Stops effects on both DlgLotteryTen and DlgLottery, whichever of the two started the
        /// draw.
        /// </summary>
        public bool OnClose(Game.UI.UICommon.IXUIButton iButton)
        {
            SetVisible(false);
            DlgLotteryTen.singleton.StopEffect();
            DlgLottery.singleton.StopEffect();
            return true;
        }

        /// <summary>
        /// Every Show method sets m_eMode before SetVisible, because showing runs OnShow and the
        /// refresh, which read the mode to pick the buttons and caption.
        /// </summary>
        public void ShowMoneyOneAward()
        {
            m_eMode = Mode.MoneyOne;
            SetVisible(true);
        }
        
        public void ShowMoneyTenAward()
        {
            m_eMode = Mode.MoneyTen;
            SetVisible(true);
        }

        public void ShowFreeAward()
        {
            m_eMode = Mode.Free;
            SetVisible(true);
        }

        /// <summary>
        /// The two paid entry points map to PayOne and PayTen, the only modes GoOn turns into
        /// another draw.
        /// </summary>
        public void ShowPayAward()
        {
            m_eMode = Mode.PayOne;
            SetVisible(true);
        }

        public void ShowTenPayAward()
        {
            m_eMode = Mode.PayTen;
            SetVisible(true);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            // With no result stored, the slots and buttons keep whatever the previous refresh
            // left.
            PtcG2CRes_Lottery oPtc = Game.Logic.RoleLottery.Instance.LotteryResult;
            if (oPtc == null)
            {
                return;
            }
            
            // With several items, slot i shows result item i with its count, quality and icon, and
            // slots past the end of the result are hidden. For example, with 10 slots and 3 items,
            // slots 0 to 2 are filled and slots 3 to 9 are hidden.
            if (oPtc.m_oVecItem.Count > 1)
            {
                for (int i = 0; i < uiBehaviour.m_Group_ItemTen.Count; i++)
                {
                    var t = uiBehaviour.m_Group_ItemTen.GetItemByIndex(i);
                    t.Clear();
                    t.Data = null;
                    if (oPtc != null && i < oPtc.m_oVecItem.Count)
                    {
                        t.SetVisible(true);
                        ClientItemBrief brief = oPtc.m_oVecItem[i];
                        DataItem itemData = DataItemManager.Instance.GetDataByID((int)brief.m_dwItemID);
                        t.Labels[0].SetText(brief.m_dwItemNum.ToString());
                        t.SetQuality(itemData.Quality);
                        t.SetIconTexture(itemData.IconFile);
                        t.Data = itemData;
                    }
                    else
                    {
                        t.SetVisible(false);
                    }
                }
            }
            else if (oPtc.m_oVecItem.Count == 1)
            {
                // With a single item, every slot is first hidden and cleared, then only the last
                // slot is shown with that item.
                for (int i = 0; i < uiBehaviour.m_Group_ItemTen.Count; i++)
                {
                    var t = uiBehaviour.m_Group_ItemTen.GetItemByIndex(i);
                    t.SetVisible(false);
                    t.Clear();
                    t.Data = null;
                }

                var item = uiBehaviour.m_Group_ItemTen.GetItemByIndex(uiBehaviour.m_Group_ItemTen.Count - 1);
                if (item != null)
                {
                    item.Clear();
                    item.Data = null;
                    item.SetVisible(true);
                    ClientItemBrief brief = oPtc.m_oVecItem[0];
                    DataItem itemData = DataItemManager.Instance.GetDataByID((int)brief.m_dwItemID);
                    item.Labels[0].SetText(brief.m_dwItemNum.ToString());
                    item.SetQuality(itemData.Quality);
                    item.SetIconTexture(itemData.IconFile);
                    item.Data = itemData;
                }
            }
            else
            {
                // With an empty result no slot is changed and only a localized system message
                // appears, but the buttons below are still set.
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Lottery_InvalidInfo")); 
            }

            // Free mode offers only Ok. Every other mode shows GoOn with the caption for that mode
            // and leaves Ok's visibility as it already was.
            if (m_eMode == Mode.Free)
            {
                uiBehaviour.m_Button_GoOn.SetVisible(false);
                uiBehaviour.m_Button_Ok.SetVisible(true);
            }
            else
            {
                uiBehaviour.m_Button_GoOn.SetVisible(true);

                if (m_eMode == Mode.MoneyOne)
                {
                    uiBehaviour.m_Button_GoOn.SetCaption(LocalString.Instance.Get("Lottery_MoneyOneLottery"));
                }
                if (m_eMode == Mode.MoneyTen)
                {
                    uiBehaviour.m_Button_GoOn.SetCaption(LocalString.Instance.Get("Lottery_MoneyTenLottery"));
                }
                if (m_eMode == Mode.PayOne)
                {
                    uiBehaviour.m_Button_GoOn.SetCaption(LocalString.Instance.Get("Lottery_PayOneGoOn"));
                }
                if (m_eMode == Mode.PayTen)
                {
                    uiBehaviour.m_Button_GoOn.SetCaption(LocalString.Instance.Get("Lottery_PayTenGoOn"));
                }
            }
        }

        /// <summary>
        /// Written by the Show methods. Before any of them runs it holds the enum's default, Free,
        /// its first member.
        /// </summary>
        private Mode m_eMode;

        enum Mode
        {
            Free,
            PayOne,
            PayTen,
            MoneyOne,
            MoneyTen,
        }
    }
}
