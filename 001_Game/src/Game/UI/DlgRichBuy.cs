/*
 * Purchase dialog that BUT_Dice_OnClick in DlgRich opens when no points remain and auto is off. OK
 * buys one dice count through PlayerData, saves the checkbox as the auto flag and closes. Cancel
 * closes without saving the checkbox.
 */
using Game.Logic;
using Game.UI.UICommon;
using Game.Data;
using DataTable;
using App.Tiles;

namespace Game.UI
{
    /*
     * 购买骰子次数
     */
    public class DlgRichBuy : DlgBase<DlgRichBuy, DlgRichBuyBehaviour>
    {
        public override string fileName
        {
            get
            {
                return DlgRichBuyDefine.sStrDlgRichBuyPath;
            }
        }

        protected override void RefreshView()
        {
            // Resets the checkbox from the stored flag on each refresh, so a change that was
            // cancelled does not carry over.
            behaviour.m_Checkbox_Auto.bChecked = PlayerData.instance.GetAuto();
        }

        public override void RegisterEvent()
        {
            behaviour.m_Button_Ok.RegisterClickEventHandler(BUT_Ok_OnClick);
            behaviour.m_Button_Cancel.RegisterClickEventHandler(BUT_Cancel_OnClick);
        }

        private bool BUT_Ok_OnClick(IXUIButton button)
        {
            // Buys first, then saves the flag. The roll itself is not started here, so the player
            // presses the dice button again.
            PlayerData.instance.BuyCountDice(1);
            PlayerData.instance.SetAuto(behaviour.m_Checkbox_Auto.bChecked);

            SetVisible(false);
            return true;
        }

        private bool BUT_Cancel_OnClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
