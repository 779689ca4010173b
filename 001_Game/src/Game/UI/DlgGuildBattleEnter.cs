/*
 * Lets the player pick one of two battle sides before entering. Checking a side box stores that
 * side in _rabSide, and OnShow sets both boxes to match the stored side. OK sends ReqGuildRabInter
 * with the side only when the player's guild is the commander guild. Otherwise it shows a fly-text
 * notice and keeps the dialog open.
 */
using UnityEngine;
using Game.UI.UICommon;
using Network;
using App.Tiles;
using Codes;
using Flags;
using Gameplay;

namespace Game.UI
{
    public class DlgGuildBattleEnter : DlgBase<DlgGuildBattleEnter, DlgGuildBattleEnterBehaviour>
    {
        /// <summary>
        /// Defaults to Side1 and is kept between openings, so reopening shows the last side chosen.
        /// </summary>
        private CampType _rabSide = CampType.Side1;

        public override string fileName
        {
            get
            {
                return "GuildSystem/DlgGuildBattleEnter";
            }
        }

        public override void RegisterEvent()
        {
            // Each handler sets its side without looking at the box's checked state, so whichever
            // box fired last decides the side.
            this.GetBehaviour().m_Checkbox_Side1.RegisterOnCheckEventHandler(OnCheckSideMoFaButton);
            this.GetBehaviour().m_Checkbox_Side2.RegisterOnCheckEventHandler(OnCheckSideModaoButton);
            this.GetBehaviour().m_Button_OK.RegisterClickEventHandler(OnConfirm);
            this.GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnCancel);
        }

        protected override void OnShow()
        {
            this.GetBehaviour().m_Checkbox_Side1.bChecked = (_rabSide == CampType.Side1);
            this.GetBehaviour().m_Checkbox_Side2.bChecked = (_rabSide == CampType.Side2);
        }

        private bool OnCheckSideMoFaButton(IXUICheckBox checkBox)
        {
            _rabSide = CampType.Side1;
            return true;
        }

        private bool OnCheckSideModaoButton(IXUICheckBox checkBox)
        {
            _rabSide = CampType.Side2;
            return true;
        }

        private bool OnConfirm(IXUIButton btn)
        {
            // The local player's guild id is compared with the commander guild id from
            // GuildBattleManager. Only on a match is the request sent and the dialog hidden.
            if (GuildBattleManager.GetInstance().GetCommanderGuildId() == GameContext.GetInstance().GetGuildId())
            {
                GuildBattleManager.GetInstance().ReqGuildRabInter(_rabSide);
                SetVisible(false);
            }
            else
            {
                DlgFlyText.singleton.ShowSystemInfo(NetworkManager.GetInstance().GetDefineString("GuildBattle_Check_ZhuJunEnter"));
            }
            return true;
        }

        private bool OnCancel(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }
    }
}
