/*
 * Drives the arena info dialog on top of DlgArenaInfoBehaviour's widgets. RefreshList fills each
 * list row from ArenaManager's players and hides rows without one. It stores each player's id in
 * the row's UId. RegisterEvent wires the close button and each row's player and challenge buttons
 * to shared handlers. Those handlers climb from the clicked button to its parent row and act on
 * that stored UId, so they rely on a refresh having filled the row.
 */
using System;
using Game.UI.UICommon;
using App.Configuration;
using App.Tiles;
using Localization;

namespace Game.UI
{
    public class DlgArenaInfo : DlgBase<DlgArenaInfo, DlgArenaInfoBehaviour>
    {
        /// <summary>
        /// Passed as the profession argument of every challenge request sent from this dialog.
        /// </summary>
        private const uint InvalidProfession = uint.MaxValue;

        public override string fileName
        {
            get
            {
                return StringTable.GetString2221();
            }
        }

        protected override void OnShow()
        {
            UpdateView();
        }

        /// <summary>
        /// Iterates over the list widget's rows, not over the players. With 5 rows and 3 players,
        /// rows 0 to 2 are filled and rows 3 and 4 are hidden.
        /// </summary>
        protected override void RefreshList()
        {
            for (int i = 0; i < GetUIBehaviour().m_List_Info.Count; i++)
            {
                IXUIListItem listItem = GetUIBehaviour().m_List_Info.GetItemByIndex(i);
                // A null row ends the whole refresh, so rows after it keep whatever they showed
                // before.
                if (listItem == null)
                {
                    return;
                }

                if (i >= ArenaManager.GetInstance().GetPlayers().Count)
                {
                    listItem.SetVisible(false);
                    continue;
                }

                ArenaEntry p = ArenaManager.GetInstance().GetPlayers()[i];
                if (p == null)
                {
                    listItem.SetVisible(false);
                    continue;
                }

                // The click handlers read this id back through btn.parent to know which player a
                // button belongs to.
                listItem.UId = p.playerUId;

                // 头像
                IXUISprite sp_Head = listItem.GetUIObject(StringTable.GetString2222()) as IXUISprite;
                if (sp_Head != null)
                {
                    sp_Head.SetSprite(p.ifWin? StringTable.GetString2224(): StringTable.GetString2223());
                }

                // The format chosen here takes three arguments, filled in order: rank, result text
                // and title.
                string p_Text = p.pk ? TextLocalizer.GetInstance().GetText(StringTable.GetString2226()) : TextLocalizer.GetInstance().GetText(StringTable.GetString2225());

                string p_Tile = null;
                // Any profession value other than these three cases leaves p_Tile null, and the
                // format call below falls back to a fixed resource string.
                switch((ArenaRankKind)p.professionNameId)
                {
                    case ArenaRankKind.NoProfession:
                        p_Tile = TextLocalizer.GetInstance().GetText(StringTable.GetString2227());
                        break;
                    case ArenaRankKind.Knights:
                        // The grade id is shown one-based, so grade id 0 displays as 1.
                        p_Tile = string.Format(TextLocalizer.GetInstance().GetText(StringTable.GetString2228()), p.professionGradeId + 1);
                        break;
                    case ArenaRankKind.Assassin:
                        p_Tile = string.Format(TextLocalizer.GetInstance().GetText(StringTable.GetString2229()), p.professionGradeId + 1);
                        break;
                }

                string text = string.Format(p_Text, p.rankTop, p.ifWin ? TextLocalizer.GetInstance().GetText(StringTable.GetString2231()) : TextLocalizer.GetInstance().GetText(StringTable.GetString2230()), string.IsNullOrEmpty(p_Tile) ? StringTable.ResourceString8() : p_Tile);
                listItem.SetText(StringTable.GetString2205(), text);

                // 挑战按钮
                IXUIButton btn = listItem.GetUIObject(StringTable.GetString2232()) as IXUIButton;
                if (btn != null)
                {
                    // The challenge button is shown only for entries whose ifWin is false.
                    btn.SetVisible(!p.ifWin);
                }
            }
        }

        /// <summary>
        /// Every row gets the same two handlers, which tell rows apart only by the row's UId.
        /// </summary>
        public override void RegisterEvent()
        {
            GetUIBehaviour().m_Button_Close.RegisterClickEventHandler(OnButton_Close_clicked);

            for (int i = 0; i < GetUIBehaviour().m_List_Info.Count; i++)
            {
                IXUIListItem listItem = GetUIBehaviour().m_List_Info.GetItemByIndex(i);
                if (listItem == null)
                {
                    // As in RefreshList, a null row stops wiring for every row after it.
                    return;
                }

                IXUIButton btn_player = listItem.GetUIObject(StringTable.GetString2233()) as IXUIButton;
                if (btn_player != null)
                {
                    btn_player.RegisterClickEventHandler(OnButton_PlayerInfo_Clicked);
                }

                // Uses the same child name as RefreshList, so the button hidden there is the one
                // wired to challenge here.
                IXUIButton btn_PK = listItem.GetUIObject(StringTable.GetString2232()) as IXUIButton;
                if (btn_PK != null)
                {
                    btn_PK.RegisterClickEventHandler(OnButton_PK_Clicked);
                }
            }
        }

        #region 事件
        private bool OnButton_Close_clicked(IXUIButton btn)
        {
            // Only hides the dialog, and the rows keep their data for the next show.
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Returns true on every path, including when the button or its parent row is missing.
        /// </summary>
        private bool OnButton_PlayerInfo_Clicked(IXUIButton btn)
        {
            if (btn == null)
            {
                return true;
            }

            IXUIListItem pitem = btn.parent as IXUIListItem;
            if (pitem == null)
            {
                return true;
            }

            DlgSeePlayer.singleton.LookPlayer(pitem.UId);
            return true;
        }

        private bool OnButton_PK_Clicked(IXUIButton btn)
        {
            if (btn == null)
            {
                return true;
            }

            IXUIListItem pitem = btn.parent as IXUIListItem;
            if (pitem == null)
            {
                return true;
            }
            
            // Challenges the player whose id was stored on this row during the last refresh.
            ArenaManager.GetInstance().SendChallengeRequest(pitem.UId, InvalidProfession);
            return true;
        }
        #endregion
    }
}
