/*
 * Runs the buy-action-points dialog. Reset, called from Init, works out how many restores remain
 * at the current VIP level and what the next level would allow, and RefreshImplement turns those
 * numbers into text. The OK button checks locked gold, then the remaining restores, before sending
 * a buy request. Top Up switches to the VIP dialog.
 */
using Game.Common;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using Game.Data;
using client.protocol;

namespace Game.UI
{
    public class DlgApBuy : DlgBase<DlgApBuy, DlgApBuyBehaviour>
    {
        /// <summary>
        /// ApLimit of the current VIP level minus the restores already used; e.g. ApLimit 5 with 3
        /// used gives 2, and 0 or less blocks buying.
        /// </summary>
        private int m_RemainRestoreAPNum = 0;
        /// <summary>
        /// Both next-level fields at -1 mean there is no higher VIP level.
        /// </summary>
        private int m_NextLvVip = -1;
        private int m_NextLvVipRestoreAPNum = -1;
        public bool m_ShowGroupRecover = false;
        public CItemData m_RecoverItem;
        public override string fileName
        {
            get { return "DlgApBuy.UI"; }
        }

        public override void Init()
        {
            // The counts are computed here once; only Reset writes them, so they change only when
            // Reset runs again.
            Reset();
        }
        public override void Reset()
        {
            // 获取恢复体力的剩余次数
            DataVip datavip = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);

            // 剩余恢复次数 = 最大购买道具次数 - 已恢复次数
            m_RemainRestoreAPNum = datavip.ApLimit - (int)PlayerRole.Instance.RestoreActionUsedNum;

            DataVip DatavipNext = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv + 1);
            // At the top VIP level both next-level values are set to -1 and the method returns
            // early.
            if(DatavipNext==null)
            {
                m_NextLvVip = -1;
                m_NextLvVipRestoreAPNum = -1;
                return;
            }
            m_NextLvVip = DatavipNext.Level;
            m_NextLvVipRestoreAPNum = DatavipNext.ApLimit;
        }
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(
                new ButtonClickEventHandler(OnButtonOKClick));
            uiBehaviour.m_Button_No.RegisterClickEventHandler(
                new ButtonClickEventHandler(OnButtonNOClick));
            uiBehaviour.m_Button_TopUp.RegisterClickEventHandler(
                new ButtonClickEventHandler(OnButtonTopUpClick));
            
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            uiBehaviour.m_Group_ApBuy.SetVisible(true);
            uiBehaviour.m_Label_Num.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_RestoreAPNum"), m_RemainRestoreAPNum));
            // The -1 markers from Reset select the max-level text instead of the next-level offer.
            if (m_NextLvVip < 0 && m_NextLvVipRestoreAPNum < 0)
            {
                uiBehaviour.m_Label_Hint.SetText(LocalString.Instance.Get("Vip_LevelUp_ReachMaxLevel"));
            }
            else
            {
                uiBehaviour.m_Label_Hint.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_RechargeRestoreAP"), m_NextLvVip, m_NextLvVipRestoreAPNum));
            }          
        }

        private bool OnButtonOKClick(IXUIButton iButton)
        {
            // The gold check comes first, so a player short on gold sees that message even with no
            // restores left.
            if (RoleBag.Instance.LockedGold < GameConfig.Instance.GoldToBuyAP)
            {
                ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
                return true;
            }

            if (m_RemainRestoreAPNum <= 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_RestoreAP"));
                return true;
            }

            // The request carries no fields; the dialog neither lowers the count nor closes after
            // sending it.
            PtcC2GReq_ShopBuyActionPoint proto = new PtcC2GReq_ShopBuyActionPoint();
            Client.Instance.Network.Send(proto);

            return true;
        }

        private bool OnButtonNOClick(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        private bool OnButtonTopUpClick(IXUIButton iButton)
        {
            SetVisible(false);
            DlgVip.singleton.SetVisible(true);

            return true;
        }

        private bool OnButtonOK1Click(IXUIButton iButton)
        {
            RoleBag.Instance.UseItem(m_RecoverItem,1);
            return true;
        }

        private bool OnButtonNO1Click(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }
    }
}
