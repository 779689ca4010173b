/*
 * Drives the guild boss screen, which shows ShowNumInPage bosses per page from BossManager's
 * config list. UpdateUI is the central refresh: it clamps the page index, sets the page arrows,
 * fills each slot's name, cost, unlock level, lock sprite and stars, and spawns one preview model
 * per slot through ActorRegistry. It then calls OnSelectBoss to fill the reward list for the
 * selected slot. The page buttons change currentPageIndex and call UpdateUI again. Spawned models
 * live in bossModel and are removed when the dialog is hidden or the slot is refilled.
 */
namespace Game.UI
{
    using UnityEngine;
    using Game.UI.UICommon;
    using Core;
    using Platform;
    using Catalog;
    using Gameplay;
    using Flags;
    using App.Tiles;
    using App.Configuration;
    using Localization;
    using a;

    /// <summary>
    /// Singleton dialog paired with its behaviour class, which gives m_pUI access to the widgets.
    /// </summary>
    public class DlgGuildBoss : DlgBase<DlgGuildBoss, DlgGuildBossBehaviour>
    {
        /// <summary>
        /// Sets the length of bossModel, so at most this many preview models exist at once, however
        /// many items m_List_Boss has.
        /// </summary>
        private const int ShowNumInPage = 3;

        public override string fileName { get { return "Guild/DlgGuildBoss"; } }

        /// <summary>
        /// Selecting slot 0 and calling OnSelectBoss by hand fills the prize list before the user
        /// has clicked anything.
        /// </summary>
        public override void Init()
        {
            // A panel without its layout (development mode) has no boss slots; it gets a page of them, one a boss.
            for (int i = this.m_pUI.m_List_Boss.Count; i < Mathf.Min(ShowNumInPage, BossManager.Instance().ConfigInfo().Count); i++) this.m_pUI.m_List_Boss.AddListItem();
            this.m_pUI.m_List_Boss.SetSelectedIndex(0);
            IXUIListItem item = this.m_pUI.m_List_Boss.GetItemByIndex(0);
            this.OnSelectBoss(item);
        }

        public override void Reset()
        {
        }

        //此DLG注册的事件
        public override void RegisterEvent()
        {
            // Every button handler returns true; the page buttons route back through UpdateUI
            // instead of changing widgets directly.
            this.m_pUI.m_Button_Close.RegisterClickEventHandler(OnClose);
            this.m_pUI.m_Button_Left.RegisterClickEventHandler(OnLeft);
            this.m_pUI.m_Button_Right.RegisterClickEventHandler(OnRight);
            this.m_pUI.m_ImageButton_Fight.RegisterClickEventHandler(OnFight);

            this.m_pUI.m_List_Boss.RegisterListOnSelectEventHandler(OnSelectBoss);

            // Prize items carry their ItemData in Data (set in OnSelectBoss); the click passes the
            // whole item to the award click handler.
            this.m_pUI.m_List_Prize.RegisterListOnClickEventHandler(OnShowEquipTips);
        }
        public override void SetVisible(bool visible)
        {
            // On hide, every spawned preview is removed from ActorRegistry and its slot cleared,
            // so the next OnShow spawns fresh models instead of reusing removed ones.
            base.SetVisible(visible);
            if (visible == false)
            {
                for(int i = 0;i < this.bossModel.Length;i++)
                {
                    EntityBase m = this.bossModel[i];
                    if (m != null)
                    {
                        ActorRegistry.Instance.RemoveSpawned(m.GlobalId());
                    }
                    bossModel[i] = null;
                }
            }
        }
        // The guild boss state last reported by the server (GuildBossManager).
        public ushort BossState { get; private set; }

        public void ShowDlg(ushort state)
        {
            BossState = state;
            SetVisible(true);
        }

        public void NotifyShowInfo(ushort state)
        {
            BossState = state;
            if (IsVisible())
            {
                UpdateUI();
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Each show rebuilds the page, so changes in boss data or hero level since the last
            // opening appear.
            this.UpdateUI();
        }

        private bool OnClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
        private bool OnLeft(IXUIButton button)
        {
            // The index may go out of range here; UpdateUI clamps it into 0..totalPageCount-1
            // before using it.
            this.currentPageIndex--;
            UpdateUI();
            return true;
        }
        private bool OnRight(IXUIButton button)
        {
            this.currentPageIndex++;
            UpdateUI();
            return true;
        }
        private bool OnFight(IXUIButton button)
        {
            int index = this.m_pUI.m_List_Boss.GetSelectedIndex();
            // Turns the slot into a global boss index: with Count 3, page 2 and slot 1 this gives
            // 2*3+1 = 7.
            index = currentPageIndex * this.m_pUI.m_List_Boss.Count + index;
            // The cast to byte keeps only the low eight bits of the combined index.
            GuildBattleManager.Instance().BossFightEnd((byte)index);
            return true;
        }

        private bool OnShowEquipTips(IXUIListItem item)
        {
            // A null item is treated as handled and does nothing.
            if (item == null)
                return true;

            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);
            return true;
        }

        /// <summary>
        /// Fills the prize list for the selected slot. The boss index is worked out from the list's
        /// selected index and the current page; the item argument is only checked for null.
        /// </summary>
        private bool OnSelectBoss(IXUIListItem item)
        {
            if (item == null)
            {
                return false;
            }
            // Every prize icon is reset first, so a prize that cannot be resolved below does not
            // keep the previous boss's icon.
            for (int i = 0; i < m_pUI.m_List_Prize.Count; i++)
            {
                IXUIListItem temp = m_pUI.m_List_Prize.GetItemByIndex(i);
                if (temp != null)
                {
                    temp.SetIconTexture(StringTable.ResourceString8());
                }
            }
            int rawidx = m_pUI.m_List_Boss.GetSelectedIndex();
            // Same page offset as OnFight: slot 0 on page 1 with three items is boss 3.
            int bossIdx = rawidx + m_pUI.m_List_Boss.Count * currentPageIndex;
            // Slots past the end of the config list on the last page leave the prizes in their
            // reset state.
            if (bossIdx < BossManager.Instance().ConfigInfo().Count)
            {
                BossInfo info = BossManager.Instance().ConfigInfo()[bossIdx];
                m_pUI.m_Label_Honor.SetText(info.Honor().ToString());
                m_pUI.m_Label_GuildMoney.SetText(info.GuildMoney().ToString());
                // The three prize slots are filled from Prize1, Prize2 and Prize3 in turn; each
                // slot is skipped if its list item or its item lookup is null.
                IXUIListItem prize = m_pUI.m_List_Prize.GetItemByIndex(0);
                ItemData itemReward = global::Catalog.ItemManager.Instance().Find(info.Prize1());
                if (prize != null && itemReward != null)
                {
                    prize.SetIconTexture(itemReward.Source().GetIconID());
                    prize.SetQuality(itemReward.Source().GetQualityID());
                    prize.Data = itemReward;
                    // DataType 1 is written together with Data for every filled prize.
                    prize.DataType = 1;
                }
                prize = m_pUI.m_List_Prize.GetItemByIndex(1);
                itemReward = global::Catalog.ItemManager.Instance().Find(info.Prize2());
                if (prize != null && itemReward != null)
                {
                    prize.SetIconTexture(itemReward.Source().GetIconID());
                    prize.SetQuality(itemReward.Source().GetQualityID());
                    prize.Data = itemReward;
                    prize.DataType = 1;
                }
                prize = m_pUI.m_List_Prize.GetItemByIndex(2);
                itemReward = global::Catalog.ItemManager.Instance().Find(info.Prize3());
                if (prize != null && itemReward != null)
                {
                    prize.SetIconTexture(itemReward.Source().GetIconID());
                    prize.SetQuality(itemReward.Source().GetQualityID());
                    prize.Data = itemReward;
                    prize.DataType = 1;
                }
            }
            return true;
        }

        private void UpdateUI()
        {
            // Does nothing until the dialog's UI is prepared, so calls made before loading
            // finishes are dropped.
            if (!this.Prepared)
                return;
            // Element 3 of the hero boss info is shown plus one; the unlock checks below compare
            // MinLevel against the raw value and also display MinLevel + 1, keeping the two
            // consistent.
            int level = GuildBattleManager.Instance().GetHeroBossInfo()[3] + 1;
            this.m_pUI.m_Label_TitleLevel.SetText(level.ToString());
            this.m_pUI.m_Label_Time.SetText(string.Format(TextLocalizer.Instance().GetText(StringTable.CachedString2252()), GuildBattleManager.Instance().BossCurRefresh(), 1));
            // Guards the division below against an empty boss list.
            int bossCount = this.m_pUI.m_List_Boss.Count > 0 ? this.m_pUI.m_List_Boss.Count : 1;
            // Ceiling division: 7 bosses at 3 per page gives (7-1)/3+1 = 3 pages, and 0 bosses
            // gives (-1)/3+1 = 1 page, because integer division truncates toward zero.
            this.totalPageCount = (BossManager.Instance().ConfigInfo().Count - 1) / bossCount + 1;
            // These four checks run in order: clamp to the last page and disable Right, enable
            // Left when past the first page, clamp to the first page and disable Left, enable
            // Right when before the last page. With a single page, both arrows end up disabled.
            if (this.currentPageIndex >= this.totalPageCount - 1)
            {
                this.currentPageIndex = this.totalPageCount - 1;
                this.m_pUI.m_Button_Right.SetEnable(false);
            }
            if (this.currentPageIndex > 0)
            {
                this.m_pUI.m_Button_Left.SetEnable(true);
            }
            if (this.currentPageIndex <= 0)
            {
                this.currentPageIndex = 0;
                this.m_pUI.m_Button_Left.SetEnable(false);
            }
            if (this.currentPageIndex < this.totalPageCount - 1)
            {
                this.m_pUI.m_Button_Right.SetEnable(true);
            }
            // The page label is one-based: page index 0 of 3 shows as 1 of 3.
            string page = string.Format(StringTable.CachedString2166(), this.currentPageIndex + 1, this.totalPageCount);
            this.m_pUI.m_Label_Page.SetText(page);
            for (int i = 0; i < this.m_pUI.m_List_Boss.Count; i++)
            {
                // Global boss index for slot i on the current page, using the same layout as
                // OnSelectBoss and OnFight.
                int index = i + this.m_pUI.m_List_Boss.Count * this.currentPageIndex;
                IXUIListItem item = this.m_pUI.m_List_Boss.GetItemByIndex(i);
                // A slot past the end of the config list on the last page is hidden and loses its
                // preview model, so it shows nothing left over from the page before.
                if (index >= BossManager.Instance().ConfigInfo().Count)
                {
                    item.SetVisible(false);
                    if (i < bossModel.Length && bossModel[i] != null)
                    {
                        ActorRegistry.Instance.RemoveSpawned(bossModel[i].GlobalId());
                        bossModel[i] = null;
                    }
                    continue;
                }
                item.SetVisible(true);
                BossInfo bossInfo = BossManager.Instance().ConfigInfo()[index];
                IXUILabel label = item.GetUIObject("Label_Name") as IXUILabel;
                if (label != null)
                {
                    label.SetText(bossInfo.BossName());
                }
                IXUILabel label1 = item.GetUIObject("Label_Stone") as IXUILabel;
                if (label1 != null)
                {
                    label1.SetText(bossInfo.ChallengePrice().ToString());
                }
                IXUILabel label2 = item.GetUIObject("Label_Level") as IXUILabel;
                if (label2 != null)
                {
                    // A boss is locked when its MinLevel is greater than the hero value; the hint
                    // shows MinLevel + 1 to match the one-based title level.
                    if (bossInfo.MinLevel() > GuildBattleManager.Instance().GetHeroBossInfo()[3])
                    {
                        //未解锁
                        string loc = string.Format(TextLocalizer.Instance().GetText(StringTable.CachedString2579()), bossInfo.MinLevel() + 1);
                        label2.SetText(loc);
                    }
                    else
                    {
                        label2.SetText(StringTable.ResourceString8());
                    }
                }
                IXUISprite sprite = item.GetUIObject("Sprite_Lock") as IXUISprite;
                if (sprite != null)
                {
                    // Uses the same test as the level label, so the lock sprite and the unlock
                    // hint always agree.
                    sprite.SetVisible(bossInfo.MinLevel() > GuildBattleManager.Instance().GetHeroBossInfo()[3]);
                }
                IXUIList list = item.GetUIObject("List_Star") as IXUIList;
                if (list != null)
                {
                    // The star list is rebuilt only when its item count differs from ResNum, which
                    // avoids clearing and re-adding items on every refresh.
                    if (list.Count != bossInfo.ResNum())
                    {
                        list.Clear();
                        for (int j = 0; j < bossInfo.ResNum(); j++)
                        {
                            list.AddListItem();
                        }
                    }
                }
                // Slots past bossModel's length get text but no preview model.
                if (i < bossModel.Length)
                {
                    //销毁上一个模型, 再创建模型
                    if (bossModel[i] != null)
                    {
                        // Removing the old model first keeps each slot to a single spawned actor
                        // across page changes.
                        ActorRegistry.Instance.RemoveSpawned(bossModel[i].GlobalId());
                        bossModel[i] = null;
                    }
                    // Slot i always uses spawn id 11 + i; ModelLoaded is passed in so the model is
                    // placed again once it finishes loading.
                    bossModel[i] = ActorRegistry.Instance.SpawnEntity((uint)(11 + i), 4, ModelLoaded);
                    if (bossModel[i] != null)
                    {
                        // Only NPC entities are set up with the boss's ID; any other spawned type
                        // keeps its default look.
                        NpcEntity em = bossModel[i] as NpcEntity;
                        if (em != null)
                        {
                            em.SetTemplateId(bossInfo.BossID());
                            em.ApplyDefinition();
                        }
                    }

                }
            }
            // Places models that already exist right away; models still loading are placed later
            // by ModelLoaded.
            this.UpdateModelUI();
            // Refreshes prizes for whatever slot is selected, now using the updated page index.
            this.OnSelectBoss(m_pUI.m_List_Boss.GetSelectedItem());
            return;
        }

        /// <summary>
        /// Load callback from SpawnEntity; it reapplies position, scale and rotation to every slot,
        /// not only the model that loaded.
        /// </summary>
        private void ModelLoaded(EntityBase obj)
        {
            this.UpdateModelUI();
        }

        /// <summary>
        /// Puts each preview model at its slot's Model_View_Boss picture and sizes it to that
        /// picture.
        /// </summary>
        private void UpdateModelUI()
        {
            if (!this.Prepared)
                return;
            // Bounded by both the list's item count and the model array, so neither is indexed out
            // of range.
            for (int i = 0; i < this.m_pUI.m_List_Boss.Count && i < bossModel.Length; i++)
            {
                IXUIListItem item = this.m_pUI.m_List_Boss.GetItemByIndex(i);
                // A missing item or picture ends the whole pass, so later slots are not placed on
                // this call.
                if (item == null)
                    return;
                EntityBase m = bossModel[i];
                if (m != null)
                {
                    IXUIPicture label;
                    label = item.GetUIObject("Model_View_Boss") as IXUIPicture;

                    if (label == null)
                    {
                        return;
                    }
                    // Position and scale come from the picture's transform; only localScale.x is
                    // used, as a uniform scale.
                    Vector3 pos = label.gameObject.transform.position;
                    float scale = label.gameObject.transform.localScale.x;
                    m.SetPosition(pos);
                    NpcEntity eb = m as NpcEntity;
                    if (eb != null)
                    {
                        BossInfo info = BossManager.Instance().GetBossByID(eb.TemplateId());
                        if (info != null)
                        {
                            // Scale is the picture's x scale times the boss's ModelRatio; for
                            // example 0.5 * 1.2 = 0.6. The ratio is applied only when the boss is
                            // found by the entity's ID.
                            scale *= info.ModelRatio();
                        }
                    }
                    m.SetScale(scale);
                    // Each call lowers the z rotation by one more degree, so repeated refreshes
                    // keep turning the preview.
                    Vector3 rot = m.GetRotation();
                    rot.z -= 1f;
                    m.SetRotation(rot);
                }
            }
        }

        /// <summary>
        /// One model slot per visible page position; entries are null when nothing is spawned for
        /// that slot.
        /// </summary>
        EntityBase[] bossModel = new EntityBase[ShowNumInPage];

        /// <summary>
        /// Zero-based page index, kept within range only by the clamping in UpdateUI.
        /// </summary>
        int currentPageIndex;

        /// <summary>
        /// Starts at 1 so the page label and bounds are valid before the first UpdateUI recomputes
        /// it.
        /// </summary>
        int totalPageCount = 1;
    }
}
