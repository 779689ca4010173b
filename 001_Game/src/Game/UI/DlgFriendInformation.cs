/*
 * Shows one player's profile and offers actions on them. Callers set Friend and Relation before
 * showing the dialog, because OnShow reads both through ShowDetails to fill the labels and to
 * choose which buttons appear. Each button handler ignores the click when Friend is null;
 * otherwise it passes the player's name or UId to PlayerRecordCache or TeamService. Only delete
 * also closes the dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using Localization;
using Gameplay;
using Gameplay2;
using App.Tiles;
using App.Configuration;

namespace Game.UI
{
    public class DlgFriendInformation : DlgBase<DlgFriendInformation, DlgFriendInformationBehaviour>
    {
        /// <summary>
        /// 显示数据
        /// </summary>
        public PlayerRecord Friend
        {
            get
            {
                return _friendInfo;
            }
            set
            {
                _friendInfo = value;
            }
        }

        /// <summary>
        /// The backing fields keep their values after the dialog hides, so showing it again without
        /// new values displays the previous player.
        /// </summary>
        private PlayerRecord _friendInfo;

        public Permission Relation
        {
            get
            {
                return _friendRelationType;
            }
            set
            {
                _friendRelationType = value;
            }
        }

        private Permission _friendRelationType;

        public override string fileName
        {
            get { return StringTable.CachedString2462(); }
        }

        public override int layer
        {
            get { return -1; }
        }

        protected override void OnShow()
        {
            ShowDetails();
        }

        /// <summary>
        /// 填充好友信息
        /// </summary>
        public void ShowDetails()
        {
            // With no Friend set, the labels and buttons keep whatever the previous show left.
            if(Friend == null)
            {
                return;
            }
            GetBehaviour().m_Label_Level.SetText(Friend.m_osLevel.ToString());
            GetBehaviour().m_Label_Name.SetText(Friend.m_ostrName);
            // The index check keeps the vocation name array from being read out of range, and an
            // out-of-range vocation leaves the old vocation text. The text key is a fixed prefix
            // joined to the vocation name and resolved by TextLocalizer.
            if (Friend.m_oby8Vocation >= 0 && Friend.m_oby8Vocation < AttributeFormatter.m_s_VocationName.Length)
            {
                GetBehaviour().m_Label_Vocation.SetText(TextLocalizer.singleton.GetSystemValue(StringTable.CachedText648() + AttributeFormatter.m_s_VocationName[Friend.m_oby8Vocation]));
            }

            // Value16 shows Add and hides Delete, and every other relation shows Delete instead;
            // Value2 hides both the view and challenge buttons. E.g. Value16 shows Add, view and
            // challenge.
            GetBehaviour().m_Button_AddFriend.SetVisible(Relation == Permission.Value16);
            GetBehaviour().m_Button_Del.SetVisible(Relation != Permission.Value16);
            GetBehaviour().m_Button_Team.SetVisible(Relation != Permission.Value2);
            GetBehaviour().m_Button_TeamApply.SetVisible(Relation != Permission.Value2);

        }
        public override void Init()
        {
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_AddFriend.RegisterClickEventHandler(OnClickAddFriendBtn);   //添加好友
            GetBehaviour().m_Button_Blackpull.RegisterClickEventHandler(OnClickBlackpullBtn);   //拉入黑名单
            GetBehaviour().m_Button_Chat.RegisterClickEventHandler(OnClickChatBtn);             //私聊
            GetBehaviour().m_Button_Del.RegisterClickEventHandler(OnClickDelBtn);               //删除好友
            GetBehaviour().m_Button_Team.RegisterClickEventHandler(OnClickTeamMenber);          //3V3查看
            GetBehaviour().m_Button_TeamApply.RegisterClickEventHandler(OnClickOneVOne);        //1v1组队arena
        }

        /// <summary>
        /// 添加好友
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        bool OnClickAddFriendBtn(IXUIButton button)
        {
            if (Friend == null)
            {
                return true;
            }

            // Requests by name, unlike the request dialog, which sends a type and an id; the
            // dialog stays open.
            PlayerRecordCache.singleton.AddFriendRequest(Friend.m_ostrName);
            return true;
        }

        /// <summary>
        /// 拉入黑名单
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        bool OnClickBlackpullBtn(IXUIButton button)
        {
            if (Friend == null)
            {
                return true;
            }
            // Like adding, blocking goes by name and leaves the dialog open.
            PlayerRecordCache.singleton.AddBlackRequest(Friend.m_ostrName);
            return true;
        }

        /// <summary>
        /// 私聊
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        bool OnClickChatBtn(IXUIButton button)
        {
            if (Friend == null)
            {
                return true;
            }
            // Opens chat with the player's name posted into it and hides the main dialog; this
            // dialog itself stays visible.
            DlgChatDynamic.singleton.SetVisible(true);
            DlgChatDynamic.singleton.PostText(Friend.m_ostrName);
            DlgMain.singleton.SetVisible(false);
            return true;
        }

        /// <summary>
        /// 移除好友
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        bool OnClickDelBtn(IXUIButton button)
        {
            if (Friend == null)
            {
                return true;
            }
            // Deletion is keyed by UId together with the current Relation, and the dialog closes
            // afterwards.
            PlayerRecordCache.singleton.DelFriendRequest(Friend.m_odwUId, Relation);
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// 查看玩家
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        bool OnClickTeamMenber(IXUIButton button)
        {
            if (Friend == null)
            {
                return true;
            }
            // View and challenge both go by UId through TeamService.
            TeamService.singleton.CheckPlayer(Friend.m_odwUId);
            return true;
        }
        /// <summary>
        /// 切磋
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        bool OnClickOneVOne(IXUIButton button)
        {
            if (Friend == null)
            {
                return true;
            }
            TeamService.singleton.OneVOne(Friend.m_odwUId);
            return true;
        }
    }
}
