/*
 * Drives the guild battle main dialog. OnShow calls Refresh, and OnRefresh redraws the three-round
 * bracket and the button captions from GuildBattleManager state. RefreshMatchList writes each
 * round's BattleRecord list into its own sub-list, and RefreshButtons picks captions from Stage,
 * IsApplied and WatchState. The click handlers branch on the same state to call the matching
 * GuildBattleManager request. Both refresh methods are public and return early unless the dialog
 * is prepared and visible.
 */
using Game;
using Game.UI.UICommon;
using App.Tiles;
using Codes;
using Flags;

namespace Game.UI
{
    public class DlgGuildBattleMain : DlgBase<DlgGuildBattleMain, DlgGuildBattleMainBehaviour>
    {

        public override string fileName
        {
            get { return "GuildBattle/DlgGuildBattleMain";}
        }

        public override int layer
        {
            get { return -1; }
        }


        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Apply.RegisterClickEventHandler(ClickApply);
            GetBehaviour().m_Button_SeeSignUp.RegisterClickEventHandler(ClickSeeSignUp);
            GetBehaviour().m_Button_WatchGame.RegisterClickEventHandler(ClickWatchGame);
			GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnButtonClickClose);
        }


        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            RefreshMatchList();
            RefreshButtons();
        }

        /// <summary>
        /// Each of the first three items of m_List_Match shows one round: item 0 holds the
        /// MatchData32To16 records in List_Fight, item 1 holds MatchData16To4 in List_QuarterFinal,
        /// and item 2 holds MatchData4To2 in List_SemiFinal.
        /// </summary>
        public void RefreshMatchList()
        {
            if (!Prepared || !IsVisible())
                return;

			IXUIListItem itemHigh = GetBehaviour().m_List_Match.GetItemByIndex(0);
			if(itemHigh != null)
			{
				// The level-name label and the fight list are mutually exclusive: the label shows
				// while the round has no records, and the list shows once it has at least one.
				IXUILabel labelHigh = itemHigh.GetUIObject("Label_LevelName") as IXUILabel;
				if(labelHigh !=null)
					labelHigh.SetVisible(GuildBattleManager.singleton.MatchData32To16.Count == 0);

				IXUIList highList = itemHigh.GetUIObject("List_Fight") as IXUIList;
				if(highList != null)
				{
					highList.SetVisible(GuildBattleManager.singleton.MatchData32To16.Count > 0);
					if( GuildBattleManager.singleton.MatchData32To16.Count > 0)
					{
						// Record i goes to row i of the sub-list. A null record, or a row the
						// prefab lacks, is skipped, so a round with more records than rows shows
						// only the first ones.
						for (int i = 0; i < GuildBattleManager.singleton.MatchData32To16.Count; i++)
						{
							B.BattleRecord matchData = GuildBattleManager.singleton.MatchData32To16[i];
							IXUIListItem sub = highList.GetItemByIndex(i);
							if (matchData != null && sub != null)
							{
								sub.SetText("Label_Attack", FormatGuildName(matchData.atkGuildName));
                                sub.SetText("Label_Defend", FormatGuildName(matchData.defGuildName));
                                // winSysGuildId is cast to MatchSide to choose the result text.
                                // Names pass through FormatGuildName, so an empty name shows the
                                // dictionary fallback text.
                                sub.SetText("Label_ResultProcess", FormatGuildResult((MatchSide)matchData.winSysGuildId, matchData.atkGuildName, matchData.defGuildName));                    
							}
						}
					}
				}
			}
			// Second round, same layout, with the rows under List_QuarterFinal.
			IXUIListItem itemMid = GetBehaviour().m_List_Match.GetItemByIndex(1);
			if(itemMid != null)
			{
				IXUILabel labelMid = itemMid.GetUIObject("Label_LevelName") as IXUILabel;
				if(labelMid !=null)
					labelMid.SetVisible(GuildBattleManager.singleton.MatchData16To4.Count == 0);

				IXUIList midList = itemMid.GetUIObject("List_QuarterFinal") as IXUIList;
				if(midList != null)
				{
					midList.SetVisible(GuildBattleManager.singleton.MatchData16To4.Count > 0);
					if( GuildBattleManager.singleton.MatchData16To4.Count > 0)
					{
						for (int i = 0; i < GuildBattleManager.singleton.MatchData16To4.Count; i++)
						{
							B.BattleRecord matchData = GuildBattleManager.singleton.MatchData16To4[i];
							IXUIListItem sub = midList.GetItemByIndex(i);
							if (matchData != null && sub != null)
							{
								sub.SetText("Label_Attack", FormatGuildName(matchData.atkGuildName));
                                sub.SetText("Label_Defend", FormatGuildName(matchData.defGuildName));
                                sub.SetText("Label_ResultProcess", FormatGuildResult((MatchSide)matchData.winSysGuildId, matchData.atkGuildName, matchData.defGuildName));                    
							}
						}
					}
				}
			}
            // Third round, same layout, with the rows under List_SemiFinal.
            IXUIListItem itemLow= GetBehaviour().m_List_Match.GetItemByIndex(2);
			if(itemLow != null)
			{
				IXUILabel labellow = itemLow.GetUIObject("Label_LevelName") as IXUILabel;
				if(labellow !=null)
					labellow.SetVisible(GuildBattleManager.singleton.MatchData4To2.Count == 0);
				
				IXUIList lowList = itemLow.GetUIObject("List_SemiFinal") as IXUIList;
				if(lowList != null)
				{
					lowList.SetVisible(GuildBattleManager.singleton.MatchData4To2.Count > 0);
					if( GuildBattleManager.singleton.MatchData4To2.Count > 0)
					{
						for (int i = 0; i < GuildBattleManager.singleton.MatchData4To2.Count; i++)
						{
							B.BattleRecord matchData = GuildBattleManager.singleton.MatchData4To2[i];
							IXUIListItem sub = lowList.GetItemByIndex(i);
							if (matchData != null && sub != null)
							{
								sub.SetText("Label_Attack", FormatGuildName(matchData.atkGuildName));
                                sub.SetText("Label_Defend", FormatGuildName(matchData.defGuildName));
                                sub.SetText("Label_ResultProcess", FormatGuildResult((MatchSide)matchData.winSysGuildId, matchData.atkGuildName, matchData.defGuildName));                    
							}
						}
					}
				}
			}
            
        }

        /// <summary>
        /// Stage selects the apply button caption and whether WatchGame is shown. WatchGame is
        /// visible only during InMatch.
        /// </summary>
        public void RefreshButtons()
        {
            if (!Prepared || !IsVisible())
                return;

            // In Prepare the caption depends on whether the guild has applied, matching
            // ClickApply, which cancels or submits the application accordingly.
            if (GuildBattleManager.singleton.Stage == ApplyState.Prepare)
            {
                if (GuildBattleManager.singleton.IsApplied)
                    GetBehaviour().m_Button_Apply.SetCaption(NetworkManager.singleton.GetClientDictionaryString("#{12103}"));
                else
                    GetBehaviour().m_Button_Apply.SetCaption(NetworkManager.singleton.GetClientDictionaryString("#{12097}"));
                GetBehaviour().m_Button_WatchGame.SetVisible(false);
            }
            else if (GuildBattleManager.singleton.Stage == ApplyState.InMatch)
            {
                GetBehaviour().m_Button_Apply.SetCaption(NetworkManager.singleton.GetClientDictionaryString("#{12104}"));
                GetBehaviour().m_Button_WatchGame.SetVisible(true);
                // WatchState picks between two captions. ClickWatchGame uses the same flag to
                // choose between leaving and starting observation.
                if (GuildBattleManager.singleton.WatchState)
                    GetBehaviour().m_Button_WatchGame.SetCaption(NetworkManager.singleton.GetClientDictionaryString("#{12098}"));
                else
                    GetBehaviour().m_Button_WatchGame.SetCaption(NetworkManager.singleton.GetClientDictionaryString("#{12105}"));
            }
            else if (GuildBattleManager.singleton.Stage == ApplyState.End)
            {
                GetBehaviour().m_Button_Apply.SetCaption(NetworkManager.singleton.GetClientDictionaryString("#{12104}"));
                GetBehaviour().m_Button_WatchGame.SetVisible(false);
            }
            else if (GuildBattleManager.singleton.Stage == 0)
            {
                // This branch runs only when Stage holds zero and matched none of the named states
                // above. Any other stage value leaves both buttons as they were.
                GetBehaviour().m_Button_Apply.SetCaption(NetworkManager.singleton.GetClientDictionaryString("#{12097}"));
                GetBehaviour().m_Button_WatchGame.SetVisible(false);
            }
        }
        
        //点击战斗报名
        private bool ClickApply(IXUIButton btn)
        {
            // Mirrors RefreshButtons: Prepare toggles the application, while InMatch and End both
            // enter the league base map. Any other stage does nothing, though the handler still
            // returns true.
            if (GuildBattleManager.singleton.Stage == ApplyState.Prepare)
            {
                if (GuildBattleManager.singleton.IsApplied)
                    GuildBattleManager.singleton.CancelApply();
                else
                    GuildBattleManager.singleton.ReqApply();
            }
            else if (GuildBattleManager.singleton.Stage == ApplyState.InMatch)
                GuildBattleManager.singleton.EnterLeagueBaseMap();
            else if (GuildBattleManager.singleton.Stage == ApplyState.End)
                GuildBattleManager.singleton.EnterLeagueBaseMap();
            return true;
        }

        //点击查看报名
        private bool ClickSeeSignUp(IXUIButton btn)
        {
            // Only requests the application list; nothing is drawn from here.
            GuildBattleManager.singleton.ReqApplyList();
            return true;
        }

        //点击观战
        private bool ClickWatchGame(IXUIButton btn)
        {
            if (GuildBattleManager.singleton.WatchState)
                GuildBattleManager.singleton.DisWatchGame();
            else
                GuildBattleManager.singleton.ReqObserverGame();
            return true;
        }

		// 点击关闭
		private bool OnButtonClickClose(IXUIButton btn)
		{      
			SetVisible(false);
            return true;
		}

        /// <summary>
        /// A null or empty name is replaced by a dictionary text, so a missing side still shows
        /// something in its row.
        /// </summary>
        string FormatGuildName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return NetworkManager.singleton.GetClientDictionaryString("#{12099}");
            return name;
        }

        /// <summary>
        /// Returns empty text when both names are null or empty. Otherwise None and Ready map to
        /// fixed dictionary texts, and AttackWin and DefendWin pass the winner's raw name, not the
        /// FormatGuildName result, to the result template. Any other MatchSide value also yields
        /// empty text.
        /// </summary>
        string FormatGuildResult(MatchSide result, string atk, string def)
        {
            string str = string.Empty;
            if (string.IsNullOrEmpty(atk) && string.IsNullOrEmpty(def))
                return str;

        switch(result)
            {
                case MatchSide.None:
                    str = NetworkManager.singleton.GetClientDictionaryString("#{12106}");
                    break;
                case MatchSide.Ready:
                    str = NetworkManager.singleton.GetClientDictionaryString("#{12100}");
                    break;
                case MatchSide.AttackWin:
                    str = string.Format("#{12102}", atk, NetworkManager.singleton.GetClientDictionaryString("#{12101}"));
                    break;
                case MatchSide.DefendWin:
                    str = string.Format("#{12102}", def, NetworkManager.singleton.GetClientDictionaryString("#{12101}"));
                    break;
        }
            return str;
    
        }

    }   

}
