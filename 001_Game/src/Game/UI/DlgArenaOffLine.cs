/*
 * Drives the arena screen: on show it fills the player's rank, the opponent rows with 3D preview
 * models and the win-streak strip from ArenaManager.singleton. After that, each Update re-reads
 * the attempt counts, score and reward timer at most once a second. Preview models are spawned
 * through ActorRegistry under ids 3 + row index. OnCreateRender maps a spawned entity back to its
 * row by subtracting 3, and SetVisible(false) removes the same ids, so all three must agree on
 * that offset. Button handlers only send ArenaManager requests or open other dialogs; challenge
 * and detail act on the row that OnRefresh selected.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
using Localization;
using App.Configuration;
using App.Tiles;
using Flags;
using Gameplay;
using B;

namespace Game.UI
{
    public class DlgArenaOffLine : DlgBase<DlgArenaOffLine, DlgArenaOffLineBehaviour>
    {
        public override string fileName
        {
            get{return StringTable.CachedString2234();}
        }
        /// <summary>
        /// Time.time of the last label update; starting at 0 means the first update happens once
        /// game time exceeds one second.
        /// </summary>
        private float m_RefreshTime = 0;

        private const int SHOP_ID = 316;
        /// <summary>
        /// Seconds between label updates in UpdateRemainTime.
        /// </summary>
        private const float UPDATE_TIME_INTERVAL = 1;
        
        public override void SetVisible(bool value)
        {
            // Teardown runs only when hiding a dialog whose controls exist, since it reads
            // GetBehaviour().m_List_Role. It removes one spawned preview per list row, using the same
            // 3 + index ids OnRefresh spawned, and also hides the info and buy dialogs this screen
            // opens.
            if(!value && Prepared)
            {
                for(int index = 0; index < GetBehaviour().m_List_Role.Count; ++index)
                {
                    // 隐藏竞技场演出模型
                    ActorRegistry.Instance.RemoveSpawned((uint)(3 + index));
                }

                DlgBase<DlgArenaInfo,DlgArenaInfoBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgArenaOffLineBuy, DlgArenaOffLineBuyBehaviour>.singleton.SetVisible(false);
            }

            // The base visibility change runs after the cleanup, for showing and hiding alike.
            base.SetVisible(value);
        }



        protected override void OnShow()
        {
            Refresh();
        }

        public override void Update()
        {
            UpdateRemainTime();
        }

        /// <summary>
        /// Throttled to one pass per UPDATE_TIME_INTERVAL: with the last pass at 10.0, a call at
        /// 10.6 does nothing and a call at 11.2 rewrites the labels. The timer group and the award
        /// button are shown as opposites, driven by m_isRankAward.
        /// </summary>
        private void UpdateRemainTime()
        {
            if (Time.time - m_RefreshTime > UPDATE_TIME_INTERVAL) //Refresh per second
            {
                m_RefreshTime = Time.time;

                GetBehaviour().m_Label_Number.SetText (string.Format(StringTable.CachedString2166(),
		                                                              ArenaManager.singleton.m_FightNumber,
		                                                              ArenaManager.singleton.m_BuyNumber));
		
				GetBehaviour().m_Label_Score.SetText(string.Format(TextLocalizer.Instance().Translate(StringTable.CachedString2235()), ArenaManager.singleton.m_Score, ArenaManager.singleton.m_rankMaxScore));
		
				GetBehaviour().m_Group_Time.SetVisible(!ArenaManager.singleton.m_isRankAward);
				GetBehaviour().m_Label_Time.SetText(ArenaManager.singleton.m_timeStamp);
				GetBehaviour().m_Button_GetAward.SetVisible(ArenaManager.singleton.m_isRankAward);
            }
        }

        /// <summary>
        /// Reached through Refresh from OnShow. The throttle in UpdateRemainTime skips the counters
        /// here if they were written within the last second.
        /// </summary>
        protected override void OnRefresh()
        {
            UpdateRemainTime();

            // m_Rank is shown one-based: a stored 0 displays as 1.
            GetBehaviour().m_Label_PlayerRank.SetText(string.Format(TextLocalizer.Instance().Translate(StringTable.CachedString2236()), (ArenaManager.singleton.m_Rank + 1u)));
            // Walks the UI rows, not the data. Rows beyond m_List_Role's count are hidden, and a
            // missing row or a null entry stops the loop, leaving the later rows as they were.
            for (int index = 0; index < GetBehaviour().m_List_Role.Count; ++index)
            {
                IXUIListItem item = GetBehaviour().m_List_Role.GetItemByIndex(index);
                if (item == null)
                {
                    break;
                }

                if (index >= ArenaManager.singleton.m_List_Role.Count)
                {
                    // 没有玩家数据
                    item.SetVisible(false);
                }
                else
                {
                    StArenaPlayer playerInfo = ArenaManager.singleton.m_List_Role[index];
                    if (playerInfo == null)
                    {
                        break;
                    }

                    // UId and Id are stored on the row so the challenge and detail handlers can
                    // read them back from the selected item.
                    item.SetVisible(true);
                    item.UId = playerInfo.uid;
                    item.Id = playerInfo.forcesId;
                    item.SetText(StringTable.CachedString2159(), playerInfo.name);
                    item.SetText(StringTable.CachedString2215(), string.Format(TextLocalizer.Instance().Translate(StringTable.CachedString2237()), playerInfo.vipLevel));
                    item.SetText(StringTable.CachedString2238(), string.Format(TextLocalizer.Instance().Translate(StringTable.CachedString2239()), playerInfo.ability));
                    // A forcesId up to 3999 is shown one-based (0 becomes 1); larger values show a
                    // translated string instead of a number.
                    item.SetText(StringTable.CachedString2240(), string.Format(TextLocalizer.Instance().Translate(StringTable.CachedString2236()), (playerInfo.forcesId <= 3999u ? (playerInfo.forcesId+1).ToString() : TextLocalizer.Instance().Translate(StringTable.CachedString2241()))));  // 排名
                    IXUILabel label = item.GetUIObject(StringTable.CachedString2193()) as IXUILabel;
                    if (label != null)
                    {
                        label.SetText(string.Format(TextLocalizer.Instance().Translate(StringTable.CachedString2242()), playerInfo.virtualCoin));
                    }

                    IXUISprite sprite = item.GetUIObject(StringTable.CachedString2243()) as IXUISprite;
                    if (sprite != null)
                    {
                        // Marks the row that belongs to the local player by comparing the row's
                        // UId with the local player's GID.
                        sprite.SetVisible(item.UId == GameContext.GetInstance().GetGID());
                    }

                    // Id 3 + index ties the preview actor to this row; OnCreateRender reverses it
                    // to find where to place the model.
                    Flags.Player property = ActorRegistry.Instance.SpawnEntity((uint)(3 + index), 2, OnCreateRender) as Flags.Player;
                    if (property != null)
                    {
                        // 设置预览数据
                        property.SetFashionId((ushort)playerInfo.fashionId);
                        property.SetFaction(playerInfo.faction);
                        property.SetGender(playerInfo.appearance.gender);
                        property.SetHeadId(playerInfo.appearance.headId);
                        property.Refresh();
                    }
                }
            }

            // Default selection is cleared first. If the local player heads the data, the second
            // row is picked; otherwise the row just above the local player's entry is picked. If
            // the local player is absent, the last UI row is picked. Example: an own entry at data
            // index 3 selects row 2.
            GetBehaviour().m_List_Role.SetSelectedIndex(-1);
            if (ArenaManager.singleton.m_List_Role.Count > 0)
            {
                StArenaPlayer firstData = ArenaManager.singleton.m_List_Role[0];
                if (firstData != null && firstData.uid == GameContext.GetInstance().GetGID())
                {
                    // 竞技场玩家列表第一个是自己
                    if (ArenaManager.singleton.m_List_Role.Count > 1)
                    {
                        GetBehaviour().m_List_Role.SetSelectedIndex(1);
                    }
                }
                else
                {
                    for (int index = 1; index < ArenaManager.singleton.m_List_Role.Count; ++index)
                    {
                        StArenaPlayer temp = ArenaManager.singleton.m_List_Role[index];
                        if (temp != null && temp.uid == GameContext.GetInstance().GetGID())
                        {
                            // 找到自己了
                            GetBehaviour().m_List_Role.SetSelectedIndex(index - 1);
                            break;
                        }
                    }

                    if (GetBehaviour().m_List_Role.GetSelectedIndex() == -1)
                    {
                        GetBehaviour().m_List_Role.SetSelectedIndex(GetBehaviour().m_List_Role.Count - 1);
                    }
                }
            }

            // 胜率榜
            for (int index = 0; index < GetBehaviour().m_List_WinInfo.Count; ++index)
            {
                // A missing row returns from OnRefresh; as this is the last loop, only the
                // remaining win-info rows are skipped.
                IXUIListItem item = GetBehaviour().m_List_WinInfo.GetItemByIndex(index);
                if (item == null)
                {
                    return;
                }

                if (index >= ArenaManager.singleton.m_List_WinInfo.Count)
                {
                    // 没有玩家数据
                    item.SetVisible(false);
                }
                else
                {
                    ArenaEntry playerInfo = ArenaManager.singleton.m_List_WinInfo[index];
                    
                    if (playerInfo != null)
                    {
                        item.SetVisible(true);
                        // Each entry's success flag chooses between two sprite names for its
                        // streak icon.
                        IXUISprite sprite = item.GetUIObject(StringTable.CachedString2244()) as IXUISprite;
                        if (sprite != null)
                        {
                            // 连胜图标
                            sprite.SetSprite(playerInfo.success ? StringTable.CachedString2224(): StringTable.CachedString2223());
                        }
                    }
                    else
                    {
                        item.SetVisible(false);
                    }
                }
            }
        }

        // 刷新竞技场玩家模型
        void OnCreateRender(EntityBase entity)
        {
            // Spawn callback that does nothing unless the dialog is prepared. The row index is
            // recovered as GID - 3, matching the id used in OnRefresh; for example, GID 5 places
            // the model on row 2.
            if (!Prepared)
            {
                return;
            }

            if (entity == null)
            {
                return;
            }

            int index = (int)entity.GetGID() - 3;
            IXUIListItem item = GetBehaviour().m_List_Role.GetItemByIndex(index);
            if (item == null)
            {
                return;
            }

            IXUIPicture picture = item.GetUIObject(StringTable.CachedString2245()) as IXUIPicture;
            if (picture == null)
            {
                return;
            }
            
            // The model takes the world position and x scale of the row's picture control, so it
            // sits over that slot.
            entity.SetScenePos(picture.gameObject.transform.position);
            entity.SetLocalScale(picture.gameObject.transform.localScale.x);
            if (entity.GetRenderObj().animation != null)
            {
                entity.GetRenderObj().animation.Play(StringTable.ResourceString19());
            }

            // After placement, the render position is moved one unit toward negative z relative to
            // the scene position.
            Vector3 pos = entity.GetScenePos();
            pos.z -= 1;
            entity.SetRenderPos(pos);
        }

        /// <summary>
        /// Wires each handler once. Every row of m_List_Role gets its detail button bound, and all
        /// of those buttons run the same handler.
        /// </summary>
        public override void RegisterEvent()
        {
            // 关闭
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(ClickCloseButton);

            // 购买
            GetBehaviour().m_Button_Add.RegisterClickEventHandler(ClickAddButton);

            // 挑战
            GetBehaviour().m_Button_Challenge.RegisterClickEventHandler(ClickChallengeButton);

            // 领取
            GetBehaviour().m_Button_GetAward.RegisterClickEventHandler(OnClickAwardButtonCB);

            // 商店
            GetBehaviour().m_Button_Shop.RegisterClickEventHandler(ClickShopButton);
            
            // 排行榜
            GetBehaviour().m_Button_Ranklist.RegisterClickEventHandler(ClickRankListButton);

            // 点击竞技场胜率
            GetBehaviour().m_List_WinInfo.RegisterListOnClickEventHandler(OnWinInfoListItemClickHandler);

            for (int index = 0; index < GetBehaviour().m_List_Role.Count; ++index)
            {
                IXUIListItem item = GetBehaviour().m_List_Role.GetItemByIndex(index);
                if (item != null)
                {
                    IXUIButton button = item.GetUIObject(StringTable.CachedString2246()) as IXUIButton;
                    if (button != null)
                    {
                        button.RegisterClickEventHandler(OnClickSeeDetailButtonCB);
                    }
                }
            }
        }

        bool ClickAddButton(IXUIButton button)
        {
            // At 20 or more purchases only a system message is shown; below that the buy dialog
            // opens, whose own limits also stop at 20.
            if (ArenaManager.singleton.m_BuyNumber >= 20u)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().Translate(StringTable.CachedString2247()));
                return true;
            }

            DlgBase<DlgArenaOffLineBuy, DlgArenaOffLineBuyBehaviour>.singleton.SetVisible(true);
            return true;
        }

        bool ClickCloseButton(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }

        bool ClickChallengeButton(IXUIButton button)
        {
            // Challenges the selected row using the uid and forcesId that OnRefresh stored on it;
            // with no selection nothing is sent.
            IXUIListItem item = GetBehaviour().m_List_Role.GetSelectedItem();
            if (item == null)
            {
                return true;
            }

            ArenaManager.singleton.SendArenaChallengeRequest(item.UId, (uint)item.Id);
            return true;
        }

        bool OnClickSeeDetailButtonCB(IXUIButton button)
        {
            // Uses the selected row, not the row whose button was pressed, to choose which player
            // to open.
            IXUIListItem item = GetBehaviour().m_List_Role.GetSelectedItem();
            if (item == null)
            {
                return true;
            }

            DlgBase<DlgSeePlayer, DlgSeePlayerBehaviour>.singleton.OpenForPlayer(item.UId);
            return true;
        }

        bool OnClickAwardButtonCB(IXUIButton button)
        {
            ArenaManager.singleton.SendGetRankAwardRequest();
            return true;
        }

        bool ClickShopButton(IXUIButton button)
        {
            // Opens the NPC shop with the fixed SHOP_ID.
            DlgBase<DlgShopNPC, DlgShopNPCBehaviour>.singleton.SetShowData(SHOP_ID);
            return true;
        }

        bool ClickRankListButton(IXUIButton button)
        {
            // The leaderboard is requested through ArenaManager rather than opened directly here.
            ArenaManager.singleton.SendGetArenaMessageRequest(0);
            return true;
        }

        /// <summary>
        /// Any non-null win-info row opens the same DlgArenaInfo dialog; nothing from the clicked
        /// item is passed to it.
        /// </summary>
        bool OnWinInfoListItemClickHandler(IXUIListItem item)
        {
            if (item == null)
            {
                return true;
            }
            
            DlgBase<DlgArenaInfo,DlgArenaInfoBehaviour>.singleton.SetVisible(true);
            return true;
        }
    }
}
