/*
 * Runs the VIP purchase dialog over the DlgVipBuyBehaviour panel, which is reached through
 * ShowDpad. Showing the dialog and clicking any tier checkbox both call Refresh. OnRefresh fills
 * the gift list, makes sure one tier is checked, shows that tier's price and time, and enables the
 * claim button according to VipService. A purchase takes two steps: the buy click opens an
 * OK/Cancel box carrying the chosen HeadState as user data, and OnMsgBoxConfirm sends the request
 * only on Confirm. Clicking a gift hands its list item to TipManager.
 */
using Catalog;
using Codes;
using Core;
using Flags;
using Game.UI.UICommon;
using Localization;
using Platform;
using Services;
using UnityEngine;

namespace Game.UI
{
    public class DlgVipBuy : DlgBase<DlgVipBuy, DlgVipBuyBehaviour>
    {

        public override string fileName
        {
            get
            {
                // The layout name comes from the string table rather than a literal.
                return StringTable.CachedString3286();
            }
        }
        protected override void OnShow()
        {
            Refresh();
        }


        protected override void OnRefresh()
        {

            // Gifts always come from the level 3 VIP row, whichever tier box is checked. Switching
            // tiers changes the price and time, but not the gift list.
            Vip.C_VIP_Item cur_vipItem = Vip.C_VIP_Table.Instance().GetLvVipItem(3);
            if (cur_vipItem != null)
            {
                // The loop stops at the shortest of three lengths: list slots, gift ids and gift
                // counts. For example, 5 slots with 3 ids and 4 counts fill only slots 0 to 2. A
                // missing slot or an id that ItemManager cannot find also ends the loop, and later
                // slots are left as they were.
                for (int i = 0; i < GetBehaviour().m_List_Prize.Count; i++) 
                {
                    if(i >= cur_vipItem.BuyGift().Length || i >= cur_vipItem.BuyGiftCount().Length)
                        break;
                    IXUIListItem it = GetBehaviour().m_List_Prize.GetItemByIndex(i);
                    if (it == null) 
                        break;
                    ItemData itemdata = global::Catalog.ItemManager.Instance().Find(cur_vipItem.BuyGift()[i]);
                    if (itemdata == null) 
                        break;
                    it.SetIconTexture(itemdata.Source().IconAsset());
                    it.SetText(StringTable.CachedString2219(), cur_vipItem.BuyGiftCount()[i].ToString());
                    it.Data = itemdata;
                    it.DataType = 1;
                   
                }
            }
            // When no box is checked, box 3 is checked here, so the chain below always picks a
            // tier.
            if (!GetBehaviour().m_Checkbox1.bChecked && 
                !GetBehaviour().m_Checkbox2.bChecked && 
                !GetBehaviour().m_Checkbox3.bChecked) 
            {
                GetBehaviour().m_Checkbox3.bChecked = true;
            }
            Vip.C_VIP_Item item= null;
            // If several boxes are checked, the first one wins. Boxes 1, 2 and 3 map to VIP levels
            // 1, 2 and 3.
            if (GetBehaviour().m_Checkbox1.bChecked)
                item = Vip.C_VIP_Table.Instance().GetLvVipItem(1);
            else if(GetBehaviour().m_Checkbox2.bChecked)
                item = Vip.C_VIP_Table.Instance().GetLvVipItem(2);
            else if(GetBehaviour().m_Checkbox3.bChecked)
                item = Vip.C_VIP_Table.Instance().GetLvVipItem(3);
            
            
            // When the chosen level has no table row, the price and time labels keep their
            // previous text.
            if (item != null)
            {
                GetBehaviour().m_Label_Infor2.SetText( item.Price());
                GetBehaviour().m_Label_Vip_tip.SetText( item.Time().ToString());

            }
         
            GetBehaviour().m_Button_Get.SetEnable(global::B.VipService.Instance().CanGetDailyAward(PeriodActivityType.vipDiamond));

        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Buy.RegisterClickEventHandler(OnClickBuyBtn);
            GetBehaviour().m_Button_Get.RegisterClickEventHandler(OnClickGetBtn);
            GetBehaviour().m_List_Prize.RegisterListOnClickEventHandler(OnClickListItem);
            GetBehaviour().m_Checkbox1.RegisterOnClickEventHandler(OnClickChangeType);
            GetBehaviour().m_Checkbox2.RegisterOnClickEventHandler(OnClickChangeType);
            GetBehaviour().m_Checkbox3.RegisterOnClickEventHandler(OnClickChangeType);
        }

        /// <summary>
        /// Uses the same first-wins order as OnRefresh: box 1 maps to WEEK, box 2 to MON and box 3
        /// to MONTH. If no box is checked, NONE is sent. Nothing is requested here; the tier only
        /// travels as the message box's user data.
        /// </summary>
        private bool OnClickBuyBtn(IXUIButton sender)
        {
	        string content = NetworkManager.Instance().GetDictionaryString(StringTable.CachedString3287());
	        HeadState _buytype=HeadState.NONE;
	        if (GetBehaviour().m_Checkbox1.bChecked)
		        _buytype = HeadState.WEEK;
	        else if (GetBehaviour().m_Checkbox2.bChecked)
		        _buytype = HeadState.MON;
	        else if (GetBehaviour().m_Checkbox3.bChecked)
		        _buytype = HeadState.MONTH;
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.DoModal(content, string.Empty, Dlg_MessageBox.MessageBoxType.OKCancel, null, null, null, null, new Dlg_MessageBox.CallBackEventHandler(OnMsgBoxConfirm), 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, _buytype);
            return true;
        }
        private void OnMsgBoxConfirm(Dlg_MessageBox.MessageBoxReturn returnCode,object userData)
        {
            if (returnCode == Dlg_MessageBox.MessageBoxReturn.Confirm)
            {
                // userData is the boxed HeadState handed to DoModal. Unboxing throws if it is null
                // or any other type.
                HeadState _buytype = (HeadState)userData;
                global::B.VipService.Instance().RequestBuyVipMembership(_buytype);
            }
           
        }
        /// <summary>
        /// The claim request is sent straight away, with no confirmation. This handler does not
        /// refresh the dialog.
        /// </summary>
        private bool OnClickGetBtn(IXUIButton sender)
        {
            global::B.VipService.Instance().RequestAwardPeriodActivity(PeriodActivityType.vipDiamond);
            return true;
        }

        /// <summary>
        /// Checking and unchecking both redraw the dialog. Unchecking the last box lets OnRefresh
        /// check box 3 again.
        /// </summary>
        private bool OnClickChangeType(IXUICheckBox ck) 
        {
            Refresh();
            return true;
        }



        private bool OnClickListItem(IXUIListItem item)
        {
            if (item == null)
            {
                return true;
            }
            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);
            return true;
        }

     

    }
}
