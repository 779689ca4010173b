/*
 * Shows a pop-up menu of actions aimed at one other player, and runs whichever action the player
 * clicks. Either ShowSelect overload stores the target in m_info and calls Refresh;
 * RefreshImplement then sets button captions and enabled states from the friend or hate relation
 * and from the local player's guild post. Each click handler reads m_info and checks a 0.5-second
 * timestamp or the guild authority table. It then sends a request, opens another dialog or shows a
 * fly-text message, and usually hides the menu. The two confirmation callbacks act on whatever
 * m_info holds when the message box is answered.
 */
using System;
using System.Text;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using Game.Data;
namespace Game.UI
{
    /// <summary>
    /// Singleton dialog, reached through DlgBase, whose view is the DlgChatSelectBehaviour named by
    /// fileName; every handler returns true after running.
    /// </summary>
    public class DlgChatSelect : DlgBase<DlgChatSelect, DlgChatSelectBehaviour>
    {
        /// <summary>
        /// Target of the menu, replaced on each ShowSelect; handlers and RefreshImplement read its
        /// player ID, name, guild membership, post and gag state.
        /// </summary>
        private RelationWrapper m_info;
        /// <summary>
        /// Time.time of the last accepted add or remove friend click; it is updated only when a
        /// click passes the 0.5-second check.
        /// </summary>
        private float m_fAddFriendRequestTime;
        /// <summary>
        /// Time.time of the last accepted blacklist click; the branch that opens the friend
        /// confirmation leaves it unchanged.
        /// </summary>
        private float m_fHateFriendRequestTime;
        /// <summary>
        /// Shared by OnWatchPlayerClick and OnButtonSeePet, so a click on either one also starts
        /// the wait for the other.
        /// </summary>
        private float m_fWatchFriendRequestTime;

        public override string fileName
        {
            get { return "DlgChatSelect.UI"; }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Connects each view button to its handler; the kick and invite button, the shut-up button
        /// and the others go to handlers that pick their action from m_info at click time.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Button_AddFriend.RegisterClickEventHandler(OnAddFriend);
            uiBehaviour.m_Button_Blacklist.RegisterClickEventHandler(OnBalckFriend);
            uiBehaviour.m_Button_See.RegisterClickEventHandler(OnWatchPlayerClick);
            uiBehaviour.m_Button_SeePet.RegisterClickEventHandler(OnButtonSeePet);
            uiBehaviour.m_Button_Chat.RegisterClickEventHandler(OnChatClick);
            uiBehaviour.m_Button_TeamInvite.RegisterClickEventHandler(OnTeamInvite);
            uiBehaviour.m_Button_Official.RegisterClickEventHandler(GuildSetOffical);
            uiBehaviour.m_Button_GuildInvite.RegisterClickEventHandler(OnGuildInvite);
            uiBehaviour.m_Button_GuildMaster.RegisterClickEventHandler(OnGuildMaster);
            uiBehaviour.m_Button_Shutup.RegisterClickEventHandler(OnShutUp);
        }

        /// <summary>
        /// Returns at once when no target has been set; otherwise it opens the gag dialog or the
        /// ungag dialog and closes this menu.
        /// </summary>
        public bool OnShutUp(IXUIButton iButton)
        {
            if (m_info == null)
            {
                return true;
            }

            // An already gagged target gets the ungag dialog, which also receives the stored
            // expiry time; other targets get the gag dialog with only ID and name.
            if (m_info.bGaged)
            {
                DlgBase<DlgShutUp, DlgShutUpBehaviour>.singleton.ShowUnGag(m_info.info.m_dwPlayerID, m_info.name, m_info.m_unExpireTime);
                OnClose(null);
            }
            else
            {
                DlgBase<DlgShutUp, DlgShutUpBehaviour>.singleton.ShowGag(m_info.info.m_dwPlayerID, m_info.name);
                OnClose(null);
            }
            return true;
        }

        /// <summary>
        /// Looks up the local player's post in the authority table and lets the player appoint
        /// officers if the post may commission any of posts 2 to 6. If the player has no guild
        /// info, the method does nothing.
        /// </summary>
        public bool GuildSetOffical(IXUIButton iButton)
        {
            client.protocol.PlayerGuildInfo playerinfo = RoleGuild.Instance.PlayerGuildInfo;
            DataGuildauthority guildauthority = null;
            if (playerinfo != null)
            {
                byte post = playerinfo.m_btPost;

                guildauthority = DataGuildauthorityManager.Instance.GetDataByPostID(post);
                if (guildauthority != null && (guildauthority.CanCommissionPost2 == 1 || guildauthority.CanCommissionPost3 == 1 ||
                    guildauthority.CanCommissionPost4 == 1 || guildauthority.CanCommissionPost5 == 1 || guildauthority.CanCommissionPost6 == 1))
                {
                    // Hands the target ID, name and current post to the appointment dialog before
                    // it is shown, so that dialog opens with the values filled in.
                    DlgBase<DlgGuildSetOfficial, DlgGuildSetOfficialBehaviour>.singleton.TargetPlayer = m_info.info.m_dwPlayerID;
                    DlgBase<DlgGuildSetOfficial, DlgGuildSetOfficialBehaviour>.singleton.TargetPlayerName = m_info.name;
                    // m_info.post is a byte when set through the first ShowSelect overload, so
                    // this cast keeps that value unchanged.
                    DlgBase<DlgGuildSetOfficial, DlgGuildSetOfficialBehaviour>.singleton.TargetPostIdx = (byte)m_info.post;
                    DlgBase<DlgGuildSetOfficial, DlgGuildSetOfficialBehaviour>.singleton.SetVisible(true);
                    SetVisible(false);
                }
                else
                {
                    // When the post has no commission rights, only a message is shown and this
                    // menu stays open.
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NO_RIGHT"));
                }
            }
            return true;
        }

        /// <summary>
        /// Makes no authority check of its own; RefreshImplement enables this button only when the
        /// target is a guild member and the local post equals Define.GuildMasterPostId.
        /// </summary>
        public bool OnGuildMaster(IXUIButton iButton)
        {
            // The handover goes through the guild confirmation box, so nothing is sent until the
            // player confirms there.
            DlgBase<DlgGuildConfirmBox, DlgGuildConfirmBoxBehaviour>.singleton.ShowChangeChairMan(m_info.info.m_dwPlayerID, m_info.name);
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// One button does two jobs: for a target in the guild it starts a kick, and otherwise it
        /// sends an invite, matching the caption RefreshImplement gave it.
        /// </summary>
        public bool OnGuildInvite(IXUIButton iButton)
        {
            if (RoleGuild.Instance.PlayerGuildInfo != null)
            {
                int post = RoleGuild.Instance.PlayerGuildInfo.m_btPost;
                // Rights are looked up again at click time from the current post, not taken from
                // the enabled state set at the last refresh.
                DataGuildauthority guildauthority = DataGuildauthorityManager.Instance.GetDataByPostID(post);
                if (m_info.GuildMemeber)
                {
                    if (guildauthority != null && guildauthority.CanKickout == 1)
                    {
                        // A kick is only proposed through the confirmation box, while an invite
                        // goes straight to the server.
                        DlgBase<DlgGuildConfirmBox, DlgGuildConfirmBoxBehaviour>.singleton.ShowKickOut(m_info.info.m_dwPlayerID, m_info.name);
                        SetVisible(false);
                    }
                    else
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NO_RIGHT"));
                    }
                }
                else
                {
                    if (guildauthority != null && guildauthority.CanInvite == 1)
                    {
                        RoleGuild.Instance.SendReqForGuildInvitePlayer(m_info.info.m_dwPlayerID);
                        SetVisible(false);
                    }
                    else
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NO_RIGHT"));
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Opens a private chat unless the target is on the hate list; in that case a message is
        /// shown and the menu stays open.
        /// </summary>
        public bool OnChatClick(IXUIButton iButton)
        {

            string name = m_info.name;
            // When the stored name is empty, the raw name octets in the relation info are decoded
            // as UTF-8 and used in its place.
            if (string.IsNullOrEmpty(name) || name == "")
            {
                name = System.Text.Encoding.UTF8.GetString(m_info.info.m_strname.array());
            }
            if (!RoleRelation.Instance.IsHate(m_info.info.m_dwPlayerID))
            {
                DlgBase<DlgChatPrivately, DlgChatPrivatelyBehaviour>.singleton.ChatWithPlayer(m_info.info.m_dwPlayerID, name);
                SetVisible(false);
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_PlayerInMyHate"));
            }
            return true;
        }

        /// <summary>
        /// Asks the server to observe the target, rate limited by m_fWatchFriendRequestTime. For
        /// example, after an accepted click at 10.0 s, a click at 10.3 s gives 0.3 s, which is not
        /// over 0.5, so only the warning shows; a click at 10.6 s passes.
        /// </summary>
        public bool OnWatchPlayerClick(IXUIButton iButton)
        {
            if (Time.time - m_fWatchFriendRequestTime > 0.5f)
            {
                RoleRelation.Instance.SendObserverFriend(m_info.info.m_dwPlayerID);
                // The time is stamped only on success, so a refused click does not make the wait
                // longer.
                m_fWatchFriendRequestTime = Time.time;
                SetVisible(false);
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Frined_ObserveFriendTwoFrequent"));
            }
            return true;
        }

        /// <summary>
        /// Requests the target's pet information and uses the same rate limit as
        /// OnWatchPlayerClick, with the same message.
        /// </summary>
        public bool OnButtonSeePet(IXUIButton iXUIButton)
        {

            if (Time.time - m_fWatchFriendRequestTime > 0.5f)
            {
                RolePetNew.Instance.SendMsgReqOtherPetInfo(m_info.info.m_dwPlayerID);
                m_fWatchFriendRequestTime = Time.time;
                SetVisible(false);
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Frined_ObserveFriendTwoFrequent"));
            }
            return true;
        }

        /// <summary>
        /// Has three outcomes inside one 0.5-second limit: a friend needs a confirmation first, a
        /// hated player is removed from the hate list, and anyone else is added to the blacklist.
        /// </summary>
        public bool OnBalckFriend(IXUIButton iButton)
        {
            if (Time.time - m_fHateFriendRequestTime > 0.5f)
            {
                if (RoleRelation.Instance.IsFriend(m_info.info.m_dwPlayerID))
                {
                    string strText = LocalString.Instance.Get("Friend_ConfirmHateFriend");
                    string name = "";
                    // The name for the confirmation text is decoded from the relation info octets,
                    // not taken from m_info.name.
                    Game.Data.Define.GetStringFromOctets(m_info.info.m_strname, ref name);
                    strText = string.Format(strText, name);
                    DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(LocalString.Instance.Get("Friend_AddHateFriend"),
                                                                                    strText,
                                                                                    0.0f,
                                                                                    OnConfirmHateFriend);
                    // Returns early without stamping the time or hiding the menu, so the blacklist
                    // request is sent later by OnConfirmHateFriend.
                    return true;
                }
                if (RoleRelation.Instance.IsHate(m_info.info.m_dwPlayerID))
                {
                    RoleRelation.Instance.SendReqDelHate(m_info);
                }
                else
                {
                    RoleRelation.Instance.SendReqAddBlackList(m_info);
                }
                m_fHateFriendRequestTime = Time.time;
                SetVisible(false);

            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Frined_HateFriendTwoFrequent"));
            }
            return true;
        }

        /// <summary>
        /// Message box callback for removing a friend; any answer other than Ok does nothing.
        /// m_info is read when the answer comes, so the request goes to the current target.
        /// </summary>
        public void OnConfirmDelFriend(Dlg_MessageBox.MessageBoxReturn ret, object objectDat)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.Ok)
            {
                if (m_info != null)
                {
                    RoleRelation.Instance.SendReqDelFriend(m_info);
                    SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Message box callback for blacklisting a friend; on Ok it sends the same add-blacklist
        /// request as the non-friend branch of OnBalckFriend.
        /// </summary>
        public void OnConfirmHateFriend(Dlg_MessageBox.MessageBoxReturn ret, object objectDat)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.Ok)
            {
                if (m_info != null)
                {
                    RoleRelation.Instance.SendReqAddBlackList(m_info);
                    SetVisible(false);
                }
            }
        }
        /// <summary>
        /// Toggles friendship: a non-friend gets an add request, while a friend gets a removal
        /// confirmation whose Ok answer runs OnConfirmDelFriend.
        /// </summary>
        public bool OnAddFriend(IXUIButton iButton)
        {
            if (Time.time - m_fAddFriendRequestTime > 0.5f)
            {
                if (m_info != null)
                {

                    if (!RoleRelation.Instance.IsFriend(m_info.info.m_dwPlayerID))
                    {
                        RoleRelation.Instance.SendReqAddFriend(m_info);

                    }
                    else
                    {
                        string strText = LocalString.Instance.Get("Friend_ConfirmDelFriend");
                        string name = "";
                        Game.Data.Define.GetStringFromOctets(m_info.info.m_strname, ref name);
                        strText = string.Format(strText, name);
                        DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(LocalString.Instance.Get("Friend_RemoveFrienship"),
                                                                                strText,
                                                                                0.0f,
                                                                                OnConfirmDelFriend);
                    }
                    // Unlike the blacklist path, both branches stamp the time and hide the menu,
                    // including the one that only opened the confirmation.
                    m_fAddFriendRequestTime = Time.time;
                    SetVisible(false);

                }
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Frined_AddFriendTwoFrequent"));
            }
            return true;
        }

        /// <summary>
        /// When the player is in a team, an invite is sent only by the leader of a team that is not
        /// full. Without a team, a make-team request naming the target is sent. The menu hides in
        /// every case, error cases included.
        /// </summary>
        public bool OnTeamInvite(IXUIButton iButton)
        {
            if (Team.Instnace.InTeam)
            {
                if (Team.Instnace.IsRoleLeader)
                {
                    if (!Team.Instnace.Full)
                    {
                        client.protocol.PtcC2GReq_InviteAddTeam p = new client.protocol.PtcC2GReq_InviteAddTeam();
                        p.m_dwInviteID = m_info.info.m_dwPlayerID;
                        Client.Instance.Network.Send(p);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_SendInvate"));
                    }
                    else
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_Full"));
                    }
                }
                else
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_NotLeader"));
                }
            }
            else
            {
                // This protocol carries the target ID in m_dwObjectPlayerID, while the invite
                // protocol above uses m_dwInviteID.
                client.protocol.PtcC2GReq_ChatMakeTeam p = new client.protocol.PtcC2GReq_ChatMakeTeam();
                p.m_dwObjectPlayerID = m_info.info.m_dwPlayerID;
                Client.Instance.Network.Send(p);
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_SendInvate"));
            }
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Passes the whole target wrapper to the mail dialog and hides this menu.
        /// </summary>
        public bool OnSendMail(IXUIButton iButton)
        {
            DlgBase<DlgMailMain, DlgMailMainBehaviour>.singleton.SendMail(m_info);
            SetVisible(false);
            return true;
        }

        public bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Builds a new wrapper from separate fields, for callers that have no RelationInfo. The
        /// name is decoded into m_info.name only. SetVisible runs before Refresh, so the view
        /// exists when buttons are updated.
        /// </summary>
        public void ShowSelect(UInt32 PlayerId, byte level, UInt16 profession, client.protocol.Octets strName, byte bPost, bool bGuildmember, bool bGaged, uint unExpireTime)
        {
            m_info = new RelationWrapper();
            m_info.info = new client.protocol.RelationInfo();
            m_info.info.m_dwPlayerID = PlayerId;
            m_info.info.m_btlevel = level;
            m_info.info.m_wProfession = profession;
            m_info.GuildMemeber = bGuildmember;
            m_info.bGaged = bGaged;
            m_info.post = bPost;
            m_info.m_unExpireTime = unExpireTime;
            Game.Data.Define.GetStringFromOctets(strName, ref m_info.name);
            SetVisible(true);
            Refresh();
        }


        /// <summary>
        /// Keeps the caller's wrapper by reference and overwrites its name field. Only the first
        /// size() bytes of the octet buffer are decoded as UTF-8.
        /// </summary>
        public void ShowSelect(RelationWrapper info)
        {

            m_info = info;
            m_info.name = System.Text.Encoding.UTF8.GetString(info.info.m_strname.array(), 0, info.info.m_strname.size());
            SetVisible(true);
            Refresh();

        }

        /// <summary>
        /// Sets button states in three passes: friend relation, guild button visibility, then guild
        /// rights. It does nothing until a target with relation info is set.
        /// </summary>
        protected override void RefreshImplement()
        {
            if (m_info == null || m_info.info == null)
            {
                return;
            }

            // A friend is checked before the hate list, so a player on both lists is shown with
            // the friend buttons.
            if (RoleRelation.Instance.IsFriend(m_info.info.m_dwPlayerID))
            {
                uiBehaviour.m_Button_AddFriend.SetCaption(LocalString.Instance.Get("Friend_RemoveFrienship"));
                uiBehaviour.m_Button_AddFriend.SetEnable(true);
                uiBehaviour.m_Button_Blacklist.SetEnable(true);
                uiBehaviour.m_Button_Blacklist.SetCaption(LocalString.Instance.Get("Friend_AddHateFriend"));
                uiBehaviour.m_Button_Chat.SetEnable(true);
                uiBehaviour.m_Button_See.SetEnable(true);
                uiBehaviour.m_Button_TeamInvite.SetEnable(true);
            }
            else if (RoleRelation.Instance.IsHate(m_info.info.m_dwPlayerID))
            {
                // For a hated target, adding a friend and team invites are disabled, and the
                // blacklist button becomes a removal from the hate list.
                uiBehaviour.m_Button_AddFriend.SetCaption(LocalString.Instance.Get("Friend_MakeFriendship"));
                uiBehaviour.m_Button_AddFriend.SetEnable(false);
                uiBehaviour.m_Button_Blacklist.SetEnable(true);
                uiBehaviour.m_Button_Blacklist.SetCaption(LocalString.Instance.Get("Friend_RemoveHateFriend"));
                uiBehaviour.m_Button_Chat.SetEnable(true);
                uiBehaviour.m_Button_See.SetEnable(true);
                uiBehaviour.m_Button_TeamInvite.SetEnable(false);
            }
            else
            {
                uiBehaviour.m_Button_AddFriend.SetEnable(true);
                uiBehaviour.m_Button_AddFriend.SetCaption(LocalString.Instance.Get("Friend_MakeFriendship"));
                uiBehaviour.m_Button_Blacklist.SetEnable(true);
                uiBehaviour.m_Button_Blacklist.SetCaption(LocalString.Instance.Get("Friend_AddHateFriend"));
                uiBehaviour.m_Button_See.SetEnable(true);
                uiBehaviour.m_Button_Chat.SetEnable(true);
                uiBehaviour.m_Button_TeamInvite.SetEnable(true);
            }
            // While the ranking list is open, all four guild buttons are hidden; their enabled
            // state is still computed below.
            if (DlgBase<DlgRankingList, DlgRankingListBehaviour>.singleton.IsVisible())
            {
                uiBehaviour.m_Button_GuildInvite.SetVisible(false);
                uiBehaviour.m_Button_Official.SetVisible(false);
                uiBehaviour.m_Button_GuildMaster.SetVisible(false);
                uiBehaviour.m_Button_Shutup.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Button_GuildInvite.SetVisible(true);
                uiBehaviour.m_Button_Official.SetVisible(true);
                uiBehaviour.m_Button_GuildMaster.SetVisible(true);
                uiBehaviour.m_Button_Shutup.SetVisible(true);
            }
            // If the local player has no guild info, the guild buttons keep whatever enabled state
            // and captions the previous refresh gave them.
            client.protocol.PlayerGuildInfo playerinfo = RoleGuild.Instance.PlayerGuildInfo;
            DataGuildauthority guildauthority = null;
            if (playerinfo != null)
            {
                // A guild ID of zero means the local player has no guild, so every guild action is
                // disabled and the shut-up caption is reset to gag.
                if (playerinfo.m_dwGuildID == 0)
                {
                    uiBehaviour.m_Button_GuildInvite.SetEnable(false);
                    uiBehaviour.m_Button_GuildMaster.SetEnable(false);
                    uiBehaviour.m_Button_Official.SetEnable(false);
                    uiBehaviour.m_Button_Shutup.SetEnable(false);
                    uiBehaviour.m_Button_Shutup.SetCaption(LocalString.Instance.Get("Guild_Gag"));
                }
                else
                {
                    byte post = playerinfo.m_btPost;

                    guildauthority = DataGuildauthorityManager.Instance.GetDataByPostID(post);
                    // If the post has no authority entry, the guild buttons are left unchanged.
                    if (guildauthority != null)
                    {
                        // For a target in the guild, the invite button becomes a kick button that
                        // is enabled only with the kick right.
                        if (m_info.GuildMemeber)
                        {
                            uiBehaviour.m_Button_GuildInvite.SetCaption(LocalString.Instance.Get("GUILD_KICK"));
                            if (guildauthority != null && guildauthority.CanKickout == 1)
                            {
                                uiBehaviour.m_Button_GuildInvite.SetEnable(true);
                            }
                            else
                            {
                                uiBehaviour.m_Button_GuildInvite.SetEnable(false);
                            }

                            // These two enables are provisional; the commission and master checks
                            // just below set the final state.
                            uiBehaviour.m_Button_GuildMaster.SetEnable(true);
                            uiBehaviour.m_Button_Official.SetEnable(true);
                            if (guildauthority != null)
                            {
                                if (guildauthority.CanCommissionPost2 == 1 || guildauthority.CanCommissionPost3 == 1
                                    || guildauthority.CanCommissionPost4 == 1 || guildauthority.CanCommissionPost5 == 1
                                    || guildauthority.CanCommissionPost6 == 1)
                                    uiBehaviour.m_Button_Official.SetEnable(true);
                                else
                                    uiBehaviour.m_Button_Official.SetEnable(false);
                            }

                            // Handing over leadership is only allowed when the local post is the
                            // guild master post.
                            if (guildauthority.PostID == Define.GuildMasterPostId)
                            {
                                uiBehaviour.m_Button_GuildMaster.SetEnable(true);
                            }
                            else
                            {
                                uiBehaviour.m_Button_GuildMaster.SetEnable(false);
                            }

                            if (guildauthority.CanGag == 1)
                            {
                                uiBehaviour.m_Button_Shutup.SetEnable(true);
                            }
                            else
                            {
                                uiBehaviour.m_Button_Shutup.SetEnable(false);
                            }

                            // The caption follows the target's gag state so that it matches the
                            // branch OnShutUp will take.
                            if (m_info.bGaged)
                            {
                                uiBehaviour.m_Button_Shutup.SetCaption(LocalString.Instance.Get("Guild_UnGag"));
                            }
                            else
                            {
                                uiBehaviour.m_Button_Shutup.SetCaption(LocalString.Instance.Get("Guild_Gag"));
                            }
                        }
                        else
                        {
                            // For a target outside the guild, only inviting is possible;
                            // appointing, handover and gagging are disabled and the gag caption is
                            // restored.
                            uiBehaviour.m_Button_GuildInvite.SetCaption(LocalString.Instance.Get("GUILD_INVITE"));
                            if (guildauthority != null && guildauthority.CanInvite == 1)
                            {
                                uiBehaviour.m_Button_GuildInvite.SetEnable(true);
                            }
                            else
                            {
                                uiBehaviour.m_Button_GuildInvite.SetEnable(false);
                            }
                            uiBehaviour.m_Button_GuildMaster.SetEnable(false);
                            uiBehaviour.m_Button_Official.SetEnable(false);
                            uiBehaviour.m_Button_Shutup.SetEnable(false);
                            uiBehaviour.m_Button_Shutup.SetCaption(LocalString.Instance.Get("Guild_Gag"));
                        }
                    }
                }
            }
            // The name label is set after every branch, so it is updated even when the guild
            // checks change nothing.
            uiBehaviour.m_Label_TargetName.SetText(m_info.name);
        }
    }
}
