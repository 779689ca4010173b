/*
 * A two-mode popup that raises either the player's guild level or one guild building's level. A
 * caller picks the mode through ShowGuildLevelUp or ShowGuildBuildingLevelUp, which store the mode
 * and building data in fields before making the dialog visible. OnShow then refreshes, and
 * RefreshImplement routes to DispLevelUp or DispBuildLevelUp based on that mode. Both display
 * paths read the guild's fund and level from RoleGuild.Instance.MyGuildInfo and compare them with
 * the table row's cost and requirement. OnSubmit sends the request that matches the stored mode,
 * then hides the dialog.
 */
using UnityEngine;
using Game.Logic;
using client.protocol;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgGuildLevelUp : DlgBase<DlgGuildLevelUp, DlgGuildLevelUpBehaviour>
	{
		/// <summary>
		/// Selects which group of the dialog is filled and which request OnSubmit sends.
		/// </summary>
		public enum ShowMode
		{
			LevelUp = 0,
			BuildingLevelUp,
		}

		/// <summary>
		/// Set by the two Show methods before SetVisible(true), so it is current when OnShow
		/// refreshes and when OnSubmit picks the request; as an enum field it starts at 0, which is
		/// LevelUp.
		/// </summary>
		ShowMode m_Mode;
		uint m_btBuildID;
		uint m_btLevel;
		/// <summary>
		/// Building row supplied by ShowGuildBuildingLevelUp; while it is null, DispBuildLevelUp
		/// leaves its group's labels untouched.
		/// </summary>
		DataGuildbuilding m_BuildingLevelUpInfo;

		public override string fileName
		{
			get
			{
				return "DlgGuildLevelUp.UI";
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
            uiBehaviour.m_Button_Ok2.RegisterClickEventHandler(OnSubmit);
            uiBehaviour.m_Button_No2.RegisterClickEventHandler(OnCancel);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
        }

        #region ExtraUIBind
        private bool OnClose(IXUIButton iButton) 
        {
            SetVisible(false);
            return true;
        }
        #endregion
        public bool OnSubmit(IXUIButton iButton)
        {
            switch (m_Mode)
            {
                case ShowMode.LevelUp:
                    RoleGuild.Instance.SendReqForGuildLevelUp();
                    break;
                case ShowMode.BuildingLevelUp:
                    RoleGuild.Instance.SendReqForGuildBuildingLevelUp((byte)m_btBuildID);
                    break;
                default:
                    break;
            }

            // The dialog is hidden and the id cleared only after the request is sent, because the
            // building request reads m_btBuildID first.
            SetVisible(false);
            m_btBuildID = 0;
            return true;
        }

        public bool OnCancel(IXUIButton iButton)
        {
            SetVisible(false);
            m_btBuildID = 0;
            return true;
        }        
        
        public void ShowGuildLevelUp()
        {
            m_Mode = ShowMode.LevelUp;
            SetVisible(true);
        }

        public void ShowGuildBuildingLevelUp(uint btBid, uint curLevel, DataGuildbuilding buildingLevelUpInfo)
        {
            m_Mode = ShowMode.BuildingLevelUp;
            m_btBuildID = btBid;
            m_btLevel = curLevel;
            m_BuildingLevelUpInfo = buildingLevelUpInfo;
            SetVisible(true);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            // Both groups are hidden first so that only the group for the current mode ends up
            // visible; a mode outside the switch leaves neither group shown.
            uiBehaviour.m_Group_BuildLevelUp.SetVisible(false);
            uiBehaviour.m_Group_GuildLevelUp.SetVisible(false);
            switch (m_Mode)
            {
                case ShowMode.LevelUp:
                    DispLevelUp();
                    break;
                case ShowMode.BuildingLevelUp:
                    DispBuildLevelUp();
                    break;
                default:
                    break;
            }
        }

        
        public void DispLevelUp()
        {
            uiBehaviour.m_Group_GuildLevelUp.SetVisible(true);
            PtcG2CRes_GuildInfo oGuildInfo = RoleGuild.Instance.MyGuildInfo;
            if (oGuildInfo != null)
            {
                DataGuildlevel curGuildlevelData = DataGuildlevelManager.Instance.GetDataByGuildlevel(oGuildInfo.m_oGuildInfo.m_btGuildLevel);
                // The next row is looked up by the current level plus one; a null result is
                // treated as the maximum level and takes the GUILD_LEVEL_MAX branch below.
                DataGuildlevel nextGuildlevelData = DataGuildlevelManager.Instance.GetDataByGuildlevel(oGuildInfo.m_oGuildInfo.m_btGuildLevel + 1);
                // Without a row for the current level, none of the labels are set, so they keep
                // whatever text they held before.
                if (curGuildlevelData != null)
                {
                    uiBehaviour.m_Label_LevelBefore.SetText(curGuildlevelData.Guildlevel.ToString());
                    uiBehaviour.m_Label_MemberBefore.SetText(curGuildlevelData.MaxNum.ToString());
                    uiBehaviour.m_Label_BuildBefore.SetText(curGuildlevelData.BuildingLvMax.ToString());
                    
                    if (nextGuildlevelData != null)
                    {
                        uiBehaviour.m_Label_LevelAfter.SetText(nextGuildlevelData.Guildlevel.ToString());
                        uiBehaviour.m_Label_MemberAfter.SetText(nextGuildlevelData.MaxNum.ToString());
                        uiBehaviour.m_Label_BuildAfter.SetText(nextGuildlevelData.BuildingLvMax.ToString());

                        // The fund is widened to long before it is compared with the next level's
                        // Cost. For example, with a fund of 500 and a cost of 800, the tip shows
                        // the Guild_Not_Enough text formatted with 800; with a fund of 900, it
                        // shows just 800.
                        if (oGuildInfo.m_oGuildInfo.m_dwGuildFund >= nextGuildlevelData.Cost)
                        {
                            uiBehaviour.m_Label_Tip.SetText(nextGuildlevelData.Cost.ToString());
                        }
                        else
                        {
                            uiBehaviour.m_Label_Tip.SetText(string.Format(LocalString.Instance.Get("Guild_Not_Enough"), nextGuildlevelData.Cost));
                        }
                    }
                    else
                    {
                        uiBehaviour.m_Label_LevelAfter.SetText(LocalString.Instance.Get("GUILD_LEVEL_MAX"));
                        uiBehaviour.m_Label_MemberAfter.SetText(LocalString.Instance.Get("GUILD_LEVEL_MAX"));
                        uiBehaviour.m_Label_BuildAfter.SetText(LocalString.Instance.Get("GUILD_LEVEL_MAX"));
                        uiBehaviour.m_Label_Tip.SetText(LocalString.Instance.Get("GUILD_LEVEL_MAX_COST"));
                    }
                }
            }
        }
        
        public void DispBuildLevelUp()
        {
            uiBehaviour.m_Group_BuildLevelUp.SetVisible(true);
            // The group is already visible at this point, so with no building row it appears
            // without any of its labels refreshed.
            if (null == m_BuildingLevelUpInfo) return;
            PtcG2CRes_GuildInfo oGuildInfo = RoleGuild.Instance.MyGuildInfo;
            if (m_BuildingLevelUpInfo != null)
            {
                uiBehaviour.m_Label_GuildSkill.SetText(m_BuildingLevelUpInfo.IntroText);
                // Cost and required guild level are checked separately, and each shows its plain
                // number when met and the Guild_Not_Enough text otherwise; a null guild info
                // counts as not met for both.
                if (oGuildInfo != null && oGuildInfo.m_oGuildInfo.m_dwGuildFund >= m_BuildingLevelUpInfo.Cost)
                {
                    uiBehaviour.m_Label_CostMoney.SetText(m_BuildingLevelUpInfo.Cost.ToString());
                }
                else
                {
                    uiBehaviour.m_Label_CostMoney.SetText(string.Format(LocalString.Instance.Get("Guild_Not_Enough"), m_BuildingLevelUpInfo.Cost));
                }
                if (oGuildInfo != null && oGuildInfo.m_oGuildInfo.m_btGuildLevel >= m_BuildingLevelUpInfo.NeedGuildLv)
                {
                    uiBehaviour.m_Label_GuildLevel.SetText(m_BuildingLevelUpInfo.NeedGuildLv.ToString());
                }
                else
                {
                    uiBehaviour.m_Label_GuildLevel.SetText(string.Format(LocalString.Instance.Get("Guild_Not_Enough"), m_BuildingLevelUpInfo.NeedGuildLv));
                }
                // The caption is built from the row's building name and its BuildingLv.
                uiBehaviour.m_Label_Title1.SetText(string.Format(LocalString.Instance.Get("GUILD_BUILDING_CAPTION"), m_BuildingLevelUpInfo.BuildingName, m_BuildingLevelUpInfo.BuildingLv));
            }
        }
    }

}
