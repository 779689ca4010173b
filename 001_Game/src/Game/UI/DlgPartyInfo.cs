/*
 * Shows a two-seat team panel with labels, action buttons and 3D previews. The leader always gets
 * a preview, and when the team is full a second member gets one too. Each preview is a locally
 * spawned character placed over one of two UI textures. Reset runs each time the dialog is shown:
 * it rebuilds the previews from Team member data and records a pending outfit UI effect ID for
 * each side. Models load asynchronously, so OnPlayerModelLoaded places or removes them, and Update
 * plays each pending effect once its model's Object exists. RefreshButtons and
 * OnTeamButtonSelected share one index-to-action mapping and must change together.
 */
using UnityEngine;
using System;
using ProtoTable;

using Game.Data;
using Game.UI;
using Game.UI.UICommon;
using Game.Tools;
using Game.Logic;

namespace Game.UI
{
    /// <summary>
    /// Controller for the dialog; uiBehaviour supplies the bound controls, and the fields at the
    /// end hold the two preview characters, their running effect handles and their pending effect
    /// IDs.
    /// </summary>
    public class DlgPartyInfo : DlgBase<DlgPartyInfo, DlgPartyInfoBehaviour>
    {
        public override string fileName
        {
            get
            {
                return("DlgPartyInfo.UI");
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets the four action slots.
            for (int i = uiBehaviour.m_List_Team.Count; i < 4; i++) uiBehaviour.m_List_Team.AddListItem();
            // All four action slots start hidden; RefreshButtons decides which of them to show
            // from the team state.
            uiBehaviour.m_List_Team.GetItemByIndex(0).SetVisible(false);
            uiBehaviour.m_List_Team.GetItemByIndex(1).SetVisible(false);
            uiBehaviour.m_List_Team.GetItemByIndex(2).SetVisible(false);
            uiBehaviour.m_List_Team.GetItemByIndex(3).SetVisible(false);
        }

        public override void Reset()
        {
            // Previous previews are always dropped first, so a reopen never keeps models from an
            // earlier team layout.
            CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_TeamLeader);
            m_characterLeader = null;
            CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_TeamMember);
            m_characterMember = null;

            // Outside a team nothing is rebuilt, so both previews stay removed and no model is
            // placed.
            if (Team.Instnace.InTeam == true)
            {
                if (Team.Instnace.Full)
                {
                    CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_TeamLeader);
                    CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_TeamMember);
                    // Both characters are requested with OnPlayerModelLoaded as callback; their
                    // Object may not exist yet, which is why placement and effects are left to
                    // RefreshModel, the callback and Update.
                    m_characterLeader = CharacterManager.Instance.AddLocalCharacter(Define.LocalCharacterType_TeamLeader, 2, OnPlayerModelLoaded);
                    m_characterMember = CharacterManager.Instance.AddLocalCharacter(Define.LocalCharacterType_TeamMember, 2, OnPlayerModelLoaded);

                    // The as-cast gives null for a character that is not a Player, in which case
                    // profession and outfit setup for that side is skipped.
                    Player leader = m_characterLeader as Player;
                    if (leader != null)
                    {
                        leader.Profession = Team.Instnace.GetMemberByIndex(0).Profession;
                        leader.RefreshProperty();

                        // A nonzero DressID puts the outfit on the avatar, and the outfit's UI
                        // effect ID, looked up by DressCsvID, is queued for Update. The running
                        // effect is stopped first, which resets its handle to -1 so
                        // PlayDressEffect will accept the new one.
                        if (Team.Instnace.GetMemberByIndex(0).DressID != 0)
                        {
                            leader.ChangeDressAvatar(Team.Instnace.GetMemberByIndex(0).DressID);
                            leader.RefreshDress(true);
                            
                            StopDressEffect(true,false);
                            DataDress dressData = DataDressManager.Instance.GetDataByDressID(Team.Instnace.GetMemberByIndex(0).DressCsvID);
                            if (dressData != null)
                            {
                                // Only stored as pending here, since the model may still be
                                // loading and has no position to attach the effect to.
                                m_RefreshLeaderDressEffectID = dressData.UIEffect;
                            }
                        }
                        else
                        {
                            // Without an outfit the dress is turned off, the fixed armour avatar
                            // is applied and the pending effect is cleared, so this side shows no
                            // outfit effect.
                            leader.RefreshDress(false);
                            leader.ChangeArmourAvatar(10001);
                            StopDressEffect(true,false);
                            m_RefreshLeaderDressEffectID = 0;
                        }
                    }

                    // Same setup as the leader, but for slot 1 and the member's effect fields.
                    Player member = m_characterMember as Player;
                    if (member != null)
                    {
                        member.Profession = Team.Instnace.GetMemberByIndex(1).Profession;
                        member.RefreshProperty();
                        if (Team.Instnace.GetMemberByIndex(1).DressID != 0)
                        {
                            member.ChangeDressAvatar(Team.Instnace.GetMemberByIndex(1).DressID);
                            member.RefreshDress(true);
                            StopDressEffect(false, true);
                            DataDress dressData = DataDressManager.Instance.GetDataByDressID(Team.Instnace.GetMemberByIndex(1).DressCsvID);
                            if (dressData != null)
                            {
                                m_RefreshMemberDressEffectID = dressData.UIEffect;
                            }
                        }
                        else
                        {
                            member.RefreshDress(false);
                            member.ChangeArmourAvatar(10001);
                            StopDressEffect(false, true);
                            m_RefreshMemberDressEffectID = 0;
                        }
                    }
                }
                else
                {
                    // Not full: only slot 0 gets a preview; the member character stays removed
                    // from the start of Reset.
                    CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_TeamLeader);
                    m_characterLeader = CharacterManager.Instance.AddLocalCharacter(Define.LocalCharacterType_TeamLeader, 2, OnPlayerModelLoaded);

                    Player leader = m_characterLeader as Player;
                    if (leader != null)
                    {
                        leader.Profession = Team.Instnace.GetMemberByIndex(0).Profession;
                        leader.RefreshProperty();

                        if (Team.Instnace.GetMemberByIndex(0).DressID != 0)
                        {
                            leader.ChangeDressAvatar(Team.Instnace.GetMemberByIndex(0).DressID);
                            leader.RefreshDress(true);

                            StopDressEffect(true,false);
                            DataDress dressData = DataDressManager.Instance.GetDataByDressID(Team.Instnace.GetMemberByIndex(0).DressCsvID);
                            if (dressData != null)
                            {
                                m_RefreshLeaderDressEffectID = dressData.UIEffect;
                            }
                        }
                        else
                        {
                            leader.RefreshDress(false);
                            leader.ChangeArmourAvatar(10001);
                            StopDressEffect(true,false);
                            m_RefreshLeaderDressEffectID = 0;
                        }
                    }
                }
                // Places whichever models already have an Object; models still loading are placed
                // when OnPlayerModelLoaded fires.
                RefreshModel();
            }

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_List_Team.RegisterListOnClickEventHandler(OnTeamButtonSelected);
        }

        /// <summary>
        /// Reset runs before base.SetVisible so the characters are requested as the panel appears;
        /// on hide, the previews and both running effects are torn down after the base call.
        /// </summary>
        public override void SetVisible(bool bIsVisible)
        {
            if (bIsVisible == true)
            {
                Reset();
            }

            base.SetVisible(bIsVisible);

            if(bIsVisible == false)
            {
                CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_TeamLeader);
                m_characterLeader = null;
                CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_TeamMember);
                m_characterMember = null;

                // Both handles return to -1 here, so the next show can start effects again.
                StopDressEffect(true,true);
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Every refresh reads the labels, buttons and model placement fresh from Team and
        /// DlgPartySetting.
        /// </summary>
        protected override void RefreshImplement()
        {
            RefreshLevelInfo();
            RefreshTeamLeader();
            RefreshTeamMember();
            RefreshButtons();
            RefreshModel();
        }

        /// <summary>
        /// Polls each frame until a preview's Object exists, then plays its pending outfit effect
        /// once by zeroing the pending ID. Example: leader pending 7 with Object still null just
        /// waits; on the first frame Object is set, PlayDressEffect(7, 0) runs and the pending ID
        /// becomes 0.
        /// </summary>
        public override void Update()
        {
            if (Prepared == false)
            {
                return;
            }

            if (m_characterLeader != null && m_characterLeader.Object != null && m_RefreshLeaderDressEffectID != 0 )
            {
                // Passing 0 for the other side leaves that side alone, because PlayDressEffect
                // skips zero IDs.
                PlayDressEffect(m_RefreshLeaderDressEffectID,0);
                m_RefreshLeaderDressEffectID = 0;
            }
            if (m_characterMember != null && m_characterMember.Object != null && m_RefreshMemberDressEffectID != 0 )
            {
                PlayDressEffect(0,m_RefreshMemberDressEffectID);
                m_RefreshMemberDressEffectID = 0;
            }
        }
#region 事件响应
        /// <summary>
        /// Hides the dialog, which also removes the previews and effects, then refreshes
        /// DlgEctypeEntry.
        /// </summary>
        bool OnClickClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            DlgEctypeEntry.singleton.Refresh();
            return true;
        }

        /// <summary>
        /// Stage index 0 always shows the free-difficulty text whatever m_iDiffIndex holds.
        /// Otherwise difficulty 1 to 3 picks its own string, and any other value falls back to the
        /// free text. Each label gets the shared difficulty suffix appended.
        /// </summary>
        void RefreshLevelInfo()
        {
            uiBehaviour.m_Label_Chapter.SetText(DlgPartySetting.singleton.GetChapterString());
            uiBehaviour.m_Label_Room.SetText(DlgPartySetting.singleton.GetLevelString());
            if (DlgPartySetting.singleton.m_iStageIndex == 0)
            {
                uiBehaviour.m_Label_Difficulty.SetText(LocalString.Instance.Get("LocalName_TeamSearch_Free") + LocalString.Instance.Get("LocalName_TeamUI_Difficulty"));
            }
            else
            {
                if (DlgPartySetting.singleton.m_iDiffIndex == 1)
                {
                    uiBehaviour.m_Label_Difficulty.SetText(LocalString.Instance.Get("LocalName_Ectype_Difficult1") + LocalString.Instance.Get("LocalName_TeamUI_Difficulty"));
                }
                else if (DlgPartySetting.singleton.m_iDiffIndex == 2)
                {
                    uiBehaviour.m_Label_Difficulty.SetText(LocalString.Instance.Get("LocalName_Ectype_Difficult2") + LocalString.Instance.Get("LocalName_TeamUI_Difficulty"));
                }
                else if (DlgPartySetting.singleton.m_iDiffIndex == 3)
                {
                    uiBehaviour.m_Label_Difficulty.SetText(LocalString.Instance.Get("LocalName_Ectype_Difficult3") + LocalString.Instance.Get("LocalName_TeamUI_Difficulty"));
                }
                else
                {
                    uiBehaviour.m_Label_Difficulty.SetText(LocalString.Instance.Get("LocalName_TeamSearch_Free") + LocalString.Instance.Get("LocalName_TeamUI_Difficulty"));
                }
            }
        }

        void RefreshTeamLeader()
        {
            // Slot 0 is treated as the leader; if it is empty the leader labels keep whatever text
            // they had.
            Team.StrTeamMember teamLeader = Team.Instnace.GetMemberByIndex(0);
            if (teamLeader == null)
            {
                return;
            }
            uiBehaviour.m_Label_Level1.SetText(teamLeader.level.ToString());
            uiBehaviour.m_Label_Job1.SetText(Define.GetProfessionLocalName(teamLeader.Profession));
            uiBehaviour.m_Label_Player1.SetText(teamLeader.strname);
            uiBehaviour.m_Label_Power1.SetText(teamLeader.FightPower.ToString());
        }

        void RefreshTeamMember()
        {
            // Member labels are shown only when the team is full and slot 1 holds a member; every
            // other case hides all four.
            if (Team.Instnace.Full)
            {
                Team.StrTeamMember teamMember = Team.Instnace.GetMemberByIndex(1);
                if (teamMember != null)
                {
                    uiBehaviour.m_Label_Level2.SetVisible(true);
                    uiBehaviour.m_Label_Job2.SetVisible(true);
                    uiBehaviour.m_Label_Player2.SetVisible(true);
                    uiBehaviour.m_Label_Power2.SetVisible(true);
                    uiBehaviour.m_Label_Level2.SetText(teamMember.level.ToString());
                    uiBehaviour.m_Label_Job2.SetText(Define.GetProfessionLocalName(teamMember.Profession));
                    uiBehaviour.m_Label_Player2.SetText(teamMember.strname);
                    uiBehaviour.m_Label_Power2.SetText(teamMember.FightPower.ToString());
                    return;
                }
            }
            uiBehaviour.m_Label_Level2.SetVisible(false);
            uiBehaviour.m_Label_Job2.SetVisible(false);
            uiBehaviour.m_Label_Player2.SetVisible(false);
            uiBehaviour.m_Label_Power2.SetVisible(false);
        }

        /// <summary>
        /// Slot meanings by state. Full team, leader: disband, observe, kick, promote. Full team,
        /// not leader: observe leader, leave. Leader alone with Count 1: disband, invite. Anything
        /// else: all slots hidden.
        /// </summary>
        void RefreshButtons()
        {
            if (Team.Instnace.Full)
            {
                if (Team.Instnace.IsRoleLeader)
                {
                    uiBehaviour.m_List_Team.GetItemByIndex(0).SetVisible(true);
                    uiBehaviour.m_List_Team.GetItemByIndex(1).SetVisible(true);
                    uiBehaviour.m_List_Team.GetItemByIndex(2).SetVisible(true);
                    uiBehaviour.m_List_Team.GetItemByIndex(3).SetVisible(true);

                    uiBehaviour.m_List_Team.GetItemByIndex(0).SetText("Label_Info", LocalString.Instance.Get("LocalName_TeamUI_DisbandTeam"));
                    uiBehaviour.m_List_Team.GetItemByIndex(1).SetText("Label_Info", LocalString.Instance.Get("LocalName_TeamUI_CheckTeammate"));
                    uiBehaviour.m_List_Team.GetItemByIndex(2).SetText("Label_Info", LocalString.Instance.Get("LocalName_TeamUI_KickMember"));
                    uiBehaviour.m_List_Team.GetItemByIndex(3).SetText("Label_Info", LocalString.Instance.Get("LocalName_TeamUI_UptoLeader"));
                }
                else
                {
                    uiBehaviour.m_List_Team.GetItemByIndex(0).SetVisible(true);
                    uiBehaviour.m_List_Team.GetItemByIndex(1).SetVisible(true);
                    uiBehaviour.m_List_Team.GetItemByIndex(2).SetVisible(false);
                    uiBehaviour.m_List_Team.GetItemByIndex(3).SetVisible(false);

                    uiBehaviour.m_List_Team.GetItemByIndex(0).SetText("Label_Info", LocalString.Instance.Get("LocalName_TeamUI_CheckTeamLeader"));
                    uiBehaviour.m_List_Team.GetItemByIndex(1).SetText("Label_Info", LocalString.Instance.Get("LocalName_TeamUI_LeaveTeam"));
                }
            }
            else
            {
                if (Team.Instnace.Count == 1 && Team.Instnace.IsRoleLeader)
                {
                    uiBehaviour.m_List_Team.GetItemByIndex(0).SetVisible(true);
                    uiBehaviour.m_List_Team.GetItemByIndex(1).SetVisible(true);
                    uiBehaviour.m_List_Team.GetItemByIndex(2).SetVisible(false);
                    uiBehaviour.m_List_Team.GetItemByIndex(3).SetVisible(false);

                    uiBehaviour.m_List_Team.GetItemByIndex(0).SetText("Label_Info", LocalString.Instance.Get("LocalName_TeamUI_DisbandTeam"));
                    uiBehaviour.m_List_Team.GetItemByIndex(1).SetText("Label_Info", LocalString.Instance.Get("LocalName_TeamUI_JoinTeam"));
                }
                else
                {
                    uiBehaviour.m_List_Team.GetItemByIndex(0).SetVisible(false);
                    uiBehaviour.m_List_Team.GetItemByIndex(1).SetVisible(false);
                    uiBehaviour.m_List_Team.GetItemByIndex(2).SetVisible(false);
                    uiBehaviour.m_List_Team.GetItemByIndex(3).SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Reads team state at click time, not when the buttons were drawn, and dispatches on the
        /// item index using the same mapping as RefreshButtons.
        /// </summary>
        bool OnTeamButtonSelected(IXUIListItem uiListItem)
        {
            if (Team.Instnace.Full)
            {
                if (Team.Instnace.IsRoleLeader)
                {
                    switch(uiListItem.Index)
                    {
                    case 0:
                        Team.Instnace.DisbandTeam();
                        break;
                    case 1:
                        {
                            // 观察队友
                            Team.StrTeamMember teamMember = Team.Instnace.GetMemberByIndex(1);
                            // Observe, kick and promote all act on slot 1; if that slot is empty
                            // the click does nothing.
                            if (teamMember == null)
                            {
                                break;
                            }
                            RoleRelation.Instance.SendObserverFriend(teamMember.PlayerID);
                        }
                        break;
                    case 2:
                        {
                            // 请离队员
                            Team.StrTeamMember teamMember = Team.Instnace.GetMemberByIndex(1);
                            if (teamMember == null)
                            {
                                break;
                            }
                            Team.Instnace.ReqKickTeam(teamMember.PlayerID);
                        }
                        break;
                    case 3:
                        {
                            // 成为队长
                            Team.StrTeamMember teamMember = Team.Instnace.GetMemberByIndex(1);
                            if (teamMember == null)
                            {
                                break;
                            }
                            Team.Instnace.ChangeTeamLeader(teamMember.PlayerID);
                        }
                        break;
                    }
                }
                else
                {
                    switch(uiListItem.Index)
                    {
                    case 0:
                        // For a non-leader, observe targets the leader through LeaderId rather
                        // than a member slot.
                        RoleRelation.Instance.SendObserverFriend(Team.Instnace.LeaderId);
                        break;
                    case 1:
                        Team.Instnace.ReqLevelTeam();
                        break;
                    }
                }
            }
            else
            {
                if (Team.Instnace.Count == 1 && Team.Instnace.IsRoleLeader)
                {
                    switch(uiListItem.Index)
                    {
                    case 0:
                        Team.Instnace.DisbandTeam();
                        break;
                    case 1:
                        // The invite dialog opens in guild mode if the chapter, stage and
                        // difficulty chosen in DlgPartySetting form a guild ectype. In guild mode
                        // it also requests all online guild members; otherwise it opens in friend
                        // mode.
                        if(RoleGuild.Instance.IsGuildEctype(DlgPartySetting.singleton.m_iChapterIndex, DlgPartySetting.singleton.m_iStageIndex, DlgPartySetting.singleton.m_iDiffIndex))
                        {
                            DlgPartyInvite.singleton.showMode = DlgPartyInvite.ShowMode.Guild;
                            DlgPartyInvite.singleton.SetVisible(true);
                            RoleGuild.Instance.SendReqForGuildAllOnlineMember();
                        }
                        else
                        {
                            DlgPartyInvite.singleton.showMode = DlgPartyInvite.ShowMode.Friend;
                            DlgPartyInvite.singleton.SetVisible(true);
                        }
                        break;
                    }
                }
            }
            // The click is always reported as handled, whatever the index or state.
            return true;
        }
#endregion
        
#region PlayerModel
        /// <summary>
        /// Runs once per loaded character; if the dialog was hidden while loading, both previews
        /// are removed so no model stays in the scene.
        /// </summary>
        void OnPlayerModelLoaded(Character character)
        {
            if (IsVisible() == false)
            {
                CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_TeamLeader);
                m_characterLeader = null;
                CharacterManager.Instance.RemoveLocalCharacter(Define.LocalCharacterType_TeamMember);
                m_characterMember = null;
            }
            else
            {
                RefreshModel();
            }
        }

        /// <summary>
        /// Does nothing until Prepared is true. Each loaded model then takes the world position and
        /// x scale of its texture and is turned to -180 degrees on y.
        /// </summary>
        void RefreshModel()
        {
            if (Prepared == false)
            {
                return;
            }
            if (m_characterLeader != null && m_characterLeader.Object != null)
            {
                m_characterLeader.Pos = uiBehaviour.m_Texture_Me1.gameObject.transform.position;
                // Pos is stored and also written to the transform so both agree.
                m_characterLeader.Object.transform.position =  m_characterLeader.Pos;
                m_characterLeader.SetScaleImmediate(uiBehaviour.m_Texture_Me1.gameObject.transform.localScale.x);
                Vector3 rot = Vector3.zero;
                rot.y = -180.0f;
                m_characterLeader.Object.transform.localEulerAngles = rot;
            }
            if (m_characterMember != null && m_characterMember.Object != null)
            {
                m_characterMember.Pos = uiBehaviour.m_Texture_Me2.gameObject.transform.position;
                m_characterMember.Object.transform.position =  m_characterMember.Pos;
                m_characterMember.SetScaleImmediate(uiBehaviour.m_Texture_Me2.gameObject.transform.localScale.x);
                Vector3 rot = Vector3.zero;
                rot.y = -180.0f;
                m_characterMember.Object.transform.localEulerAngles = rot;
            }
        }
        #endregion


        /// <summary>
        /// -1 means no running effect; stopping resets the handle so PlayDressEffect can start a
        /// new one for that side.
        /// </summary>
        void StopDressEffect(bool bLeader, bool bMember)
        {
            if (bLeader == true && m_LeaderDressEffectID != -1)
            {
                EffectManager.Instance.StopEffect(m_LeaderDressEffectID);
                m_LeaderDressEffectID = -1;
            }
            if (bMember == true && m_MemberDressEffectID != -1)
            {
                EffectManager.Instance.StopEffect(m_MemberDressEffectID);
                m_MemberDressEffectID = -1;
            }
        }

        /// <summary>
        /// Starts an effect for a side only if its Object exists, no effect is running (handle -1)
        /// and the requested ID is nonzero. The effect goes 0.2 units above the model's position,
        /// and the returned handle is kept for StopDressEffect.
        /// </summary>
        void PlayDressEffect(int leaderdressEffectID, int memberdressEffectID)
        {
            if (m_characterLeader != null && m_characterLeader.Object != null && m_LeaderDressEffectID == -1 && leaderdressEffectID != 0 )
            {
                m_LeaderDressEffectID = EffectManager.Instance.PlayEffect(leaderdressEffectID, m_characterLeader.Id, m_characterLeader.Object.transform.position + new Vector3(0.0f, 0.2f, 0.0f));
            }
            if (m_characterMember != null && m_characterMember.Object != null && m_MemberDressEffectID == -1 && memberdressEffectID != 0)
            {
                m_MemberDressEffectID = EffectManager.Instance.PlayEffect(memberdressEffectID, m_characterMember.Id, m_characterMember.Object.transform.position + new Vector3(0.0f, 0.2f, 0.0f));
            }
        }
        /// <summary>
        /// Handles of the outfit effects now playing, -1 when none.
        /// </summary>
        private int m_LeaderDressEffectID = -1; 
        private int m_MemberDressEffectID = -1; 

         #region PlayerModel
        private Character m_characterLeader;
        private Character m_characterMember;
        /// <summary>
        /// Outfit effect IDs waiting for their model to load; 0 means nothing pending.
        /// </summary>
        private int m_RefreshLeaderDressEffectID;
        private int m_RefreshMemberDressEffectID;
#endregion
    }
}
