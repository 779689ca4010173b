/*
 * Shows a one-slot reward dialog for invite-code data. RegisterEvent makes both the close and OK
 * buttons hide the dialog, and makes the item slot show an item tip. Each time the dialog is
 * shown, the refresh fills the slot from the first invite-code record. The refresh also stores the
 * matching item in awardItem, which the slot's click handler then reads.
 */
using Game;
using Game.Common;
using Game.Data;
using Game.UI.UICommon;
namespace Game.UI
{
    public class DlgGetAward : DlgBase<DlgGetAward, DlgGetAwardBehaviour>
    {
		/// <summary>
		/// Holds the item that the last refresh looked up. It stays null until a refresh finds a
		/// non-zero reward, and while it is null, clicking the slot does nothing.
		/// </summary>
		DataItem awardItem;
        public override string fileName
        {
            get { return "DlgGetAward.UI"; }
        }
        public override void Init()
        {
        }
        public override void Reset()
        {
        }
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Item00.RegisterClickEventHandler(OnItemClick);
        }

        protected bool OnItemClick(IXUIButton iButton)
        {
            if (awardItem!=null){
                // Looks up the item's table row by the ID from the item data, so the tip shows the
                // table entry and not the data object.
                Item csv = ItemManager.Instance.GetItem(awardItem.ID);
                Singleton<TipManager>.singleton.ShowTipForItemCsv(csv);
            }
            return true;
        }
        protected override void OnShow()
        {
            Refresh();
        }

        private bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }
        protected override void RefreshImplement()
        {
            // 只能获取一个！
            if (DataInvitecodeManager.Instance.DataList.Count > 0)
            {
                DataInvitecode data = DataInvitecodeManager.Instance.DataList[0];
                if (data != null)
                {
                    // These three checks do not exclude each other, and each one overwrites the
                    // slot. With Money=100 and Gold=50, the slot ends up showing 50 with the
                    // diamond item's icon. A non-zero ItemID takes precedence over both.
                    if (data.Money > 0)
                    {
                        awardItem = DataItemManager.Instance.GetDataByID(Define.MoneyItemID);
                        if (awardItem != null)
                        {
                            uiBehaviour.m_Label_0Num.SetText(data.Money.ToString());
                            uiBehaviour.m_Text_Icon.SetTexture(awardItem.IconFile);
                            uiBehaviour.m_Sprite_Quality.SetSprite(Function.GetQualitySprite(awardItem.Quality));
                        }
                    }
                    if (data.Gold > 0)
                    {
                        awardItem = DataItemManager.Instance.GetDataByID(Define.DiamondItemID);
                        if (awardItem != null)
                        {
                            uiBehaviour.m_Label_0Num.SetText(data.Gold.ToString());
                            uiBehaviour.m_Text_Icon.SetTexture(awardItem.IconFile);
                            uiBehaviour.m_Sprite_Quality.SetSprite(Function.GetQualitySprite(awardItem.Quality));
                        }
                    }
                    if (data.ItemID > 0)
                    {
                        // awardItem is assigned before the null check, so a failed lookup leaves
                        // it null even if an earlier block had filled the slot.
                        awardItem = DataItemManager.Instance.GetDataByID(data.ItemID);
                        if (awardItem != null)
                        {
                            uiBehaviour.m_Label_0Num.SetText(data.ItemNum.ToString());
                            uiBehaviour.m_Text_Icon.SetTexture(awardItem.IconFile);
                            uiBehaviour.m_Sprite_Quality.SetSprite(Function.GetQualitySprite(awardItem.Quality));
                        }
                    }
                }

            }
        }
    }
}
