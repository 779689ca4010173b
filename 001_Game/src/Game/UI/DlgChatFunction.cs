/*
 * Drives the chat-function popup for one target player. Show records the player's id and name and
 * makes the panel visible, and RegisterEvent attaches a click handler to each button of the bound
 * DlgChatFunctionBehaviour. Most handlers forward the stored name or id to a game service (friend,
 * blacklist, guild invite, chat, PK, team or player view) and then hide the panel. The stored
 * target is shared by all handlers, so they act on whatever Show last accepted.
 */
using App.Tiles;
using Gameplay;
using Game.UI.UICommon;
using Localization;
using UnityEngine;

namespace Game.UI
{
    public class DlgChatFunction : DlgBase<DlgChatFunction, DlgChatFunctionBehaviour>
    {
        /// <summary>
        /// Holds the target from the last accepted Show. Name-based actions read _roleName and
        /// id-based ones read _roleId.
        /// </summary>
        private uint _roleId = 0;
        private string _roleName = StringTable.ResourceString8();

        public override string fileName
        {
            get
            {
                return StringTable.ChatFunctionFileName();
            }
        }

        /// <summary>
        /// A zero roleId is accepted only with a name that is neither empty nor the StringTable
        /// default that _roleName starts with. For example, Show(0, "") returns and leaves the
        /// previous target and visibility unchanged. Any nonzero roleId is accepted with whatever
        /// name is passed.
        /// </summary>
        public void Show(uint roleId, string name)
        {
            if (roleId == 0)
            {
                if (string.IsNullOrEmpty(name) || name == StringTable.ResourceString8())
                {
                    return;
                }
            } 
            _roleId = roleId;
            _roleName = name;
            SetVisible(true);
        }

        /// <summary>
        /// Each field is dereferenced directly, so every control must be non-null by now: either
        /// found in the prefab or filled by HandleNullException in debug mode.
        /// </summary>
        public override void RegisterEvent()
        {
            DlgChatFunctionBehaviour behaviour = GetBehaviour();
            behaviour.m_Button_Close.RegisterClickEventHandler(OnClickButton_Button_CloseButton);
            behaviour.m_Button_Add.RegisterClickEventHandler(OnClickButton_Button_AddButton);
            behaviour.m_Button_Blacklist.RegisterClickEventHandler(OnClickButton_Button_BlacklistButton);
            behaviour.m_Button_Chat.RegisterClickEventHandler(OnClickButton_Button_ChatButton);
            behaviour.m_Button_GuildInvite.RegisterClickEventHandler(OnClickButton_Button_GuildInviteButton);
            behaviour.m_Button_PK.RegisterClickEventHandler(OnClickButton_Button_PkButton);
            behaviour.m_Button_See.RegisterClickEventHandler(OnClickButton_Button_SeeButton);
            behaviour.m_Button_SeePet.RegisterClickEventHandler(OnClickButton_Button_SeePetButton);
            behaviour.m_Button_Team.RegisterClickEventHandler(OnClickButton_Button_TeamButton);
            behaviour.m_Button_TeamInvite.RegisterClickEventHandler(OnClickButton_Button_TeamInviteButton);
        }
                    
        
        bool OnClickButton_Button_AddButton(IXUIButton btn)
        {
            // The friend request goes by name, not by id.
            PlayerRecordCache.Instance().AddFriend(_roleName);            
            SetVisible(false);
            return true;
        }

        bool OnClickButton_Button_BlacklistButton(IXUIButton btn)
        {
            PlayerRecordCache.Instance().FriendSystemBlockReq(_roleName);            
            SetVisible(false);
            return true;
        }

        bool OnClickButton_Button_ChatButton(IXUIButton btn)
        {
            // Passes the target name to the chat dialog's AppendMessage.
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.AppendMessage(_roleName);
            SetVisible(false);
            return true;
        }

        bool OnClickButton_Button_GuildInviteButton(IXUIButton btn)
        {
            GuildBattleManager.Instance().ExcuteInvitationReq(_roleName);            
            SetVisible(false);
            return true;
        }

        bool OnClickButton_Button_PkButton(IXUIButton btn)
        {            
            // PK and the other id-based actions send _roleId, which is 0 when Show accepted a
            // name-only target.
            GrailNetwork.Instance().SendPKReq(_roleId);            
            SetVisible(false);
            return true;
        }

        bool OnClickButton_Button_SeeButton(IXUIButton btn)
        {
            DlgBase<DlgSeePlayer, DlgSeePlayerBehaviour>.singleton.Show(_roleId);
            SetVisible(false);
            return true;
        }

        bool OnClickButton_Button_SeePetButton(IXUIButton btn)
        {               
            return true;
        }

        bool OnClickButton_Button_TeamButton(IXUIButton btn)
        {
            TeamService.Instance().SendRequestTeamReq(_roleId);
            SetVisible(false);
            return true;
        }

        bool OnClickButton_Button_TeamInviteButton(IXUIButton btn)
        {            
            TeamService.Instance().SendInviteJoinReq(_roleId);          
            SetVisible(false);
            return true;
        }

        bool OnClickButton_Button_CloseButton(IXUIButton btn)
        {
            // Close only hides the panel. The stored target stays until the next accepted Show
            // replaces it.
            SetVisible(false);
            return true;
        }
    }
}
