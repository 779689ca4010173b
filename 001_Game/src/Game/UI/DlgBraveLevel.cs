/*
 * Brave level overview: the player's fight power and power rank, a notice when the power reaches
 * the next rank, and the ways to the promotion, equip-up and get-way dialogs.
 */
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgBraveLevel : DlgBase<DlgBraveLevel, DlgBraveLevelBehaviour>
    {
        public override string fileName
        {
            get { return "DlgBraveLevel.UI"; }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_Button_Promotion.RegisterClickEventHandler(OnClickPromotion);
            uiBehaviour.m_Button_EquipUp.RegisterClickEventHandler(OnClickEquipUp);
            uiBehaviour.m_Button_GetWay.RegisterClickEventHandler(OnClickGetWay);
        }

        protected override void OnShow()
        {
            DataPowerrank data = PowerRank.Instance.m_DataPowerrank;
            uiBehaviour.m_Label_RankName.SetText(data != null ? data.RankName : string.Empty);
            UpdateFightPower();
        }

        public void UpdateFightPower()
        {
            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_Label_Fighting.SetText(PlayerRole.Instance.FightPower.ToString());
                RefreshListInform();
            }
        }

        public void RefreshListInform()
        {
            if (!Prepared)
            {
                return;
            }
            DataPowerrank data = PowerRank.Instance.m_DataPowerrank;
            bool canPromote = data != null && PowerRank.Instance.BraveLevel < PowerRank.Instance.MaxBraveLevel && PlayerRole.Instance.FightPower >= data.LvUpPower;
            uiBehaviour.m_Sprite_Inform.SetVisible(canPromote);
        }

        public bool OnClickPromotion(IXUIButton button)
        {
            DlgBraveLevelPromotion.singleton.SetVisible(true);
            return true;
        }

        public bool OnClickEquipUp(IXUIButton button)
        {
            DlgBraveLevelEquipUp.singleton.SetVisible(true);
            return true;
        }

        public bool OnClickGetWay(IXUIButton button)
        {
            DlgBraveLevelGetWay.singleton.SetVisible(true);
            return true;
        }

        public bool OnClickClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
