/*
 * Runs the black-market exchange dialog. ShowDlg stores the exchange record and opens the window.
 * OnShow then picks the goods for the player's profession, shows the token icon and works out how
 * many units the held tokens cover. A number-input dialog, bounded by that maximum, sets the
 * quantity and the token price label. Buy sends the goods ID with the chosen quantity and closes
 * the window.
 */
using Common;
using Common.UI;
using EntityDefine;
using Fsm;
using GameCore;
using GameCore.Def;
using GameData;
using Game.Common;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using InfoDefine;
using Loader;
using PDUIDefine;
using Property;
using Sprite.EntitySprite;
using Sprite.SpriteData;
using UnityEngine;
using client.protocol;
using ProtoBuf;

namespace Game.UI
{
    /// <summary>
    /// 小黑市购买
    /// </summary>
    public class DlgBlackMarketBuy : DlgBase<DlgBlackMarketBuy, DlgShopBuyBehaviour>
    {
        #region 属性
        public override string fileName
        {
            get { return "DlgShopBuy.UI"; }
        }

        /// <summary>
        /// Exchange record set by ShowDlg and read by OnShow and SetInputNum, so ShowDlg has to run
        /// before the window shows.
        /// </summary>
        private DataExchange m_DataExchange;//兑换信息        
        private uint m_Count = 0;//输入的购买兑换数量
        private uint m_MaxCount = 0;//最大购买兑换数量
        #endregion

        #region 响应
        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Buy.RegisterClickEventHandler(OnClickButtonBuy);
            uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnClickButtonCancel);
            uiBehaviour.m_Input.RegisterClickEventHandler(OnClickInputNum);
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Button_Buy.SetEnable(true);

            //始终不可见
            uiBehaviour.m_Sprite_Gold.gameObject.SetActive(false);//绑定钻石
            uiBehaviour.m_Sprite_Money.gameObject.SetActive(false);//金钱
            uiBehaviour.m_Sprite_UnblockGold.gameObject.SetActive(false);//冻结钻石

            //可见
            uiBehaviour.m_Texture_Currency.gameObject.SetActive(true);//兑换碎片的ICON

            //赋予物品的图标和名字 PlayerRole.Instance.Profession ==》职业
            int goodsId = m_DataExchange.GoodsId[0];
            // GoodsId is indexed by profession starting at 1, so profession 2 selects GoodsId[1].
            // A profession beyond the list falls back to GoodsId[0].
            if (PlayerRole.Instance.Profession <= m_DataExchange.GoodsId.Count)
            {
                goodsId = m_DataExchange.GoodsId[PlayerRole.Instance.Profession - 1];
            }
            Item item = ItemManager.Instance.GetItem(goodsId);
            if (null != item)
            {
                uiBehaviour.m_Text_Item.SetTexture(item.Base.IconFile);
                uiBehaviour.m_Label_Item.SetText(item.Base.ItemName);
            }          
            //赋予兑换碎片的图标
            Item item2 = ItemManager.Instance.GetItem(m_DataExchange.TokenId);
            if (null != item2)
            {
                uiBehaviour.m_Texture_Currency.SetTexture(item2.Base.IconFile);
            }

            //赋予兑换需要的碎片数量
            if (m_DataExchange.TokenNum != 0)
            {
                // Units the held tokens can buy, rounded down: 25 tokens at 10 each gives 2. The
                // value is at least 1, so the input range stays valid even with too few tokens.
                m_MaxCount = (uint)(DlgBlackMarket.singleton.GetItemCount(m_DataExchange.TokenId) / (ulong)m_DataExchange.TokenNum);
                if (0 == m_MaxCount)
                    m_MaxCount = 1;
            }        
            SetInputNum(1);

            //赋予玩家金钱 钻石  绑钻的值
            uiBehaviour.m_Label_Money.SetText(Logic.RoleBag.Instance.Money.ToString());
            uiBehaviour.m_Label_Gold.SetText(Logic.RoleBag.Instance.Gold.ToString());
            uiBehaviour.m_Label_RedGold.SetText(Logic.RoleBag.Instance.LockedGold.ToString());
        }
        #endregion

        #region 按钮响应
        /// <summary>
        /// Sends the profession's goods ID with the current quantity, then closes the window
        /// whether or not a record was set; the result comes from the server.
        /// </summary>
        public bool OnClickButtonBuy(IXUIButton iXUIButton)
        {
            if (m_DataExchange != null)
            {
                int goodsId = m_DataExchange.GoodsId[0];
                if (PlayerRole.Instance.Profession <= m_DataExchange.GoodsId.Count)
                {
                    goodsId = m_DataExchange.GoodsId[PlayerRole.Instance.Profession - 1];
                }
                Logic.Exchange.Instance.SendMsgReqExchange(goodsId,m_Count);                
            }
            SetVisible(false);
            return true;
        }

        public bool OnClickButtonCancel(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }
        #endregion

        #region 公共接口
        /// <summary>
        /// Used both as the DlgInputNumber callback and for the starting value. It stores the
        /// quantity and shows the total token price: 10 tokens per unit times 3 gives 30.
        /// </summary>
        public void SetInputNum(uint count)
        {
            m_Count = count;
            uiBehaviour.m_Input.SetCaption(m_Count.ToString());
            uiBehaviour.m_Label_PriceNum.SetText((m_DataExchange.TokenNum * (int)m_Count).ToString());
        }

        public bool OnClickInputNum(IXUIButton iXUIButton)
        {
            // The input is bounded to 1..m_MaxCount.
            DlgInputNumber.singleton.Show(SetInputNum, 1, m_MaxCount);
            return true;
        }

        /// <summary>
        /// 显示这个界面
        /// </summary>
        public void ShowDlg(DataExchange dataExchange )
        {
            // A null record is ignored and the window stays as it is.
            if(null == dataExchange)
                return;
            m_DataExchange = dataExchange;
            SetVisible(true);
        }
        #endregion
    }
}
