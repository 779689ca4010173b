/*
 * Shows the party panel. Each refresh fills up to four member rows from TeamService with name,
 * level, leader and friend marks, a title line and a cloned 3D model. It then enables the create,
 * leave and disband buttons from the player's party state. Cloned models live in
 * m_Dic_PlayerObject, keyed by player ID: a refresh reuses them and prunes those of players who
 * left, and hiding the panel destroys them all. Init must fill m_List_Player before RegisterEvent
 * hooks the per-member menus, and the menu actions read the selected member row, whose Id was set
 * to the player ID during refresh.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Game;
using Game.UI;
using Game.UI.UICommon;
using Core;
using Platform;
using Gameplay;
using Flags;
using Localization;
using App.Configuration;
using App.Tiles;
using f;

namespace Game.UI
{
    public class DlgTeam : DlgBase<DlgTeam, DlgTeamBehaviour>
    {
        /// <summary>
        /// Holds the cloned model for each party member's player ID. Entries are added in OnRefresh
        /// only when the live entity exists, and are destroyed and cleared when the panel is
        /// hidden.
        /// </summary>
        Dictionary<uint, GameObject> m_Dic_PlayerObject = new Dictionary<uint,GameObject>();

        public override string fileName
        {
            get { return "Dlg_Team"; }
        }

        public override int layer
        {
            get { return -1; }
        }

        //得到成员列表.
        private enum PlayerListIndex
        {
            /// <summary>
            /// These values double as item indices in each member's menu list (0 view, 1 info, 2
            /// promote, 3 kick), and OnListClick_Player looks up the promote and kick items by
            /// them.
            /// </summary>
            SeePlayer,
            MemberInfo,
            Promote,
            Kick,
        }

        /// <summary>
        /// One menu list per member slot, in slot order, so menu i belongs to member row i.
        /// </summary>
        private List<IXUIList> m_List_Player = new List<IXUIList>();

        public override void Init()
        {
            // Clearing first means a repeated Init does not append a second set of the four menus.
            m_List_Player.Clear();
            m_List_Player.Add(GetBehaviour().m_List_Player1);
            m_List_Player.Add(GetBehaviour().m_List_Player2);
            m_List_Player.Add(GetBehaviour().m_List_Player3);
            m_List_Player.Add(GetBehaviour().m_List_Player4);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            // IDs are collected first and removed afterwards, because a Dictionary cannot be
            // changed while it is being enumerated. A model is dropped when TeamService no longer
            // knows its player ID.
            List<uint> vRemoveList = new List<uint>();
            foreach (var kvp in m_Dic_PlayerObject)
            {
                FriendEntry vPlayerInfo = TeamService.GetSingleton().GetTeamPlayerByPlayerID(kvp.Key);
                if (vPlayerInfo == null)
                {
                    vRemoveList.Add(kvp.Key);
                }
            }

            foreach (uint vPlayerId in vRemoveList)
            {
                if (m_Dic_PlayerObject[vPlayerId] != null)
                {
                    GameObject.Destroy(m_Dic_PlayerObject[vPlayerId]);
                    m_Dic_PlayerObject.Remove(vPlayerId);
                }
            }

            int i = 0;
            // Fills at most four rows, bounded by the member count. The counter i is kept after
            // the loop so the second loop hides the remaining rows; for example, with two members
            // rows 2 and 3 are hidden.
            for (; i < 4 && i < TeamService.GetSingleton().GetTeamMemberNum(); i++)
            {
                IXUIListItem vListItem = GetBehaviour().m_List_TeamMember.GetItemByIndex(i);
                FriendEntry vPlayerInfo = TeamService.GetSingleton().GetTeamPlayerByIndex(i);

                if (vListItem != null)
                {
                    if (vPlayerInfo != null)
                    {
                        vListItem.SetText("Label_Name", vPlayerInfo.szName);
                        vListItem.SetText("Label_Level", vPlayerInfo.shLevel.ToString());

                        IXUISprite vSpr_Leader = vListItem.GetUIObject("Spr_Leader") as IXUISprite;
                        if (vSpr_Leader != null)
                        {
                            vSpr_Leader.SetVisible(vPlayerInfo.uiPlayerID == TeamService.GetSingleton().GetLeaderId());
                        }

                        IXUISprite vSpr_Friend = vListItem.GetUIObject("Spr_Friend") as IXUISprite;
                        if (vSpr_Friend != null)
                        {
                            vSpr_Friend.SetVisible(vPlayerInfo.bIsFriend);
                        }

                        IXUILabel vLabelTitle = vListItem.GetUIObject("Label_Title") as IXUILabel;
                        if (vLabelTitle != null)
                        {
                            // The title line depends on whether the member's entity is loaded. If
                            // it is not, range group 0 gets one fixed string, a group that differs
                            // from the session phase gets that group number formatted in, and the
                            // same group shows the map title for uiCurTitle, with a fallback
                            // string when the table has no entry.
                            if (ActorRegistry.Instance.GetEntity(vPlayerInfo.uiPlayerID) == null)
                            {
                                if (vPlayerInfo.iRangeGroup == 0)
                                {
                                    vLabelTitle.SetText(TextLocalizer.GetSingleton().GetString(StringTable.CachedString2786()));
                                }
                                else if (vPlayerInfo.iRangeGroup != Game.Logic.Login.Instance.LineId)
                                {
                                    vLabelTitle.SetText(string.Format(TextLocalizer.GetSingleton().GetString(StringTable.CachedString2787()), vPlayerInfo.iRangeGroup));
                                }
                                else
                                {
                                    MapInfo vTitleInfo = MapInfoManager.GetSingleton().GetTableItem((int)vPlayerInfo.uiCurTitle);
                                    if (vTitleInfo != null)
                                    {
                                        vLabelTitle.SetText(vTitleInfo.strTitle());
                                    }
                                    else
                                    {
                                        vLabelTitle.SetText(TextLocalizer.GetSingleton().GetString(StringTable.CachedString2788()));
                                    }
                                }
                            } 
                            else
                            {
                                // A loaded entity shows this fixed resource string instead of any
                                // range or map title.
                                vLabelTitle.SetText(StringTable.ResourceString8());
                            }
                        }

                        GameObject vPlayerGameObject = null;
                        // A model is cloned only once per player, and only while the live player
                        // object exists. Later refreshes reuse the clone, and a member whose
                        // entity is not loaded gets no model.
                        if (!m_Dic_PlayerObject.TryGetValue(vPlayerInfo.uiPlayerID, out vPlayerGameObject))
                        {
                            Flags.Player vOtherPlayer = ActorRegistry.Instance.GetEntity(vPlayerInfo.uiPlayerID) as Flags.Player;
                            if (vOtherPlayer != null && vOtherPlayer.GetGameObject() != null)
                            {
                                // Instantiate makes a copy of the live player's object, so the
                                // panel model can be moved, re-layered and animated without
                                // touching the one in the world.
                                vPlayerGameObject = GameObject.Instantiate(vOtherPlayer.GetGameObject()) as GameObject;

                                m_Dic_PlayerObject.Add(vPlayerInfo.uiPlayerID, vPlayerGameObject);
                            }
                        }

                        if (vPlayerGameObject != null)
                        {
                            IXUIPicture vPic_Player = vListItem.GetUIObject("PicPlayer") as IXUIPicture;
                            if (vPic_Player == null)
                            {
                                // Without a picture slot the loop stops here. Because i is not
                                // advanced, the trailing loop hides this row and every later one.
                                break;
                            }
                            // The clone is parented under the picture slot and switched to the UI
                            // layer, so the position, rotation and scale that follow are local to
                            // the slot, turned 180 degrees around Y.
                            vPlayerGameObject.transform.parent = vPic_Player.gameObject.transform;
                            ServiceLocator<UIFactory>.GetSingleton().ResetLayer(vPlayerGameObject, LayerMask.NameToLayer("UI"));
                            vPlayerGameObject.transform.localPosition = Vector3.zero;
                            vPlayerGameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
                            Vector3 vTempVec3 = Vector3.one;
                            // Only the z scale is changed; x and y stay at 1, because the picture
                            // slot's own scale (its size) already scales them, as in DlgRideList.
                            vTempVec3.z = 460;
                            vPlayerGameObject.transform.localScale = vTempVec3;
                            // Gravity and the collider are turned off so the copy stays where it
                            // is placed and takes no part in physics.
                            if (vPlayerGameObject.rigidbody != null)
                            {
                                vPlayerGameObject.rigidbody.useGravity = false;
                            }
                            if (vPlayerGameObject.collider != null)
                            {
                                vPlayerGameObject.collider.enabled = false;
                            }
                            // Only the first weapon trail found, including inactive children, is
                            // hidden.
                            WeaponTrail[] vTrailInfo = vPlayerGameObject.GetComponentsInChildren<WeaponTrail>(true);
                            if (vTrailInfo != null && vTrailInfo.Length > 0 && vTrailInfo[0] != null)
                            {
                                vTrailInfo[0].gameObject.SetActive(false);
                            }
                            if (vPlayerGameObject.animation != null)
                            {
                                // The named clip is set to loop on the clone, and the play call is
                                // skipped when the clip is absent.
                                AnimationState vIdleAnimation = vPlayerGameObject.animation[StringTable.ResourceString19()];
                                if (vIdleAnimation != null)
                                {
                                    vIdleAnimation.wrapMode = WrapMode.Loop;
                                    vPlayerGameObject.animation.Play(StringTable.ResourceString19(), PlayMode.StopSameLayer | PlayMode.StopAll);
                                }
                            }
                            EntityBase.Attach(vPlayerGameObject);
                        }

                        // The player ID is stored as the row's Id. The menu handlers cast it back
                        // to uint, which gives the same value.
                        vListItem.Id = (int)vPlayerInfo.uiPlayerID;
                        vListItem.SetVisible(true);
                    }
                    else
                    {
                        vListItem.SetVisible(false);
                    }
                }
            }

            // Ambient light is set to a gray of 150/255 (about 0.59) on every channel on each
            // refresh.
            RenderSettings.ambientLight = new Color(0x96 / 255.0f, 0x96 / 255.0f, 0x96 / 255.0f);

            for (; i < 4; i++)
            {
                IXUIListItem vListItem = GetBehaviour().m_List_TeamMember.GetItemByIndex(i);
                if (vListItem != null)
                {
                    vListItem.SetVisible(false);
                }
            }

            // Leave is enabled only while in a party, create only while in none, and disband only
            // as leader.
            GetBehaviour().m_ImageButton_Exit.SetEnable(TeamService.GetSingleton().IsInAnyTeam());
            GetBehaviour().m_ImageButton_Create.SetEnable(!TeamService.GetSingleton().IsInAnyTeam());
            GetBehaviour().m_ImageButton_Disband.SetEnable(TeamService.GetSingleton().IsSelfLeader());

            // All member menus start hidden; OnListClick_Player opens one.
            for (int j = 0; j < m_List_Player.Count; j++ )
            {
                if(m_List_Player[j] != null)
                {
                    m_List_Player[j].SetVisible(false);
                }
            }
        }

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            // Hiding also calls SetFollowRole and destroys every cloned model, so the next show
            // rebuilds them from live entities.
            if (!visible)
            {
                global::Session.GameContext.GetSingleton().SetFollowRole();
                foreach (var kvp in m_Dic_PlayerObject)
                {
                    if (kvp.Value != null)
                    {
                        GameObject.Destroy(kvp.Value);
                    }
                }
                m_Dic_PlayerObject.Clear();
            }
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_ImageButton_Apply.RegisterClickEventHandler(OnButtonClick_Apply);
            GetBehaviour().m_ImageButton_Exit.RegisterClickEventHandler(OnButtonClick_Exit);
            GetBehaviour().m_ImageButton_Create.RegisterClickEventHandler(OnButtonClick_Create);
            GetBehaviour().m_ImageButton_Disband.RegisterClickEventHandler(OnButtonClick_Disband);
            GetBehaviour().m_ImageButton_Near.RegisterClickEventHandler(OnButtonClick_NearMember);
            GetBehaviour().m_List_TeamMember.RegisterListOnClickEventHandler(OnListClick_Player);

            // Hooks only the menus Init added, skipping null slots.
            for (int i = 0; i < m_List_Player.Count; i++ )
            {
                if (m_List_Player[i] != null)
                {
                    m_List_Player[i].RegisterListOnClickEventHandler(OnListClick_TeamMember);
                }
            }
        }

        private bool OnButtonClick_Cancel(IXUIButton button)
        {
            SetVisible(false);
            
            return true;
        }

        // 创建队伍按钮.
        private bool OnButtonClick_Create(IXUIButton button)
        {
            TeamService.GetSingleton().RequestCreateTeam();

            return true;
        }

        private bool OnButtonClick_Disband(IXUIButton button)
        {
            TeamService.GetSingleton().RequestDisbandTeam();

            return true;
        }

        private bool OnButtonClick_MemberInfo(IXUIButton button)
        {
            IXUIListItem vItem = GetBehaviour().m_List_TeamMember.GetSelectedItem();
            if (vItem != null)
            {
                // The row's Id is looked up again so a member who left since the refresh is
                // skipped. The name, not the ID, is what gets sent.
                FriendEntry vPlayerInfo = TeamService.GetSingleton().GetTeamPlayerByPlayerID((uint)vItem.Id);
                if (vPlayerInfo != null)
                {
                    PlayerRecordCache.GetSingleton().RequestPlayerInfo(vPlayerInfo.szName);
                }
            }

            return true;
        }

        private bool OnButtonClick_Apply(IXUIButton button)
        {
            // Toggles the join request list: shows it if hidden, hides it if shown.
            DlgBase<DlgTeamApplyList, DlgTeamApplyListBehaviour>.singleton.SetVisible(!DlgBase<DlgTeamApplyList, DlgTeamApplyListBehaviour>.singleton.IsVisible());
            return true;
        }

        private bool OnButtonClick_Exit(IXUIButton button)
        {
            TeamService.GetSingleton().RequestExitTeam();
            return true;
        }

        private bool OnButtonClick_KickOutTeam(IXUIButton button)
        {
            IXUIListItem vItem = GetBehaviour().m_List_TeamMember.GetSelectedItem();
            if (vItem != null)
            {
                TeamService.GetSingleton().RequestKickOutTeam((uint)vItem.Id);
            }
            return true;
        }

        private bool OnButtonClick_SeePlayer(IXUIButton button)
        {
            IXUIListItem vItem = GetBehaviour().m_List_TeamMember.GetSelectedItem();
            if (vItem != null)
            {
                // Viewing is skipped for the player's own row.
                if (vItem.Id != Flags.GameContext.GetInstance().GetRoleId())
                {
                    DlgBase<DlgSeePlayer, DlgSeePlayerBehaviour>.singleton.OpenForPlayer((uint)vItem.Id);
                }
            }
            return true;
        }

        private bool OnButtonClick_PresetLeader(IXUIButton button)
        {
            IXUIListItem vItem = GetBehaviour().m_List_TeamMember.GetSelectedItem();
            if (vItem != null)
            {
                TeamService.GetSingleton().RequestAppointLeader((uint)vItem.Id);
            }
            return true;
        }

        private bool OnListClick_TeamMember(IXUIListItem item)
        {
            if (item == null)
            {
                return true;
            }
            // The clicked menu item's Index is cast to PlayerListIndex to pick the action, so index 2,
            // for example, promotes, and any other index does nothing. Each action then works on
            // the list's selected item, not on the item passed in.
            switch ((PlayerListIndex)(item.Index))
            {
                case PlayerListIndex.SeePlayer: {OnButtonClick_SeePlayer(null); break;}
                case PlayerListIndex.MemberInfo: { OnButtonClick_MemberInfo(null); break; }
                case PlayerListIndex.Promote: {OnButtonClick_PresetLeader(null); break;}
                case PlayerListIndex.Kick: { OnButtonClick_KickOutTeam(null); break; }
            }
            return true;
        }

        private bool OnListClick_Player(IXUIListItem item)
        {
            if (item == null) return true;

            for (int i = 0; i < m_List_Player.Count; i++)
            {
                // Only the menu whose slot matches the clicked item's Index is shown, and none
                // when the item's Id is the player's own role ID; all others are hidden.
                m_List_Player[i].SetVisible(i == item.Index && item.Id != Flags.GameContext.GetInstance().GetRoleId());

                if (item.Index == i)
                {
                    // Promote and kick entries are enabled only when the player leads the party.
                    IXUIListItem vItemAutoLeader = m_List_Player[i].GetItemByIndex((int)PlayerListIndex.Promote);
                    if (vItemAutoLeader != null)
                    {
                        vItemAutoLeader.SetEnable(TeamService.GetSingleton().IsSelfLeader());
                    }
                    vItemAutoLeader = m_List_Player[i].GetItemByIndex((int)PlayerListIndex.Kick);
                    if (vItemAutoLeader != null)
                    {
                        vItemAutoLeader.SetEnable(TeamService.GetSingleton().IsSelfLeader());
                    }
                }
            }

            return true;
        }

        private bool OnButtonClick_NearMember(IXUIButton button)
        {
            // Always shows the nearby players panel rather than toggling it.
            DlgBase<DlgNearPlayer, DlgNearPlayerBehaviour>.singleton.SetVisible(true);
            return true;
        }
    }
}
