/*
 * Handles the action popup for one selected player. Callers store the player's numeric id with
 * SetKind and the name with SetName. RegisterEvent then wires each button of
 * DlgTargetFunctionBehaviour to a handler. Every handler passes the stored id or name on to
 * another dialog or service, hides the popup and returns true. Handlers read whatever was stored
 * last, so both values should be set before the popup is shown.
 */
using System;
using Game.UI.UICommon;
using App.Tiles;
using Gameplay;
using Localization;

namespace Game.UI
{
    public class DlgTargetFunction : DlgBase<DlgTargetFunction, DlgTargetFunctionBehaviour>
    {        
        private UInt32 m_Id;
        /// <summary>
        /// Returns m_Id; the panel whose buttons RegisterEvent wires is reached with
        /// base.GetBehaviour().
        /// </summary>
        public UInt32 ShowDpad()
        {
            return m_Id;
        }

        public void SetKind(UInt32 value)
        {
            m_Id = value;
        }

        private string m_Name;
        public string GetName()
        {
            return m_Name;
        }

        public void SetName(string value)
        {
            m_Name = value;
        }

        // Whether the popup's box collider is on (off for a boss target); only recorded, nothing here reads it.
        private bool m_BoxCollider;
        public void SetBoxCollider(bool isBoss)
        {
            m_BoxCollider = !isBoss;
        }

        public void SetMonsterName(string value)
        {
            SetName(value);
        }

        public override string fileName
        {
            get { return StringTable.CachedString3215(); }
        }

        public override int layer
        {
            get { return -1; }
        }

        public override void Init()
        {
            
        }

        
        /// <summary>
        /// Wires nine handlers; the m_Label control gets none. Each button field must be non-null
        /// at this point, or the registration call throws.
        /// </summary>
        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnCilckClose);   
            base.GetBehaviour().m_Button_Add.RegisterClickEventHandler(OnCilckAdd);
            base.GetBehaviour().m_Button_Chat.RegisterClickEventHandler(OnCilckChat);
            base.GetBehaviour().m_Button_PK.RegisterClickEventHandler(OnCilckPK);
            base.GetBehaviour().m_Button_See.RegisterClickEventHandler(OnCilckTargetEquipAttributes);
            base.GetBehaviour().m_Button_Team.RegisterClickEventHandler(OnCilckTeam);
            base.GetBehaviour().m_Button_TeamInvite.RegisterClickEventHandler(OnCilckTeamInvite);
            base.GetBehaviour().m_Button_GuildInvite.RegisterClickEventHandler(OnCilckGuildInvite);
            base.GetBehaviour().m_Button_SeePet.RegisterClickEventHandler(ClickViewTargetPetsHandler);
        }

        /// <summary>
        /// Passes the stored id to the pet dialog as its slot argument, then hides this popup.
        /// </summary>
        private Boolean ClickViewTargetPetsHandler(IXUIButton btn)
        {
            DlgSeePet.singleton.ShowPetBySlot(ShowDpad());
            SetVisible(false);
            return true;
        }

        bool OnCilckClose(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Add, chat and guild invite use the stored name. PK, equipment, pets, team and team
        /// invite use the stored id.
        /// </summary>
        bool OnCilckAdd(IXUIButton btn)
        {
            PlayerRecordCache.Instance().AddFriend(GetName());
            SetVisible(false);
            return true;
        }

        bool OnCilckChat(IXUIButton btn)
        {
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.PostText(GetName());
            SetVisible(false);
            return true;
        }

        bool OnCilckPK(IXUIButton btn)
        {
            GrailNetwork.GetNetworkClient().egq(ShowDpad());
            SetVisible(false);
            return true;
        }

        bool OnCilckTargetEquipAttributes(IXUIButton btn)
        {
            DlgSeePlayer.singleton.OpenForPlayer(ShowDpad());
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Team and team invite pass the same id to TeamService but through two different members.
        /// </summary>
        bool OnCilckTeam(IXUIButton btn)
        {
            TeamService.A().D(ShowDpad());
            SetVisible(false);
            return true;
        }
        bool OnCilckTeamInvite(IXUIButton btn)
        {
            TeamService.A().d(ShowDpad());
            SetVisible(false);
            return true;
        }

        bool OnCilckGuildInvite(IXUIButton btn)
        {
            GuildBattleManager.Instance().SendGuildInvite(GetName());
            SetVisible(false);
            return true;
        }
    }
}
