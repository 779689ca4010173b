/*
 * Lets a guild member appoint another player to an officer post or dismiss them from it.
 * TargetPlayer, TargetPlayerName and TargetPostIdx are never written in this class, so they must
 * be set before the dialog is shown. OnShow selects the first list row and refreshes, and every
 * list click re-runs RefreshImplement. RefreshImplement fills the title and the selected post's
 * name, description and member count. It also switches the button caption between appoint and
 * dismiss, and enables the button only when the viewer's own post may commission the selected one.
 * OnSubmit sends the request through RoleGuild and closes the dialog.
 */
using System;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using Game.Common;
using client.protocol;


namespace Game.UI
{
    public class DlgGuildSetOfficial : DlgBase<DlgGuildSetOfficial, DlgGuildSetOfficialBehaviour>
    {
        /// <summary>
        /// Maps each list row to a post id: row 0 is post 2 and row 4 is post 6. Row indices
        /// outside 0–4 match no post.
        /// </summary>
        static public byte[] PostList = new byte[]{2,3,4,5,6};
    	
        public override string fileName
        {
            get
            {
                return "DlgGuildSetOfficial.UI";
            }
        }

        public UInt32 TargetPlayer { get; set; }
        public string TargetPlayerName { get; set; }
        /// <summary>
        /// The post the target currently holds. When it equals the selected post, the dialog treats
        /// the action as a dismissal. It defaults to 0, which is not in PostList, so with no value
        /// set every selection counts as an appointment.
        /// </summary>
        public byte TargetPostIdx = 0;

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets a row for each post of PostList.
            for (int i = uiBehaviour.m_List_CheckPage.Count; i < PostList.Length; i++) uiBehaviour.m_List_CheckPage.AddListItem();
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Appoint.RegisterClickEventHandler(OnSubmit);
            uiBehaviour.m_List_CheckPage.RegisterListOnClickEventHandler(OnListClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        public bool OnCloseClick(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        public bool OnListClick(IXUIListItem item)
        {
            Refresh();
            return true;
        }

        /// <summary>
        /// Sends the last flag as false when the selected post is the one the target already holds,
        /// and true otherwise. For a target holding post 3, picking row 1 sends (player, 3, false).
        /// With no valid selection nothing is sent and the dialog stays open.
        /// </summary>
        public bool OnSubmit(IXUIButton iButton)
        {
            int selIndex = uiBehaviour.m_List_CheckPage.GetSelectedIndex();
            if (selIndex >= 0 && selIndex < PostList.Length)
            {
                byte selPost = PostList[selIndex];
                if (selPost == TargetPostIdx)
                {
                    RoleGuild.Instance.SendReqForGuildAppoint(TargetPlayer, selPost, false);
                }
                else
                {
                    RoleGuild.Instance.SendReqForGuildAppoint(TargetPlayer, selPost, true);
                }
                 OnCloseClick(null);
            }
            return true;
        }


        protected override void OnShow()
        {
            // Resets the selection to row 0 every time the dialog opens, so a previous choice does
            // not carry over.
            uiBehaviour.m_List_CheckPage.SetSelectedIndex(0);
            Refresh();
        }

        protected override void RefreshImplement()
        {
            string strTitle = string.Format(LocalString.Instance.Get("GUILD_OFFICAL_SET_TITLE"), TargetPlayerName);
            uiBehaviour.m_Label_Title.SetText(strTitle);
            int selIndex = uiBehaviour.m_List_CheckPage.GetSelectedIndex();
            PtcG2CRes_GuildInfo guildInfo = RoleGuild.Instance.MyGuildInfo;
            if (selIndex >= 0 && selIndex < PostList.Length)
            {
                byte selPost = PostList[selIndex];
                if (TargetPostIdx == selPost)
                {
                    uiBehaviour.m_Button_Appoint.SetCaption(LocalString.Instance.Get("GUILD_DISAPPOINT"));
                }
                else
                {
                    uiBehaviour.m_Button_Appoint.SetCaption(LocalString.Instance.Get("GUILD_APPOINT"));
                }
                DataGuildauthority postInfo = DataGuildauthorityManager.Instance.GetDataByPostID(selPost);
                string strSubTitle = string.Format(LocalString.Instance.Get("GUILD_OFFICAL_SET_SUBTITLE"), postInfo.PostName);
                uiBehaviour.m_Label_Info1.SetText(strSubTitle);
                uiBehaviour.m_Label_Info2.SetText(postInfo.PostIntro);
                // Member counts are read from m_oVecPostNum indexed by post id. The count is shown
                // only when the guild info exists and holds an entry for that id; otherwise Info3
                // keeps its previous text.
                if (guildInfo != null && postInfo != null && selPost >= 0 && selPost < guildInfo.m_oVecPostNum.Count)
                {
                    // A PostMaxNum of -1 puts the localized unlimited string into the second
                    // format slot in place of a number.
                    if (postInfo.PostMaxNum==-1)
                    {
                        uiBehaviour.m_Label_Info3.SetText(string.Format(LocalString.Instance.Get("GUILD_POST_MEMBER_NUM"),
                            guildInfo.m_oVecPostNum[selPost], LocalString.Instance.Get("GUILD_POSTNUMBER_INFINITE")));
                    }
                    else
                    {
                        uiBehaviour.m_Label_Info3.SetText(string.Format(LocalString.Instance.Get("GUILD_POST_MEMBER_NUM"),
                             guildInfo.m_oVecPostNum[selPost], postInfo.PostMaxNum));
                    }
                }

                PlayerGuildInfo myinfo = RoleGuild.Instance.PlayerGuildInfo;
                if (myinfo != null)
                {
                    byte curPlayerPostId = myinfo.m_btPost;
                    DataGuildauthority curPlayerPostInfo = DataGuildauthorityManager.Instance.GetDataByPostID(curPlayerPostId);
                    // The button starts disabled. It turns on only if the viewer's post has the
                    // CanCommissionPost flag for the selected post set to exactly 1; any other
                    // value, or a missing post record, keeps it off. When PlayerGuildInfo is null,
                    // the enable state is left as it was.
                    bool isPlushigh = false;
                    if (curPlayerPostInfo != null)
                    {
                        switch (selPost)
                        {
                            case 2:
                                {
                                    if (curPlayerPostInfo.CanCommissionPost2 == 1)
                                    {
                                        isPlushigh = true;
                                    }
                                }
                                break;
                            case 3:
                                {
                                    if (curPlayerPostInfo.CanCommissionPost3 == 1)
                                    {
                                        isPlushigh = true;
                                    }
                                }
                                break;
                            case 4:
                                {
                                    if (curPlayerPostInfo.CanCommissionPost4 == 1)
                                    {
                                        isPlushigh = true;
                                    }
                                }
                                break;
                            case 5:
                                {
                                    if (curPlayerPostInfo.CanCommissionPost5 == 1)
                                    {
                                        isPlushigh = true;
                                    }
                                }
                                break;
                            case 6:
                                {
                                    if (curPlayerPostInfo.CanCommissionPost6 == 1)
                                    {
                                        isPlushigh = true;
                                    }
                                }
                                break;
                        }
                    }
                    uiBehaviour.m_Button_Appoint.SetEnable(isPlushigh);
                }
            }
            else
            {
                // With no valid row, only the caption is cleared. The button's enable state and
                // the info labels are left as they were.
                uiBehaviour.m_Button_Appoint.SetCaption("");
            }
        }
        
    }
}
