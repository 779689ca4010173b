/*
 * Lists nearby players eight to a page, sorted by level from high to low, and lets the user invite
 * one to a team or ask to join theirs. OnShow resets to the first page and refreshes. The page
 * buttons move currentPage between 0 and GetPageCount() - 1 and refresh again. Each page count and
 * page slice calls GetNearPlayers, which queries the actor registry anew, so both reflect the
 * moment they are computed.
 */
namespace Game.UI
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using App.Configuration;
    using Gameplay;
    using Localization;

    public class DlgNearPlayer : DlgBase<DlgNearPlayer, DlgNearPlayerBehaviour>
    {
        private const int PageSize = 8;
        /// <summary>
        /// Zero-based index of the shown page; the label adds 1.
        /// </summary>
        private int currentPage;

        public override string fileName
        {
            get
            {
                return StringTable.GetNearPlayerFile();
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        public override void RegisterEvent()
        {
            base.GetBehaviour().m_List_ApplyList.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnApplyItemClick));
            base.GetBehaviour().m_Button_Left.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnLeftClick));
            base.GetBehaviour().m_Button_Right.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnRightClick));
            base.GetBehaviour().m_Button_Close.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnCloseClick));
        }

        protected override void OnShow()
        {
            this.currentPage = 0;
            this.Refresh();
        }

        protected override void RefreshApplyList()
        {
            // Shows the one-based page and the page total, for example 1 and 3 with 17 nearby
            // players.
            base.GetBehaviour().m_Label_Page.SetText(string.Format(StringTable.GetPageFormat(), this.currentPage + 1, this.GetPageCount()));
            // Cleared first, so each refresh rebuilds the rows from scratch.
            base.GetBehaviour().m_List_ApplyList.Clear();
            List<EntityBase> list = this.GetCurrentPagePlayers();
            foreach (EntityBase current in list)
            {
                // Self, non-players and teammates are filtered out after paging, so a page can
                // show fewer than eight rows.
                if (((current != null) && !current.IsSelf()) && (current.IsPlayer() && !TeamService.Instance().IsTeammate(current.GetId())))
                {
                    UICommon.IXUIListItem item = base.GetBehaviour().m_List_ApplyList.AddListItem();
                    if (item != null)
                    {
                        // Data holds the entity only if it is a Flags.Player; otherwise it is
                        // null, and a click on the row does nothing.
                        item.Data = current as Flags.Player;
                        item.SetText(StringTable.GetLevelLabelKey(), current.GetLevel().ToString());
                        item.SetText(StringTable.GetNameLabelKey(), current.GetName());
                        item.SetIconTexture(AttributeFormatter.ProfessionIcons[current.GetProfession()]);
                    }
                }
            }
        }

        private bool OnApplyItemClick(UICommon.IXUIListItem item)
        {
            if ((item != null) && (item.Data != null))
            {
                Flags.Player data = item.Data as Flags.Player;
                // In a team, only the leader may invite, and anyone else sees a fly-text message.
                // Outside a team, a target whose team id is 0 gets an invite, and a target already
                // in a team gets a request to join.
                if (TeamService.Instance().HasTeam())
                {
                    if (TeamService.Instance().IsLeader())
                    {
                        TeamService.Instance().Invite(data.GetId());
                    }
                    else
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(Flags.NetworkManager.Instance().GetText(StringTable.GetString1016()));
                    }
                }
                else if (((int) data.GetTeamId()) == 0)
                {
                    TeamService.Instance().Invite(data.GetId());
                }
                else
                {
                    TeamService.Instance().ApplyToJoin(data.GetId());
                }
                return true;
            }
            // Reached only when the row or its data is null.
            return false;
        }

        private bool OnLeftClick(UICommon.IXUIButton button)
        {
            if (this.currentPage > 0)
            {
                this.currentPage--;
                this.Refresh();
            }
            return true;
        }

        private bool OnRightClick(UICommon.IXUIButton button)
        {
            // Stops at the last page; with no nearby players the count is 1, so the page never
            // advances.
            if (this.currentPage < (this.GetPageCount() - 1))
            {
                this.currentPage++;
                this.Refresh();
            }
            return true;
        }

        private bool OnCloseClick(UICommon.IXUIButton button)
        {
            this.SetVisible(false);
            return true;
        }

        private static int CompareByLevel(EntityBase left, EntityBase right)
        {
            if ((left != null) && (right != null))
            {
                // Negated so higher levels sort first; if either side is null, the pair counts as
                // equal.
                return -left.GetLevel().CompareTo(right.GetLevel());
            }
            return 0;
        }

        private List<EntityBase> GetNearPlayers()
        {
            List<EntityBase> list = Flags.ActorRegistry.Instance.FindByKind(Flags.PlayerScope.Nearby);
            foreach (EntityBase player in list)
            {
                // Only the first self entry is removed; the break matters because continuing to
                // enumerate a List after changing it throws InvalidOperationException.
                if (player.IsSelf())
                {
                    list.Remove(player);
                    break;
                }
            }
            if (list.Count > 0)
            {
                list.Sort(new Comparison<EntityBase>(DlgNearPlayer.CompareByLevel));
            }
            return list;
        }

        private int GetPageCount()
        {
            // Rounded up and at least 1: 17 players give ceil(2.125) = 3 pages, and 0 players
            // still give 1.
            int num = Mathf.CeilToInt((this.GetNearPlayers().Count * 1f) / 8f);
            return Mathf.Max(num, 1);
        }

        private List<EntityBase> GetCurrentPagePlayers()
        {
            List<EntityBase> list = this.GetNearPlayers();
            int num = this.GetPageCount();
            // Pages before the last are full: page 1 of 17 players takes GetRange(8, 8).
            if ((this.currentPage < (num - 1)) && (this.currentPage >= 0))
            {
                list = list.GetRange(this.currentPage * 8, 8);
                return list;
            }
            // The last page takes what is left: page 2 of 17 players takes GetRange(16, 1); with
            // no players page 0 is the last and takes GetRange(0, 0).
            if (this.currentPage == (num - 1))
            {
                list = list.GetRange(this.currentPage * 8, list.Count - (this.currentPage * 8));
                return list;
            }
            // A page index outside the range gives an empty list rather than throwing.
            list = new List<EntityBase>();
            return list;
        }
    }
}
