/*
 * Shows the player's guild donation options and sends donation requests. Each button calls
 * SendReqForGuildDonate with a donate type. RefreshImplement reads the player's and the guild's
 * info from RoleGuild, plus one donation table row for each type, to fill the cost, reward and
 * remaining-count labels. Nothing is drawn until the player's guild info exists.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
    public class DlgGuildDonate : DlgBase<DlgGuildDonate, DlgGuildDonateBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgGuildDonate.UI";
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Diamond.RegisterClickEventHandler(OnDonateDiamondClick);
            uiBehaviour.m_Button_Money.RegisterClickEventHandler(OnDonateMoneyndClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
        }

        bool OnClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return false;
        }

        /// <summary>
        /// The diamond button sends the GOLD donate type, the same type whose table row fills the
        /// diamond column in RefreshImplement.
        /// </summary>
        bool OnDonateDiamondClick(IXUIButton iXUIButton)
        {
            RoleGuild.Instance.SendReqForGuildDonate((byte)GuildDonateType.GUILD_DONATETYPE_GOLD);
            return false;
        }
        bool OnDonateMoneyndClick(IXUIButton iXUIButton)
        {
            RoleGuild.Instance.SendReqForGuildDonate((byte)GuildDonateType.GUILD_DONATETYPE_MONEY);
            return false;
        }

        protected override void RefreshImplement()
        {
            PlayerGuildInfo player = RoleGuild.Instance.PlayerGuildInfo;
            PtcG2CRes_GuildInfo my = RoleGuild.Instance.MyGuildInfo;

            // Without the player's guild info the method returns early and the labels keep their
            // previous text.
            if (player == null)
            {
                return;
            }
            // Rows are looked up by donate type; if a row is missing, that column's labels are
            // left untouched.
            DataGuilddonate data_money = DataGuilddonateManager.Instance.GetDataByDonateType((int)GuildDonateType.GUILD_DONATETYPE_MONEY);
            DataGuilddonate data_dimand = DataGuilddonateManager.Instance.GetDataByDonateType((int)GuildDonateType.GUILD_DONATETYPE_GOLD);

            uiBehaviour.m_Label_Medal.SetText(player.m_dwMedal.ToString());

            if (data_money != null)
            {
                uiBehaviour.m_Label_InfoPay1.SetText(string.Format(LocalString.Instance.Get("GUILD_DONATE_MONEY_COST"), data_money.CostMoney));
                // The reward text is built as a heading followed by a medal line, a contribution
                // line and a guild fund line, each ending in a newline.
                string strTmp = LocalString.Instance.Get("GUILD_DONATE_MONEY_AWARD");
                strTmp += "\n";
                strTmp += string.Format(LocalString.Instance.Get("GUILD_DONATE_MONEY_AWARD1"), data_money.Medal);
                strTmp += "\n";
                strTmp += string.Format(LocalString.Instance.Get("GUILD_DONATE_MONEY_AWARD2"), data_money.Contribution);
                strTmp += "\n";
                strTmp += string.Format(LocalString.Instance.Get("GUILD_DONATE_MONEY_AWARD3"), data_money.Guildfunds);
                strTmp += "\n";

                uiBehaviour.m_Label_InfoGet1.SetText(strTmp);

                // Remaining money donations: a TimesLimit of 5 with 2 donations already made shows
                // 3.
                int leftTimes = data_money.TimesLimit - player.m_btCostMoneyNum;
                uiBehaviour.m_Label_Times1.SetText(string.Format(LocalString.Instance.Get("GUILD_DONATE_MONEY_LEFTTIMES"), leftTimes));
             }

            if (data_dimand != null)
            {
                uiBehaviour.m_Label_InfoPay2.SetText(string.Format(LocalString.Instance.Get("GUILD_DONATE_DIAMOND_COST"), data_dimand.CostGold));
                string strTmp = LocalString.Instance.Get("GUILD_DONATE_DIAMOND_AWARD");
                strTmp += "\n";
                strTmp += string.Format(LocalString.Instance.Get("GUILD_DONATE_DIAMOND_AWARD1"), data_dimand.Medal);
                strTmp += "\n";
                strTmp += string.Format(LocalString.Instance.Get("GUILD_DONATE_DIAMOND_AWARD2"), data_dimand.Contribution);
                strTmp += "\n";
                strTmp += string.Format(LocalString.Instance.Get("GUILD_DONATE_DIAMOND_AWARD3"), data_dimand.Guildfunds);
                strTmp += "\n";

                uiBehaviour.m_Label_InfoGet2.SetText(strTmp);

                // The same count for diamond donations, using the gold count: a TimesLimit of 3
                // with 3 already used shows 0.
                int leftTimes = data_dimand.TimesLimit - player.m_btCostGoldNum;
                uiBehaviour.m_Label_Times2.SetText(string.Format(LocalString.Instance.Get("GUILD_DONATE_DIAMOND_LEFTTIMES"), leftTimes));
            }

            // The totals are set after both columns; the medal label is written again here with
            // the same value.
            uiBehaviour.m_Label_Contribution.SetText(player.m_dwContribution.ToString());
            uiBehaviour.m_Label_Medal.SetText(player.m_dwMedal.ToString());
            // The guild fund comes from the guild's info, not the player's.
            uiBehaviour.m_Label_Money.SetText(my.m_oGuildInfo.m_dwGuildFund.ToString());
        }

        protected override void OnShow()
        {
            Refresh();
        }
    }
}
