/*
 * Shows the guild battle bracket for one tier and stage, with a live countdown. RefreshImplement
 * reads the process and info packets held by GuildBattleManager, ticks the checkbox for the
 * packet's tier, and opens one of three panels: top eight, top four or final. ShowListFightInfo
 * fills each panel and marks the pairs that hold the player's guild. Ticking a tier checkbox asks
 * GuildBattleManager for that tier's current fight info. Update runs every frame and compares
 * server time with the packet's start and end seconds. From that it writes a weekday-and-clock
 * text, a minutes countdown or a finished message into m_Label_Info2.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildBattleCourseMain : DlgBase<DlgGuildBattleCourseMain, DlgGuildBattleCourseMainBehaviour>
    {
        private float m_fUpdateTime;

        /// <summary>
        /// Unix epoch shifted to local time. Adding a server timestamp in seconds to it gives the
        /// local date and clock time of that moment, which ShowTimeBeforeStart uses.
        /// </summary>
        private DateTime standTIme = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

        public DlgGuildBattleCourseMain()
        {
        }

        /// <summary>
        /// Asks the manager for the current fight info of one tier; the three tier checkboxes call
        /// this.
        /// </summary>
        public void TryShowFightView(EGuildBattleGroup eGroup)
        {
            GuildBattleManager.Instance.SendReqForGuildBattleCurrentFightInfo(eGroup);
        }

        public override string fileName
        {
            get
            {
                return "DlgGuildBattleCourseMain.UI";
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; the top eight get four pairs, the top four
            // two and the final two, each with the two labels and two marks ShowListFightInfo writes.
            IXUIList[] lists = { uiBehaviour.m_Group_Ranking1, uiBehaviour.m_Group_Ranking2, uiBehaviour.m_Group_Ranking3 };
            int[] pairs = { 4, 2, 2 };
            for (int n = 0; n < lists.Length; n++)
            {
                for (int i = lists[n].Count; i < pairs[n]; i++)
                {
                    IXUIListItem row = lists[n].AddListItem();
                    row.SetText(1, string.Empty);
                    row.GetUIObject("Sprite_0");
                    row.GetUIObject("Sprite_1");
                }
            }
            // Nor has it the tier tab (Subtab), whose three boxes are one radio group.
            DlgGuildMain.GroupPlaceholderTabs(uiBehaviour.m_Checkbox_GoldTeam, uiBehaviour.m_Checkbox_PlatinumTeam, uiBehaviour.m_Checkbox_CopperTeam);
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Wires the buttons and the three tier checkboxes; the copper box maps to the bronze group
        /// and the platinum box to the silver group.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(OnClose));
            uiBehaviour.m_Button_Join.RegisterClickEventHandler(new ButtonClickEventHandler(OnMyGuildBattle));
            uiBehaviour.m_Button_Audition.RegisterClickEventHandler(new ButtonClickEventHandler(OnAudition));
            uiBehaviour.m_Button_State.RegisterClickEventHandler(new ButtonClickEventHandler(OnState));
            uiBehaviour.m_Checkbox_CopperTeam.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(OnBronzeClick));
            uiBehaviour.m_Checkbox_PlatinumTeam.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(OnSilverClick));
            uiBehaviour.m_Checkbox_GoldTeam.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(OnGoldClick));
        }

        /// <summary>
        /// Opens the rules text in the shared info dialog of the world boss screen, passing a
        /// localized title and body.
        /// </summary>
        protected bool OnState(IXUIButton iXUIButton)
        {
            string title = LocalString.Instance.Get("GuildBattle_RuleTile");
            string rule = LocalString.Instance.Get("GuildBattle_Rule");
            DlgBase<DlgWorldBossState, DlgWorldBossStateBehaviour>.singleton.ShowInfo(title, rule);
            return false;
        }

        /// <summary>
        /// Switches to the audition screen. That screen is opened only if it is not already
        /// visible, and this dialog is hidden either way.
        /// </summary>
        protected bool OnAudition(IXUIButton iXUIButton)
        {
            if (!DlgBase<DlgGuildBattleAuditionMain, DlgGuildBattleAuditionMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildBattleAuditionMain, DlgGuildBattleAuditionMainBehaviour>.singleton.TryShowBattleMainView();
            }
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Acts only when the box becomes checked, so unticking a tier sends no request.
        /// </summary>
        protected bool OnGoldClick(IXUICheckBox iXUICjeckbox)
        {
            if (iXUICjeckbox.bChecked)
            {
                TryShowFightView(EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD);
            }
            return true;
        }

        /// <summary>
        /// Same check-only rule as the gold handler, here for the silver group behind the platinum
        /// checkbox.
        /// </summary>
        protected bool OnSilverClick(IXUICheckBox iXUICjeckbox)
        {
            if (iXUICjeckbox.bChecked)
            {
                TryShowFightView(EGuildBattleGroup.EGUILDBATTLEGROUP_SILVER);
            }
            return true;
        }

        /// <summary>
        /// Same check-only rule, for the bronze group behind the copper checkbox.
        /// </summary>
        protected bool OnBronzeClick(IXUICheckBox iXUICjeckbox)
        {
            if (iXUICjeckbox.bChecked)
            {
                TryShowFightView(EGuildBattleGroup.EGUILDBATTLEGROUP_BRONZE);
            }
            return true;
        }

        /// <summary>
        /// True once server time has reached the battle start second; false when no process packet
        /// is held. For example, start 1000 and now 1000 gives true.
        /// </summary>
        private bool IsFightStart()
        {
            PtcG2CRes_GuildBattleProcessInfo process = GuildBattleManager.Instance.BattleProcess;
            if (process != null)
            {
                uint startTime = process.m_dwBattleStartTime;
                uint now = Synchronization.Instance.GetServerTimeInSeconds();
                if (now >= startTime)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// EGUILDBATTLEGROUP_MAX marks that the player's guild has no group; a missing info packet
        /// also counts as not involved.
        /// </summary>
        private bool IsBattlenInvolved()
        {
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;
            return info != null && info.m_nPlayerGuildGroup != EGuildBattleGroup.EGUILDBATTLEGROUP_MAX;
        }

        /// <summary>
        /// Always opens the versus dialog. Only when the fight has started and the player's guild
        /// holds a group does it also run the audition screen's OnAudition with this button.
        /// </summary>
        protected bool OnMyGuildBattle(IXUIButton iXUIButton)
        {
            DlgBase<DlgGuildBattleVs, DlgGuildBattleVsBehaviour>.singleton.TryShow();
            if (IsFightStart() && IsBattlenInvolved())
            {
                DlgBase<DlgGuildBattleAuditionMain, DlgGuildBattleAuditionMainBehaviour>.singleton.OnAudition(iXUIButton);
            }
            return true;
        }

        protected bool OnClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Writes both guild names of a pair into labels 0 and 1 in packet order. The round-miss
        /// text is used when a name decodes empty.
        /// </summary>
        public void ShowCommonGuildNames(GuildBattleTeam fightPair, IXUIListItem listItem)
        {
            string guildName = string.Empty;
            Game.Data.Define.GetStringFromOctets(fightPair.m_strGuildName1, ref guildName);
            if (string.IsNullOrEmpty(guildName))
            {
                guildName = LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss");
            }
            listItem.Labels[0].SetText(guildName);
            Game.Data.Define.GetStringFromOctets(fightPair.m_strGuildName2, ref guildName);
            if (string.IsNullOrEmpty(guildName))
            {
                guildName = LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss");
            }
            listItem.Labels[1].SetText(guildName);
        }

        /// <summary>
        /// Fills one bracket list with one row per team pair, in order, and returns true when any
        /// pair holds the player's guild. On the player's row the labels get own and enemy formats.
        /// Outside the final, Sprites[0] marks that row; in the final, Sprites[0] or Sprites[1]
        /// marks the left or right side. Rows beyond the pairs are padded with placeholder text and
        /// their Data is cleared.
        /// </summary>
        private bool ShowListFightInfo(IXUIList list, List<GuildBattleTeam> oVecBattleTeamInfo, bool isFinal)
        {
            bool involved = false;
            int itemIndex = 0;
            for (int i = 0; i < oVecBattleTeamInfo.Count; i++)
            {
                IXUIListItem item = list.GetItemByIndex(itemIndex);
                if (item != null)
                {
                    item.gameObject.active = true;
                    item.Clear();
                    // Highlight handling needs at least one sprite. Rows of other guilds have both
                    // markers turned off, the second only if the row has one.
                    if (item.Sprites.Count > 0)
                    {
                        // The player's guild may be on either side of the pair; a player without a
                        // guild never counts as in the pair.
                        bool isMine = RoleGuild.Instance.HasGuild()
                            && (oVecBattleTeamInfo[i].m_dwGuildID1 == RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID
                                || oVecBattleTeamInfo[i].m_dwGuildID2 == RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID);
                        if (isMine)
                        {
                            involved = true;
                            if (!isFinal)
                            {
                                item.Sprites[0].gameObject.active = true;
                            }
                        }
                        else
                        {
                            item.Sprites[0].gameObject.active = false;
                            if (item.Sprites.Count >= 2)
                            {
                                item.Sprites[1].gameObject.active = false;
                            }
                        }
                    }

                    GuildBattleTeam team = oVecBattleTeamInfo[itemIndex];
                    if (RoleGuild.Instance.HasGuild())
                    {
                        // Own guild on the left: label 0 gets the own-name format and label 1 the
                        // enemy-name format.
                        if (team.m_dwGuildID1 == RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID)
                        {
                            string name = string.Empty;
                            Game.Data.Define.GetStringFromOctets(team.m_strGuildName1, ref name);
                            if (string.IsNullOrEmpty(name))
                            {
                                name = LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss");
                            }
                            name = string.Format(LocalString.Instance.Get("GuildBattle_MyGuildInBattle_Name"), name);
                            item.Labels[0].SetText(name);
                            Game.Data.Define.GetStringFromOctets(team.m_strGuildName2, ref name);
                            if (string.IsNullOrEmpty(name))
                            {
                                name = LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss");
                            }
                            name = string.Format(LocalString.Instance.Get("GuildBattle_MyGuildInBattle_EnemyName"), name);
                            item.Labels[1].SetText(name);
                            // In the final the left marker is lit and the right one is cleared;
                            // both steps require the row to have two sprites.
                            if (isFinal)
                            {
                                if (item.Sprites.Count >= 2)
                                {
                                    item.Sprites[0].gameObject.active = true;
                                    item.Sprites[1].gameObject.active = false;
                                }
                            }
                            else
                            {
                                // Outside the final a single marker is used. It moves only
                                // vertically, to the height of the own guild's label, so it lines
                                // up with the left name.
                                UnityEngine.Vector3 position = item.Sprites[0].gameObject.transform.position;
                                position.y = item.Labels[0].gameObject.transform.position.y;
                                item.Sprites[0].gameObject.transform.position = position;
                            }
                        }
                        else if (team.m_dwGuildID2 == RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID)
                        {
                            // Mirror case with own guild on the right: label 1 holds the own name
                            // and label 0 the enemy. In the final the right marker, Sprites[1], is
                            // lit instead.
                            string name = string.Empty;
                            Game.Data.Define.GetStringFromOctets(team.m_strGuildName2, ref name);
                            if (string.IsNullOrEmpty(name))
                            {
                                name = LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss");
                            }
                            name = string.Format(LocalString.Instance.Get("GuildBattle_MyGuildInBattle_Name"), name);
                            item.Labels[1].SetText(name);
                            Game.Data.Define.GetStringFromOctets(team.m_strGuildName1, ref name);
                            if (string.IsNullOrEmpty(name))
                            {
                                name = LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss");
                            }
                            name = string.Format(LocalString.Instance.Get("GuildBattle_MyGuildInBattle_EnemyName"), name);
                            item.Labels[0].SetText(name);
                            if (isFinal)
                            {
                                if (item.Sprites.Count >= 2)
                                {
                                    item.Sprites[1].gameObject.active = true;
                                    item.Sprites[0].gameObject.active = false;
                                }
                            }
                            else
                            {
                                UnityEngine.Vector3 position = item.Sprites[0].gameObject.transform.position;
                                position.y = item.Labels[1].gameObject.transform.position.y;
                                item.Sprites[0].gameObject.transform.position = position;
                            }
                        }
                        else
                        {
                            ShowCommonGuildNames(team, item);
                        }
                    }
                    else
                    {
                        ShowCommonGuildNames(team, item);
                    }
                    // Binds the pair to the row; the row index advances only for rows the list
                    // actually returns.
                    item.Data = team;
                    itemIndex++;
                }
            }
            // Pads the remaining slots of the list. For example, a 4-row list with 3 pairs leaves
            // row 3 showing the round-miss text on both sides, with its marker hidden.
            for (; itemIndex < list.Count; itemIndex++)
            {
                IXUIListItem emptyItem = list.GetItemByIndex(itemIndex);
                if (emptyItem != null)
                {
                    emptyItem.gameObject.active = true;
                    emptyItem.Data = null;
                    emptyItem.Labels[0].SetText(LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss"));
                    emptyItem.Labels[1].SetText(LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss"));
                    emptyItem.Sprites[0].gameObject.active = false;
                }
            }
            return involved;
        }

        /// <summary>
        /// Top-four stage: opens the second panel and fills its list from the process packet. Does
        /// nothing until both packets are held.
        /// </summary>
        private void ShowTopFourFight()
        {
            PtcG2CRes_GuildBattleProcessInfo process = GuildBattleManager.Instance.BattleProcess;
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;
            if (process == null || info == null)
            {
                return;
            }
            uiBehaviour.m_Function2.gameObject.active = true;
            ShowListFightInfo(uiBehaviour.m_Group_Ranking2, process.m_oVecBattleTeamInfo, false);
        }

        /// <summary>
        /// Final stage: the winner-group pair must be listed first. If there are at least two pairs
        /// and pair 0 is not flagged m_bWinnerGroup, pairs 0 and 1 are swapped. For example, [A, B]
        /// with A not flagged becomes [B, A].
        /// </summary>
        private void ShowFinalFight()
        {
            PtcG2CRes_GuildBattleProcessInfo process = GuildBattleManager.Instance.BattleProcess;
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;
            if (process == null || info == null)
            {
                return;
            }
            uiBehaviour.m_Function3.gameObject.active = true;
            if (process.m_oVecBattleTeamInfo.Count >= 2 && !process.m_oVecBattleTeamInfo[0].m_bWinnerGroup)
            {
                GuildBattleTeam second = process.m_oVecBattleTeamInfo[1];
                GuildBattleTeam first = process.m_oVecBattleTeamInfo[0];
                // The list is rebuilt with Clear and Add on the packet object itself. The new
                // order therefore stays in the packet held by GuildBattleManager for later
                // refreshes.
                process.m_oVecBattleTeamInfo.Clear();
                process.m_oVecBattleTeamInfo.Add(second);
                process.m_oVecBattleTeamInfo.Add(first);
            }
            ShowListFightInfo(uiBehaviour.m_Group_Ranking3, process.m_oVecBattleTeamInfo, true);
        }

        /// <summary>
        /// Top-eight stage: same checks as the top-four view, but uses the first panel and its
        /// list.
        /// </summary>
        private void ShowTopEightFight()
        {
            PtcG2CRes_GuildBattleProcessInfo process = GuildBattleManager.Instance.BattleProcess;
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;
            if (process == null || info == null)
            {
                return;
            }
            uiBehaviour.m_Function1.gameObject.active = true;
            ShowListFightInfo(uiBehaviour.m_Group_Ranking1, process.m_oVecBattleTeamInfo, false);
        }

        /// <summary>
        /// Maps a weekday to its localized name for the start-time text.
        /// </summary>
        private string GetDayOfWeekStr(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Sunday:
                    return LocalString.Instance.Get("Date_Sunday");
                case DayOfWeek.Monday:
                    return LocalString.Instance.Get("Date_Monday");
                case DayOfWeek.Tuesday:
                    return LocalString.Instance.Get("Date_Tuesday");
                case DayOfWeek.Wednesday:
                    return LocalString.Instance.Get("Date_Wednesday");
                case DayOfWeek.Thursday:
                    return LocalString.Instance.Get("Date_Thursday");
                case DayOfWeek.Friday:
                    return LocalString.Instance.Get("Date_Friday");
                case DayOfWeek.Saturday:
                    return LocalString.Instance.Get("Date_Saturday");
                default:
                    return LocalString.Instance.Get("Date_Friday");
            }
        }

        /// <summary>
        /// Picks between two texts. When more than PreBattleLargeTime minutes remain, it shows the
        /// start as weekday and HH:MM; otherwise it shows a minutes:seconds countdown.
        /// </summary>
        private void ShowTimeBeforeStart(uint leftTime, uint startTime, EGuildBattleProcess eFightType)
        {
            // For example, PreBattleLargeTime 30 gives a threshold of 1800 s: 1801 s left shows
            // the weekday form, and 1800 s shows the countdown.
            if (leftTime > 60 * GameConfig.Instance.PreBattleLargeTime)
            {
                // The start second becomes a local date and time through the local-time epoch. The
                // format key is chosen by the stage's numeric value, so each stage needs its own
                // GuildBattle_FightBeforeStart_ entry.
                DateTime startDate = standTIme.AddSeconds(startTime);
                string dayName = GetDayOfWeekStr(startDate.DayOfWeek);
                string text = string.Format(
                    LocalString.Instance.Get(string.Format("GuildBattle_FightBeforeStart_{0}", (int)eFightType)),
                    dayName, startDate.Hour.ToString("D2"), startDate.Minute.ToString("D2"));
                uiBehaviour.m_Label_Info2.SetText(text);
                return;
            }
            // Minutes are not wrapped into hours: 125 s gives 02:05, and 4000 s gives 66:40.
            uint seconds = leftTime % 60u;
            uint minutes = leftTime / 60u;
            uiBehaviour.m_Label_Info2.SetText(string.Format(LocalString.Instance.Get("GuildBattle_FightLeftTimeSamll"), minutes.ToString("D2"), seconds.ToString("D2")));
        }

        private void ShowTimeFinished()
        {
            uiBehaviour.m_Label_Info2.SetText(LocalString.Instance.Get("GuildBattle_FightFinished"));
        }

        /// <summary>
        /// Countdown to the battle end in the same minutes:seconds form; for example, 400 s left
        /// shows 06:40.
        /// </summary>
        private void ShowTimeBeforeFinish(uint leftTime)
        {
            uint seconds = leftTime % 60u;
            uint minutes = leftTime / 60u;
            uiBehaviour.m_Label_Info2.SetText(string.Format(LocalString.Instance.Get("GuildBattle_FightContinuing"), minutes.ToString("D2"), seconds.ToString("D2")));
        }

        /// <summary>
        /// Runs each frame once the UI is prepared. It continues only when a process packet exists
        /// and the timeline list is non-empty with a non-null first entry; that entry is not read
        /// any further.
        /// </summary>
        public override void Update()
        {
            if (!Prepared)
            {
                return;
            }
            PtcG2CRes_GuildBattleProcessInfo process = GuildBattleManager.Instance.BattleProcess;
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;
            List<DataTimeline> timelines = DataTimelineManager.Instance.DataList;
            if (process == null || info == null && timelines != null && timelines.Count <= 0)
            {
                return;
            }
            if (timelines == null || timelines.Count <= 0)
            {
                return;
            }
            DataTimeline timeline = timelines[0];
            if (timeline != null)
            {
                uint startTime = process.m_dwBattleStartTime;
                uint now = Synchronization.Instance.GetServerTimeInSeconds();
                uint endTime = process.m_dwBattleEndTime;
                // Phase by server time: before start, during [start, end), or after end. For
                // example, with start 1000 and end 1600: now 900 passes 100 s to the start text,
                // now 1200 shows 400 s to finish, and now 1600 shows finished.
                if (now < startTime)
                {
                    ShowTimeBeforeStart(startTime - now, startTime, process.m_nBattleProcess);
                }
                else if (now >= startTime && now < endTime)
                {
                    ShowTimeBeforeFinish(endTime - now);
                }
                else
                {
                    ShowTimeFinished();
                }
            }
            m_fUpdateTime = UnityEngine.Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Clears all tier checkboxes, stage panels and the stage title first, so a missing packet
        /// leaves an empty view. Then it ticks the checkbox of the packet's tier and opens the
        /// panel of its stage; only one stage builder runs, because m_nBattleProcess holds one
        /// value.
        /// </summary>
        protected override void RefreshImplement()
        {
            uiBehaviour.m_Checkbox_CopperTeam.bChecked = false;
            uiBehaviour.m_Checkbox_GoldTeam.bChecked = false;
            uiBehaviour.m_Checkbox_PlatinumTeam.bChecked = false;
            uiBehaviour.m_Function1.gameObject.active = false;
            uiBehaviour.m_Function2.gameObject.active = false;
            uiBehaviour.m_Function3.gameObject.active = false;
            uiBehaviour.m_Label_Info1.SetText("");
            PtcG2CRes_GuildBattleProcessInfo process = GuildBattleManager.Instance.BattleProcess;
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;
            if (process == null || info == null)
            {
                return;
            }
            string fightName = GuildBattleManager.Instance.GetBattleFightName(process.m_nBattleProcess);
            uiBehaviour.m_Label_Info1.SetText(fightName);
            if (process.m_nGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_BRONZE)
            {
                uiBehaviour.m_Checkbox_CopperTeam.bChecked = true;
            }
            if (process.m_nGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_SILVER)
            {
                uiBehaviour.m_Checkbox_PlatinumTeam.bChecked = true;
            }
            if (process.m_nGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD)
            {
                uiBehaviour.m_Checkbox_GoldTeam.bChecked = true;
            }
            if (process.m_nBattleProcess == EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPEIGHT)
            {
                ShowTopEightFight();
            }
            if (process.m_nBattleProcess == EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPFOUR)
            {
                ShowTopFourFight();
            }
            if (process.m_nBattleProcess == EGuildBattleProcess.EGUILDBATTLEPROCESS_FINAL)
            {
                ShowFinalFight();
            }
        }
    }
}
