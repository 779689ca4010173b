/*
 * Runs the guild window. Clicks on tabs, buttons and list rows either send requests through
 * RoleGuild.Instance or open other guild dialogs. Refresh then redraws whichever of four panels
 * m_showMode selects, using RoleGuild's cached guild, member and apply data. Most requests go
 * through CheckOperation, which keeps one last-send time per QueryMode and refuses a repeat until
 * GameConfig's MaxGuildQuerySeg seconds have passed. Edits and approvals first look up the
 * player's post in the guild authority table and show a no-right message when the needed flag is
 * not 1. Sorting and paging change state held in RoleGuild and redraw from the cached member list.
 */
using engine;
using engine.helper;
using engine.math;
using System;
using System.Collections.Generic;
using UnityEngine;

using engine.unity;

using Network;
using Module.Log;


using GameData;

using Game.UI.UICommon;
using Game.Logic;
using Game.Data;

using client.protocol;

namespace Game.UI
{
	/// <summary>
	/// One instance drives the window through the DlgBase singleton pattern, so state such as
	/// m_showMode and the throttle times persists between openings. Reset only restores the tab.
	/// </summary>
	public class DlgGuildMain : DlgBase<DlgGuildMain, DlgGuildMainBehaviour>
	{   
        /// <summary>
        /// Selects which of the four panels RefreshImplement shows. Max is a count and never a
        /// shown mode.
        /// </summary>
        public enum ShowMode
        {
            Info = 0,
            MemberList,
            Function,
            Play,
            Max,
        }

        /// <summary>
        /// Chosen by the tab handlers and read by RefreshImplement, the paging buttons and
        /// RefreshApplyHint. Reset sets it back to Info.
        /// </summary>
        private ShowMode m_showMode;
        /// <summary>
        /// Each value names one throttled request kind and is also its slot in m_LastOpTimes. Max
        /// must stay last because it sizes that array.
        /// </summary>
        public enum QueryMode
        {
            QueryInfo = 0,
            QueryMemberList,
            ModifyNotice,
            ModifyHireNotice,
            QueryRecord,
            QueryApply,
            QueryExit,
            QueryLevelUp,
            QueryBuildLevelUp,
            QueryActivity,
            QueryRank,  //排行榜查询
            QueryWelfare, //福利查询
            QueryWage,      //工资查询
            Max,
        }


        public override string fileName
		{
			get { return "DlgGuildMain.UI"; }
		}

        /// <summary>
        /// Holds the Time.time of the last accepted request for each QueryMode. Slots start at
        /// zero, so a kind's first request passes once Time.time exceeds MaxGuildQuerySeg.
        /// </summary>
        private float[] m_LastOpTimes = new float[(int)QueryMode.Max];
        const int MaxNoticeLength = 100;

		public override void Init()
		{
            // A panel without its layout (development mode) has no fixed rows; it gets a page of member rows with the
            // seven labels SetMemeberInfo writes, a row for each building id, and the four play rows OnPlay serves.
            for (int i = uiBehaviour.m_List_GuildMember.Count; i < RoleGuild.Instance.m_iGuildMemNumPerItem; i++) uiBehaviour.m_List_GuildMember.AddListItem().SetText(6, string.Empty);
            foreach (DataGuildbuilding data in DataGuildbuildingManager.Instance.DataList)
            {
                while (uiBehaviour.m_List_GuildFunction.Count < data.BuildingID) uiBehaviour.m_List_GuildFunction.AddListItem().SetText(0, string.Empty);
            }
            for (int i = uiBehaviour.m_List_GuildPlayingMethod.Count; i < 4; i++) uiBehaviour.m_List_GuildPlayingMethod.AddListItem();
            GroupPlaceholderTabs(uiBehaviour.m_Checkbox_Info, uiBehaviour.m_Checkbox_Member, uiBehaviour.m_Checkbox_Function, uiBehaviour.m_Checkbox_Play);
		}

        // A panel without its layout (development mode) lacks the tab group whose check boxes are one radio group: the
        // placeholder boxes get a group of their own.
        internal static void GroupPlaceholderTabs(params IXUICheckBox[] tabs)
        {
            if (tabs[0].gameObject.name != XUIObjectBase.UIProtectionName)
            {
                return;
            }
            IXUIObject group = Common.Singleton<UIManager>.singleton.GetComponent("XUIGroup");
            foreach (IXUICheckBox tab in tabs)
            {
                tab.gameObject.transform.parent = group.gameObject.transform;
                tab.SetRadioButtonRoot(group);
            }
        }
		
		/// <summary>
		/// Only the tab is restored here. Paging indexes and sort settings live in RoleGuild and
		/// keep their values.
		/// </summary>
		public override void Reset()
		{ 
            m_showMode = ShowMode.Info;
		}

        /// <summary>
        /// Forces the Info tab. Refresh is called only when the window is already visible; when it
        /// is hidden, the method just makes it visible and returns.
        /// </summary>
        public void ShowGuildInfoImmediate()
        {
            m_showMode = ShowMode.Info;
            if (!IsVisible())
            {
                SetVisible(true);
                return;
            }
            Refresh();
        }

        /// <summary>
        /// Ticking the online box on each show makes a later member-tab request ask for online
        /// members first, unless the player unticks it.
        /// </summary>
        protected override void OnShow()
        {
            uiBehaviour.m_Checkbox_OnLineMember.bChecked = true;
            Refresh();
        }

        public void ShowGuildInfo()
        {
            m_showMode = ShowMode.Info;
            Refresh();
        }

		/// <summary>
		/// Wires every control to its handler once. The five header buttons at the end pick the
		/// member sort column, and each one redraws from the cached list without a new request.
		/// </summary>
		public override void RegisterEvent()
		{
            uiBehaviour.m_Checkbox_OnLineMember.RegisterOnCheckEventHandler(OnLineMember);
            uiBehaviour.m_Checkbox_Info.RegisterOnCheckEventHandler(OnInfoClick);
            uiBehaviour.m_Checkbox_Member.RegisterOnCheckEventHandler(OnMemberTabClick);
            uiBehaviour.m_Checkbox_Function.RegisterOnCheckEventHandler(OnFunctionClick);
            uiBehaviour.m_Checkbox_Play.RegisterOnCheckEventHandler(OnPlayTabClick);
            uiBehaviour.m_Button_Modify1.RegisterClickEventHandler(OnModifyNotice);
            uiBehaviour.m_Button_Modify2.RegisterClickEventHandler(OnModifyHireNotice);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftClick);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightClick);
            uiBehaviour.m_Button_Join.RegisterClickEventHandler(OnButtonJoinClick);
            uiBehaviour.m_Button_SetUp_Sp.RegisterClickEventHandler(OnSumbitForNovice);
            uiBehaviour.m_Button_Canel_Sp.RegisterClickEventHandler(OnCanceltForNovice);
            uiBehaviour.m_Button4_Log.RegisterClickEventHandler(OnQueryLog);
            uiBehaviour.m_Button2_Apply.RegisterClickEventHandler(OnQueryApply);
            uiBehaviour.m_Button1_Exit.RegisterClickEventHandler(OnQueryExit);
            uiBehaviour.m_List_GuildMember.RegisterListOnClickEventHandler(OnMemberClick);
            uiBehaviour.m_List_GuildFunction.RegisterListOnClickEventHandler(OnGuildBulidngClick);
            uiBehaviour.m_Button_GLevelUp.RegisterClickEventHandler(OnGuildLevelUp);
            uiBehaviour.m_Button1_GDonate.RegisterClickEventHandler(OnDonate);
            uiBehaviour.m_Button2_GSkill.RegisterClickEventHandler(OnUpgradeGuildSkill);
            uiBehaviour.m_Button3_GShop.RegisterClickEventHandler(OnShopClick);
            uiBehaviour.m_List_GuildPlayingMethod.RegisterListOnClickEventHandler(OnPlay);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Button3_Rank.RegisterClickEventHandler(OnRankClick);
            uiBehaviour.m_Button_GWage.RegisterClickEventHandler(OnWage);
            uiBehaviour.m_Button4_GWelfare.RegisterClickEventHandler(OnWelfare);


            uiBehaviour.m_Button_Contribute.RegisterClickEventHandler(OnContriSort);
            uiBehaviour.m_Button_Level.RegisterClickEventHandler(OnLevelSort);
            uiBehaviour.m_Button_Official.RegisterClickEventHandler(OnOfficail);
            uiBehaviour.m_Button_Pro.RegisterClickEventHandler(OnProSort);
            uiBehaviour.m_Button_Power.RegisterClickEventHandler(OnPwerClick);
 

		}

        /// <summary>
        /// Each sort handler only changes RoleGuild's sort setting and calls Refresh. How repeat
        /// clicks switch direction is decided inside SetSortProperty.
        /// </summary>
        public bool OnProSort(IXUIButton iXUISprite)
        {
            RoleGuild.Instance.SetSortProperty(RoleGuild.Property.Profession);
            Refresh();
            return true;
        }


        public bool OnPwerClick(IXUIButton iXUISprite)
        {
            RoleGuild.Instance.SetSortProperty(RoleGuild.Property.FightPower);
            Refresh();
            return true;
        }


        public bool OnOfficail(IXUIButton iXUISprite)
        {
            RoleGuild.Instance.SetSortProperty(RoleGuild.Property.OfficalPos);
            Refresh();
            return true;
        }


        public bool OnLevelSort(IXUIButton iXUISprite)
        {
            RoleGuild.Instance.SetSortProperty(RoleGuild.Property.Level);
            Refresh();
            return true;
        }



        public bool OnContriSort(IXUIButton iXUISprite)
        {
            RoleGuild.Instance.SetSortProperty(RoleGuild.Property.Contribution);
            Refresh();
            return true;
        }



        /// <summary>
        /// Returns false when the welfare request is throttled, so nothing is sent.
        /// </summary>
        public bool OnWelfare(IXUIButton iButton)
        {
            if (CheckOperation(QueryMode.QueryWelfare))
            {
                RoleGuild.Instance.SendReqForGuildWelfare();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as OnWelfare: it returns false and sends nothing while the QueryWage slot
        /// is still inside the throttle window.
        /// </summary>
        public bool OnWage(IXUIButton iButton)
        {
            if (CheckOperation(QueryMode.QueryWage))
            {
                RoleGuild.Instance.SendReqForGuildWage();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Also called directly by OnMemberTabClick. The page index is reset to 0 before a new list
        /// is asked for, so paging always starts at the first page of the fresh list. The box's
        /// state picks online-only or all members.
        /// </summary>
        private bool OnLineMember(IXUICheckBox iCheckBox)
        {
            RoleGuild.Instance.m_iGuildMemberIdx = 0;
            if (iCheckBox.bChecked)
            {
                RoleGuild.Instance.SendReqForGuildAllOnlineMember();
            }
            else
            {
                RoleGuild.Instance.SendReqForGuildAllMember();
            }
            return true;
        }

        /// <summary>
        /// Check-box handlers also fire when a box is cleared, so only the checked state switches
        /// the panel.
        /// </summary>
        private bool OnPlayTabClick(IXUICheckBox iCheckBox)
        {
            if (iCheckBox != null && iCheckBox.bChecked)
            {
                m_showMode = ShowMode.Play;
                Refresh();
            }

            return true;
        }


        /// <summary>
        /// Calling Reset before hiding means the next opening starts on the Info tab.
        /// </summary>
        bool OnClose(IXUIButton iButton)
        {
            Reset();
            SetVisible(false);

            return true;
        }

        /// <summary>
        /// Returns false with no dialog opened when the rank query is throttled. Otherwise it shows
        /// the rank dialog right after sending, before any reply arrives.
        /// </summary>
        public bool OnRankClick(IXUIButton iButton)
        {
            if (CheckOperation(QueryMode.QueryRank))
            {
                RoleGuild.Instance.m_iGuildRankPageIdx = 0; //点击排行榜默认显示第一排行榜
                RoleGuild.Instance.SendReqForGuildRankList(); //发送请求
                DlgGuildRank.singleton.SetVisible(true);
                DlgGuildRank.singleton.Refresh();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Row index picks the activity. Row 0 is throttled and asks for activities together with
        /// the guild info. Rows 1 and 2 open their managers or dialogs with no throttle. Row 3
        /// hides this window only when the battle manager reports it showed its own UI.
        /// </summary>
        bool OnPlay(IXUIListItem item)
        {
            if (item.Index == 0)
            {
                if (CheckOperation(QueryMode.QueryActivity))
                {
                    RoleGuild.Instance.SendReqForGuildActivity();
                    RoleGuild.Instance.SendReqForMyGuildInfo();
                }
            }

            else if (item.Index == 1)
            {
                // 公会BOSS
                GuildBossManager.Instance.OpenGuildBoss();
            }
            else if (item.Index == 2)
            {
                //公会副本
                DlgGuildEctype.singleton.SetVisible(true);
            }
            else if (item.Index == 3)
            {
                //公会战
                if(GuildBattleManager.Instance.ShowGuildUI())
					SetVisible(false);
                // Battle info is asked for at most once per 3600 seconds of Time.time. The
                // timestamp is stored only when a request is sent.
                if (Time.time - m_fQueryGuildBattleInfoTime > 3600)
                {
                    GuildBattleManager.Instance.SendReqForGuildBattleInfo();
					m_fQueryGuildBattleInfoTime = Time.time;
                }
            }

            return true;
        }

        /// <summary>
        /// Time.time of the last guild battle info request, used only by the row 3 branch of
        /// OnPlay.
        /// </summary>
        private float m_fQueryGuildBattleInfoTime = -3600f;

        /// <summary>
        /// Shop limits are requested and the shop dialog opens at once, with no throttle slot.
        /// </summary>
        bool OnShopClick(IXUIButton iButton)
        {
            RoleGuild.Instance.SendReqForGuildShopLimits();
            DlgGuildShop.singleton.SetVisible(true);
            return true;
        }

        bool OnUpgradeGuildSkill(IXUIButton iButton)
        {
            RoleGuild.Instance.SendRegForGuildSkill();
            DlgGuildSkill.singleton.SetVisible(true);
            return true;
        }


        bool OnDonate(IXUIButton iButton)
        {
			DlgGuildDonate.singleton.SetVisible(true);
            return true;
        }


        /// <summary>
        /// Permission comes from the authority row for the player's post and needs CanLevelupGuild
        /// == 1. The throttle is checked only after permission passes. When throttled, or when
        /// PlayerGuildInfo is null, nothing is shown.
        /// </summary>
        bool OnGuildLevelUp(IXUIButton iButton)
        {
            if (RoleGuild.Instance.PlayerGuildInfo != null)
            {
                int iPost = RoleGuild.Instance.PlayerGuildInfo.m_btPost;
                DataGuildauthority data = DataGuildauthorityManager.Instance.GetDataByPostID(iPost);
                if (data != null && data.CanLevelupGuild == 1)
                {
                    if (CheckOperation(QueryMode.QueryLevelUp))
                    {
                        DlgGuildLevelUp.singleton.ShowGuildLevelUp();
                    }
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NO_RIGHT"));
                }

            }

            return true;
        }

        /// <summary>
        /// Item.Data is a GuildBuild only for buildings reported by the server; DispGuildFunction
        /// leaves it null for the others. With null data, the ID comes from the row (index + 1) and
        /// the target level is 1. For example, a GuildBuild with ID 3 at level 2 asks for level 3.
        /// </summary>
        bool OnGuildBulidngClick(IXUIListItem item)
        {
            if (item != null)
            {
                int index = item.Index;
                if (CheckOperation(QueryMode.QueryBuildLevelUp))
                {
                    uint btBuildingID = (uint)(index + 1);
                    uint btNextBuildingLvl = 1;
                    bool hv = false;
                    if (item.Data != null)
                    {
                        GuildBuild binfo = item.Data as GuildBuild;
                        btBuildingID = binfo.m_btID;
                        btNextBuildingLvl = (uint)binfo.m_btlvl + 1;
                    }

                    // The building table is searched for the next level's rows of this building.
                    // Finding no match is treated as already being at the top level.
                    List<DataGuildbuilding> bl = DataGuildbuildingManager.Instance.GetDataListByBuildingLv((int)btNextBuildingLvl);

                    DataGuildbuilding gdb = null;

                    foreach (DataGuildbuilding b in bl)
                    {
                        if (b.BuildingID == btBuildingID)
                        {
                            hv = true;
                            gdb = b;
                        }
                    }

                    if (hv)
                    {
                        DlgGuildLevelUp.singleton.ShowGuildBuildingLevelUp(btBuildingID, btNextBuildingLvl, gdb);
                    }
                    else
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Building_LevelUp_Max"));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Clicks on empty rows (null Data) and on the player's own row are ignored. The mute flag
        /// passed on is true whenever m_dwCanSayTime is non-zero, and that value is also passed as
        /// is.
        /// </summary>
        bool OnMemberClick(IXUIListItem item)
        {
            if (item != null)
            {
                if (item.Data != null)
                {
                    GuildMemberInfo info = item.Data as GuildMemberInfo;
                    if (info.m_dwID != PlayerRole.Instance.Id)
                    {
                        DlgChatSelect.singleton.ShowSelect(info.m_dwID, (byte)info.m_wLevel, info.m_btProfession, info.m_strName, info.m_btPost, true, (info.m_dwCanSayTime == 0) ? false : true, info.m_dwCanSayTime);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Post 1 gets the dissolve confirmation and every other post gets the exit confirmation.
        /// This matches the button caption set in RefreshImplement.
        /// </summary>
        bool OnQueryExit(IXUIButton iButton)
        {
            if (CheckOperation(QueryMode.QueryExit))
            {
                PlayerGuildInfo pginfo = RoleGuild.Instance.PlayerGuildInfo;
                if (pginfo != null)
                {
                    byte btPost = pginfo.m_btPost;
                    if (btPost == 1)
                    {
                        DlgGuildConfirmBox.singleton.ShowDissolve();
                    }
                    else
                    {
                        DlgGuildConfirmBox.singleton.ShowExit();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The apply page index is reset to 0 before the request, so the apply list dialog opens on
        /// its first page. Approval needs CanApproval == 1 on the player's post.
        /// </summary>
        bool OnQueryApply(IXUIButton iButton)
        {
            
            if (CheckOperation(QueryMode.QueryApply))
            {
                PlayerGuildInfo pginfo = RoleGuild.Instance.PlayerGuildInfo;
                if (pginfo != null)
                {
                    byte btPost = pginfo.m_btPost;
                    DataGuildauthority data = DataGuildauthorityManager.Instance.GetDataByPostID(btPost);
                    if (data != null && data.CanApproval == 1)
                    {
                        RoleGuild.Instance.m_iGuildApplyPageIdx = 0;
                        RoleGuild.Instance.SendReqForGuildApplyRecord();
                        DlgGuildApplyList.singleton.SetVisible(true);
                    }
                    else
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NO_RIGHT"));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Resets the event page index to 0, then sends the record request and shows and refreshes
        /// the log dialog without waiting for the reply.
        /// </summary>
        bool OnQueryLog(IXUIButton iButton)
        {
            if (CheckOperation(QueryMode.QueryRecord))
            {
                RoleGuild.Instance.m_iGuildEventIdx = 0;
                RoleGuild.Instance.SendReqForGuildRecord();
                DlgGuildLog.singleton.SetVisible(true);
                DlgGuildLog.singleton.Refresh();
            }

            return true;
        }

        /// <summary>
        /// Cancel discards the typed text and hides the edit panel, and sends nothing.
        /// </summary>
        bool OnCanceltForNovice(IXUIButton iButton)
        {
            uiBehaviour.m_Input_Other_Sp.SetText("");
            uiBehaviour.m_Group_Panel.SetVisible(false);
            return true;
        }

        /// <summary>
        /// One edit panel serves both notices; bEditingNew, set by the two modify handlers, decides
        /// which label gets the new text.
        /// </summary>
        bool OnSumbitForNovice(IXUIButton iButton)
        {
            string strNotice = uiBehaviour.m_Input_Other_Sp.GetText();
            // A true result from FilterName is treated as invalid text. The panel stays open so
            // the player can change the text.
            if (Define.FilterName(ref strNotice))
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_NoticeInvalid"));
                return true;
            }
            // The length limit comes from GameConfig and allows text of exactly that length. On
            // success the label is updated locally right after the request is sent, without
            // waiting for the reply.
            if (strNotice.Length <= GameConfig.Instance.MaxGuildNoviceLength)
            {
                RoleGuild.Instance.SendReqForModifyNotice(strNotice);
                uiBehaviour.m_Input_Other_Sp.SetText("");
                uiBehaviour.m_Group_Panel.SetVisible(false);

                if (RoleGuild.Instance.bEditingNew)
                {
                    uiBehaviour.m_Label_Notice2.SetText(strNotice);
                }
                else
                {
                    uiBehaviour.m_Label_Notice1.SetText(strNotice);
                }
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_NOTICE_LENGTH_ERR"));
            }
            return true;
        }

        bool OnButtonJoinClick(IXUIButton iButton)
        {
            DlgFriendAdd.singleton.ShowAddPlayerForGuild();
            return true;
        }



        /// <summary>
        /// Paging only acts on the member tab. It shares the QueryMemberList throttle slot with tab
        /// switching, so a page turn soon after opening the tab is ignored. For example, with 3
        /// pages the index can move up to 2 only.
        /// </summary>
        bool OnRightClick(IXUIButton iButton)
        {
            switch (m_showMode)
            {
                case ShowMode.MemberList:
                    if (CheckOperation(QueryMode.QueryMemberList) && RoleGuild.Instance.m_iGuildMemberIdx < RoleGuild.Instance.m_iGuildMemPageNum - 1)
                    {
                        RoleGuild.Instance.m_iGuildMemberIdx++;
                        Refresh();
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Mirror of OnRightClick: it stops at page 0 and uses the same shared throttle slot.
        /// </summary>
        bool OnLeftClick(IXUIButton iButton)
        {
            switch (m_showMode)
            {
                case ShowMode.MemberList:
                    if (CheckOperation(QueryMode.QueryMemberList) && RoleGuild.Instance.m_iGuildMemberIdx > 0)
                    {
                        RoleGuild.Instance.m_iGuildMemberIdx--;
                        Refresh();
                    }
                    break;
            }


            return true;
        }

        /// <summary>
        /// Permission is tested before CheckOperation in the &amp;&amp; condition, so a player
        /// without rights never uses up the ModifyNotice throttle slot. On success the current
        /// internal notice is decoded from its octets into the input box for editing.
        /// </summary>
        bool OnModifyNotice(IXUIButton iButton)
        {
            if (RoleGuild.Instance.PlayerGuildInfo != null)
            {
                int iPost = RoleGuild.Instance.PlayerGuildInfo.m_btPost;
                DataGuildauthority data = DataGuildauthorityManager.Instance.GetDataByPostID(iPost);
                if (data != null && data.CanModifyInternal == 1 && CheckOperation(QueryMode.ModifyNotice))
                {
                    RoleGuild.Instance.bEditingNew = false;
                    uiBehaviour.m_Group_Panel.SetVisible(true);
                    string strNotice = string.Empty;
                    if (RoleGuild.Instance.MyGuildInfo != null)
                        Define.GetStringFromOctets(RoleGuild.Instance.MyGuildInfo.m_oGuildInfo.m_strGuildNotice, ref strNotice);
                    uiBehaviour.m_Input_Other_Sp.SetText(strNotice);
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NO_RIGHT"));
                }
            }
            return true;
        }

        /// <summary>
        /// Same flow as OnModifyNotice, but for the recruitment notice. It checks CanModifyNew and
        /// marks the edit as the new notice through bEditingNew.
        /// </summary>
        bool OnModifyHireNotice(IXUIButton iButton)
        {
            if (RoleGuild.Instance.PlayerGuildInfo != null)
            {
                int iPost = RoleGuild.Instance.PlayerGuildInfo.m_btPost;
                DataGuildauthority data = DataGuildauthorityManager.Instance.GetDataByPostID(iPost);
                if (data != null && data.CanModifyNew == 1 && CheckOperation(QueryMode.ModifyHireNotice))
                {
                    RoleGuild.Instance.bEditingNew = true;
                    uiBehaviour.m_Group_Panel.SetVisible(true);
                    string strHireNotice = string.Empty;
                    if (RoleGuild.Instance.MyGuildInfo != null)
                        Define.GetStringFromOctets(RoleGuild.Instance.MyGuildInfo.m_oGuildInfo.m_strNewNotice, ref strHireNotice);
                    uiBehaviour.m_Input_Other_Sp.SetText(strHireNotice);
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NO_RIGHT"));
                }
            }
            return true;
        }

        /// <summary>
        /// The timestamp moves only when the call succeeds, so refused calls do not extend the
        /// wait. For example, with MaxGuildQuerySeg 2 and the last send at 9, a call at 10 gives 1,
        /// which is not greater than 2, so it is refused; a call at 11.5 passes and stores 11.5.
        /// </summary>
        bool CheckOperation(QueryMode mode)
        {
            if ((Time.time - m_LastOpTimes[(int)mode]) > GameConfig.Instance.MaxGuildQuerySeg)
            {
                m_LastOpTimes[(int)mode] = Time.time;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The function panel redraws from cached building data and sends no request.
        /// </summary>
        private bool OnFunctionClick(IXUICheckBox iCheckBox)
        {
            if (iCheckBox != null && iCheckBox.bChecked)
            {
                m_showMode = ShowMode.Function;
                Refresh();
            }
            return true;
        }

        /// <summary>
        /// When the throttle allows it, the member list is asked for again through OnLineMember,
        /// which also resets the page. When it does not, the panel redraws from the list already
        /// cached.
        /// </summary>
        private bool OnMemberTabClick(IXUICheckBox iCheckBox)
        {
            if (iCheckBox != null && iCheckBox.bChecked)
            {
                m_showMode = ShowMode.MemberList;
                if (CheckOperation(QueryMode.QueryMemberList))
                {
                    OnLineMember(uiBehaviour.m_Checkbox_OnLineMember);
                }
                else
                {
                    Refresh();
                }
            }
            return true;
        }

        /// <summary>
        /// When the throttle allows it, the guild info is asked for again, and the apply list too
        /// if the player's post may approve. RefreshApplyHint later uses that apply list.
        /// </summary>
        private bool OnInfoClick(IXUICheckBox iCheckBox)
        {
            if (iCheckBox != null && iCheckBox.bChecked)
            {
                m_showMode = ShowMode.Info;
                if (CheckOperation(QueryMode.QueryInfo))
                {
                    RoleGuild.Instance.SendReqForMyGuildInfo();
                    PlayerGuildInfo pginfo = RoleGuild.Instance.PlayerGuildInfo;
                    if (pginfo != null)
                    {
                        byte btPost = pginfo.m_btPost;
                        DataGuildauthority data = DataGuildauthorityManager.Instance.GetDataByPostID(btPost);
                        if (data != null && data.CanApproval == 1)
                        {
                            RoleGuild.Instance.SendReqForGuildApplyRecord();
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The single str is reused for each octet field, because GetStringFromOctets writes into
        /// it by ref. A null MyGuildInfo blanks every label so old guild data is not left showing.
        /// </summary>
        void DispGuildInfo()
        {
            uiBehaviour.m_Function1.SetVisible(true);
            uiBehaviour.m_Checkbox_Info.bChecked = true;
            PtcG2CRes_GuildInfo info = RoleGuild.Instance.MyGuildInfo;
            if (info != null)
            {
                string str = "";
                Define.GetStringFromOctets(info.m_oGuildInfo.m_strGuildName, ref str);       //公会名
                uiBehaviour.m_Label1_Name.SetText(str);
                uiBehaviour.m_Label2_Id.SetText(info.m_oGuildInfo.m_dwGuildID.ToString());  //公会编号
                uiBehaviour.m_Label3_Rank.SetText(info.m_oGuildInfo.m_wRank.ToString());    //公会排名
                uiBehaviour.m_Label4_Level.SetText(info.m_oGuildInfo.m_btGuildLevel.ToString());    //公会等级
                Define.GetStringFromOctets(info.m_oGuildInfo.m_strChairmanName, ref str);     //会长名
                uiBehaviour.m_Label5_Master.SetText(str);
                uiBehaviour.m_Label6_Money.SetText(info.m_oGuildInfo.m_dwGuildFund.ToString());     //公会资金
                // The member cap comes from the guild level table and stays 0 when that level has
                // no row. For example, 23 members at a level allowing 50 shows "23/50".
                int iMax = 0;
                DataGuildlevel data = DataGuildlevelManager.Instance.GetDataByGuildlevel(info.m_oGuildInfo.m_btGuildLevel);
                if (data != null)
                {
                    iMax = data.MaxNum;
                }
                uiBehaviour.m_Label7_Member.SetText(string.Format("{0}/{1}", info.m_oGuildInfo.m_wMemberNum, iMax));   //公会人数
                Define.GetStringFromOctets(info.m_oGuildInfo.m_strGuildNotice, ref str);
                uiBehaviour.m_Label_Notice1.SetText(str);   //内部公告
                Define.GetStringFromOctets(info.m_oGuildInfo.m_strNewNotice, ref str);
                uiBehaviour.m_Label_Notice2.SetText(str);   //招募公告
            }
            else
            {
                string strEmpty = "";
                uiBehaviour.m_Label1_Name.SetText(strEmpty);
                uiBehaviour.m_Label2_Id.SetText(strEmpty);
                uiBehaviour.m_Label3_Rank.SetText(strEmpty);
                uiBehaviour.m_Label4_Level.SetText(strEmpty);
                uiBehaviour.m_Label5_Master.SetText(strEmpty);
                uiBehaviour.m_Label6_Money.SetText(strEmpty);
                uiBehaviour.m_Label7_Member.SetText(strEmpty);
                uiBehaviour.m_Label_Notice1.SetText(strEmpty);
                uiBehaviour.m_Label_Notice2.SetText(strEmpty);
            }
            RefreshApplyHint();
        }

        public void RefreshPlayerGuildInfo()
        {
        }
        /// <summary>
        /// A list row at index m_btID - 1 belongs to building m_btID. Rows filled from server data
        /// are recorded in sb so the second loop does not overwrite them.
        /// </summary>
        void DispGuildFunction()
        {
            uiBehaviour.m_Checkbox_Function.bChecked = true;
            uiBehaviour.m_Function3.SetVisible(true);
            PtcG2CRes_GuildInfo info = RoleGuild.Instance.MyGuildInfo;
            HashSet<int> sb = new HashSet<int>();
            if (info != null)
            {
                foreach (GuildBuild binfo in info.m_oVecBuild)
                {
                    DataGuildbuilding data = DataGuildbuildingManager.Instance.GetDataByBuildingID(binfo.m_btID);
                    IXUIListItem item = uiBehaviour.m_List_GuildFunction.GetItemByIndex(binfo.m_btID - 1);
                    if (item != null)
                    {
                        if (data != null)
                        {
                            // Building 1 keeps its existing row caption. Only its Data and its
                            // place in sb are set.
                            if (binfo.m_btID != 1)
                            {
                                item.Labels[0].SetText(string.Format(LocalString.Instance.Get("GUILD_BUILDING_CAPTION"), data.BuildingName, binfo.m_btlvl));
                            }
                            sb.Add(binfo.m_btID);
                            item.Data = binfo;
                        }
                        else
                        {
                            item.Labels[0].SetText("");
                            item.Data = null;
                        }
                    }
                }
                uiBehaviour.m_Label_Function_Level.SetText(info.m_oGuildInfo.m_btGuildLevel.ToString());
                uiBehaviour.m_Label_Function_Money.SetText(info.m_oGuildInfo.m_dwGuildFund.ToString());
            }

            // Every row the server did not report shows its table name at level 0 and gets null
            // Data. A click on it then uses the index + 1 fallback in OnGuildBulidngClick.
            for (int i = 0; i < uiBehaviour.m_List_GuildFunction.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_List_GuildFunction.GetItemByIndex(i);
                if (item != null && !sb.Contains(i + 1))
                {
                    DataGuildbuilding data = DataGuildbuildingManager.Instance.GetDataByBuildingID(i + 1);
                    if (data != null)
                    {
                        item.Labels[0].SetText(string.Format(LocalString.Instance.Get("GUILD_BUILDING_CAPTION"), data.BuildingName, 0));
                    }
                    else
                    {
                        item.Labels[0].SetText("");
                    }
                    item.Data = null;
                }
            }
        }

        /// <summary>
        /// Null Data makes OnMemberClick ignore the hidden row.
        /// </summary>
        void ClearMemberInfo(IXUIListItem item)
        {
            item.gameObject.active = false;
            item.Data = null;
        }

        /// <summary>
        /// The label order is name, level, profession, post name, fight power, contribution, and
        /// then online status.
        /// </summary>
        void SetMemeberInfo(IXUIListItem item, GuildMemberInfo info)
        {
            item.SetVisible(true);
            string strName = "";
            Define.GetStringFromOctets(info.m_strName, ref strName);
            item.Labels[0].SetText(strName);
            item.Labels[1].SetText(info.m_wLevel.ToString());
            strName = Define.GetProfessionLocalName(info.m_btProfession);
            item.Labels[2].SetText(strName);
            DataGuildauthority data = DataGuildauthorityManager.Instance.GetDataByPostID(info.m_btPost);
            if (data != null)
            {
                item.Labels[3].SetText(data.PostName);
            }
            item.Labels[4].SetText(info.m_dwFightPower.ToString());
            item.Labels[5].SetText(info.m_dwContribution.ToString());
            // Status 1 means online. Otherwise label 6 shows the time since last online from the
            // server clock, and it is set only when that time is later than m_dwLastOnlineTime.
            if (info.m_btStatus == 1)
            {
                item.Labels[6].SetText(LocalString.Instance.Get("Friend_Online"));
            }
            else
            {
                uint uiNow = Synchronization.Instance.GetServerTimeInSeconds();
                if (uiNow > info.m_dwLastOnlineTime)
                {
                    item.Labels[6].SetText(GetLeaveTimeStr(uiNow - info.m_dwLastOnlineTime));
                }
            }

            item.Data = info;
        }

        /// <summary>
        /// Times are rounded down in hour, day, 30-day month and 360-day year units, and under an
        /// hour counts as 1 hour. For example, 90000 s gives 25 h, which is over 24, so it shows 1
        /// day; 2592000 s shows 1 month; 31104000 s shows 1 year.
        /// </summary>
        string GetLeaveTimeStr(uint uiLeaveTime)
        {
            uint h = uiLeaveTime / 3600;
            if (h == 0)
            {
                h = 1;
            }
            if(h <= 24)   
            {
                return string.Format(LocalString.Instance.Get("Guild_LeaveHours"), h);
            }
            uint d = uiLeaveTime / 86400;
            if (d < 30)
            {
                return string.Format(LocalString.Instance.Get("Guild_LeaveDays"), d);
            }

            uint m = uiLeaveTime / 2592000;
            if (m < 12)
            {
                return string.Format(LocalString.Instance.Get("Guild_LeaveMonthes"), m);
            }

            uint y = uiLeaveTime / 31104000;
            return string.Format(LocalString.Instance.Get("Guild_LeaveYears"), y);
        }

        /// <summary>
        /// Maps a sort property to its header arrow sprite. Any other value gives null, and the
        /// caller skips it.
        /// </summary>
        IXUISprite GetPropertySprite(RoleGuild.Property ePropery)
        {
            IXUISprite ixui = null;
            switch(ePropery)
            {
                case RoleGuild.Property.Level:
                    ixui = uiBehaviour.m_Sprite_LevelUp;
                    break;
                case RoleGuild.Property.Profession:
                    ixui = uiBehaviour.m_Sprite_ProUp;
                    break;
                case RoleGuild.Property.OfficalPos:
                    ixui = uiBehaviour.m_Sprite_OfficialUp;
                    break;
                case RoleGuild.Property.FightPower:
                    ixui = uiBehaviour.m_Sprite_PowerUp;
                    break;
                case RoleGuild.Property.Contribution:
                    ixui = uiBehaviour.m_Sprite_ContributeUp;
                    break;
            }

            return ixui;

        }

        /// <summary>
        /// Rows show a slice of the cached sorted list starting at page index times row count. For
        /// example, page index 2 with 8 rows shows entries 16 to 23. Rows past the end are cleared.
        /// </summary>
        void DispGuildMemberList()
        {
            uiBehaviour.m_Checkbox_Member.bChecked = true;
            PtcG2CRes_GuildMemberList info = RoleGuild.Instance.GuildMemberListInfo;
            int iBeginIdx = RoleGuild.Instance.m_iGuildMemberIdx * uiBehaviour.m_List_GuildMember.Count;

            // The values 0 to 4 are cast to RoleGuild.Property to set every header arrow.
            // Descending turns the arrow to 90 degrees and ascending to 270. The main sort column
            // is drawn fully opaque and the others with reduced alpha.
            for (int i = 0; i < 5; ++i)
            {
                IXUISprite sp = GetPropertySprite((RoleGuild.Property)i);
                if (sp != null)
                {
                    Vector3 v = sp.gameObject.transform.localEulerAngles;
                    if (RoleGuild.Instance.IsSortDescend((RoleGuild.Property)i))
                    {
                        v.z = 90;
                    }
                    else
                    {
                        v.z = 270;
                    }
                    sp.gameObject.transform.localEulerAngles = v;

                    if (RoleGuild.Instance.IsMainSortProperty((RoleGuild.Property)i))
                    {
                        sp.Color = new Color(1, 1, 1, 1);
                    }
                    else
                    {
                        sp.Color = new Color(1, 1, 1, 0.4705882352941176f);
                    }
                }
            }

            for (int i = 0; i < uiBehaviour.m_List_GuildMember.Count; i++)
            {
                int iCurIdx = iBeginIdx + i;
                IXUIListItem item = uiBehaviour.m_List_GuildMember.GetItemByIndex(i);
                if (info != null && item != null && iCurIdx < info.m_oVecMemberList.Count)
                {
                    SetMemeberInfo(item, info.m_oVecMemberList[iCurIdx]);
                }
                else if (item != null)
                {
                    ClearMemberInfo(item);
                    item.Data = null;
                }
            }
            // The page label is one-based; an index of 0 with 3 pages reads "1/3".
            uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", RoleGuild.Instance.m_iGuildMemberIdx + 1, RoleGuild.Instance.m_iGuildMemPageNum));
            uiBehaviour.m_Function2.SetVisible(true);
        }

        void DispGuildPlay()
        {
            uiBehaviour.m_Function4.SetVisible(true);
            uiBehaviour.m_Checkbox_Play.bChecked = true;
        }

        /// <summary>
        /// Acts only once the UI is prepared and the Info tab is showing; in other modes the marker
        /// is left as it is. The new-apply marker shows only when the post may approve and the
        /// cached apply list reports m_wSunNum above zero. Every other case hides it.
        /// </summary>
        public void RefreshApplyHint()
        {
            if (Prepared && m_showMode == ShowMode.Info)
            {
                PlayerGuildInfo pginfo = RoleGuild.Instance.PlayerGuildInfo;
                if (pginfo != null)
                {
                    byte btPost = pginfo.m_btPost;
                    DataGuildauthority data = DataGuildauthorityManager.Instance.GetDataByPostID(btPost);
                    if (data != null && data.CanApproval == 1)
                    {
                        PtcG2CRes_GuildApplyList list = RoleGuild.Instance.m_GuildAppList;
                        if (list != null && list.m_wSunNum > 0)
                        {
                            uiBehaviour.m_Sprite_New.gameObject.active = true;
                            return;
                        }
                    }
                }
                {
                    uiBehaviour.m_Sprite_New.gameObject.active = false;
                }
            }
        }

		/// <summary>
		/// Every tab box is cleared and every panel hidden first. The chosen Disp method then
		/// checks its own tab and shows its own panel, so only one panel is ever visible after a
		/// refresh.
		/// </summary>
		protected override void RefreshImplement()
		{
            uiBehaviour.m_Checkbox_Function.bChecked = false;
            uiBehaviour.m_Checkbox_Member.bChecked = false;
            uiBehaviour.m_Checkbox_Info.bChecked = false;
            uiBehaviour.m_Checkbox_Play.bChecked = false;
            uiBehaviour.m_Function4.SetVisible(false);
            uiBehaviour.m_Function3.SetVisible(false);
            uiBehaviour.m_Function2.SetVisible(false);
            uiBehaviour.m_Function1.SetVisible(false);

            switch (m_showMode)
            {
                case ShowMode.Info:
                    DispGuildInfo();
                    break;
                case ShowMode.MemberList:
                    DispGuildMemberList();
                    break;
                case ShowMode.Function:
                    DispGuildFunction();
                    break;
                case ShowMode.Play:
                    DispGuildPlay();
                    break;
            }

            // The exit button caption follows the same post 1 test as OnQueryExit, so it reads as
            // dissolve for that post and as exit for all others.
            PlayerGuildInfo pginfo = RoleGuild.Instance.PlayerGuildInfo;
            if (pginfo != null)
            {
                byte btPost = pginfo.m_btPost;
                if (btPost == 1)
                {
                    uiBehaviour.m_Button1_Exit.SetCaption(LocalString.Instance.Get("GUILD_DISSOVLE"));
                }
                else
                {
                    uiBehaviour.m_Button1_Exit.SetCaption(LocalString.Instance.Get("GUILD_EXIT"));    
                }
            }
		}
	}
}
