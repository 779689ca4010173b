/*
 * Gathers the qualifying items in the player's equipment bag, shows them 16 per page in a list,
 * and for the selected item looks up its recipe to show the result icon, the material needed and
 * held, a cost and a probability text. Selection, page and recipe live in shared fields that the
 * click handlers, PageInit and UpdateSelf all read and write. _OnPrepare rebuilds the item list,
 * fills the current page, and can preselect a pending item and replay a success effect.
 * SetPendingItem resets the dialog and records an item uid before it calls Prepare, so that
 * rebuild picks the uid up. The OK button checks money and sends a make request through
 * GrailNetwork with the selected uid and the uid of the first owned material.
 */
using UnityEngine;
using System.Collections.Generic;

using Catalog;
using D;
using F;
using Core;
using Game.UI.UICommon;
using App.Configuration;
using App.Tiles;
using Game.UI;
using Dispatch;
using Localization;
using System;


namespace Game.UI
{
    public class DlgHolyGrail : DlgBase<DlgHolyGrail, DlgHolyGrailBehaviour>
    {
        /// <summary>
        /// Two fixed ids qualify directly. Any other id qualifies when ItemTable has a template for
        /// it.
        /// </summary>
        public static bool IsGrailItem(int itemid)
        {
            if (itemid == 17403 || itemid == 17404)
            {
                return true;
            }
            if (ItemTable.Instance.GetTemplate(itemid) != null)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 每页显示的数量
        /// </summary>
        public const int ItemsPerPage = 16;
        /// <summary>
        /// Qualifying bag items in bag-slot order. Page p shows indices p*16 through p*16+15.
        /// </summary>
        private List<EquipItem> mProbableEquips = new List<EquipItem>();
        /// <summary>
        /// Null when nothing is selected or when the selected item has no ItemTable template.
        /// </summary>
        private EquipItem mCurSelectEquip;
        private int mCurSelectIndex;
        
        /// <summary>
        /// Recipe resolved by UpdateSelf for the selection. The OK button does nothing while it is
        /// null.
        /// </summary>
        private GrailConfig mCurFormula;

        /// <summary>
        /// Uid to preselect on the next _OnPrepare. Zero means none, and _OnPrepare sets it back to
        /// zero after use.
        /// </summary>
        private ulong mInitSelectEquipID;
        private int mCurPage;
        /// <summary>
        /// Set by SetPendingItem. It makes _OnPrepare play the success effect once, then it is
        /// cleared.
        /// </summary>
        private bool mbstake;
        public override string fileName
        {
            get
            {
                return StringTable.HolyGrailFileName();
            }
        }

        public override void Init()
        {
        }

        /// <summary>
        /// Widget text is reset only when Prepared, so the behaviour's widgets are touched only
        /// after preparation.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.mProbableEquips.Clear();
            mCurSelectEquip = null;
            mCurFormula = null;
            mCurPage = 0;
            mInitSelectEquipID = 0;
            mCurSelectIndex = 0;
            if (this.Prepared)
            {
                for (int i = 0; i < this.m_pkBehaviour.m_List_Item.Count; ++i)
                {
                    IXUIListItem item = this.m_pkBehaviour.m_List_Item.GetItemByIndex(i);
                    if (item != null)
                    {
                        item.Clear();
                    }
                }
                this.m_pkBehaviour.m_Label_Page.SetText(StringTable.ResourceString8());
                this.m_pkBehaviour.m_Label_Probility.SetText(StringTable.ResourceString8());
                this.m_pkBehaviour.m_Label_WaterNum.SetText(StringTable.ResourceString8());
                this.m_pkBehaviour.m_Label_WaterNeedNum.SetText(StringTable.ResourceString8());
                this.m_pkBehaviour.m_Label_MoneyCost.SetText(StringTable.ResourceString8());
            }
        }
        public override void RegisterEvent()
        {
            this.m_pkBehaviour.m_List_Item.RegisterListOnClickEventHandler(OnItemListSelected);
            this.m_pkBehaviour.m_Button_Ok.RegisterClickEventHandler(OnOKButtonClick);
            this.m_pkBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftClick);
            this.m_pkBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightClick);
            this.m_pkBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseButtonClick);
            this.m_pkBehaviour.m_Button_Information.RegisterClickEventHandler(OnInformationButtonClick);
        }

        /// <summary>
        /// Empty cells return false with no change. The stored index is the slot within the page,
        /// not the position in mProbableEquips. A selected item with no template is dropped back to
        /// null, so UpdateSelf shows placeholders.
        /// </summary>
        bool OnItemListSelected(IXUIListItem xListItem)
        {
            Debug.Log(StringTable.ItemSelectedLog());
            if (xListItem.Data == null)
            {
                return false;
            }
            EquipItem equip = xListItem.Data as EquipItem;
            if (equip != null)
            {
                mCurSelectEquip = equip;
                mCurSelectIndex = xListItem.Index;
                ItemTable s = ItemTable.Instance;
                ItemTemplate cfg = s.GetTemplate((int)mCurSelectEquip.Info.ItemId);
                if (cfg == null)
                {
                    mCurSelectEquip = null;
                }
            }

            UpdateSelf();
            return true;
        }
        /// <summary>
        /// On page 0 a left click keeps page 0 and skips the redraw.
        /// </summary>
        bool OnLeftClick(IXUIButton btn)
        {
            mCurPage--;
            if (mCurPage < 0)
            {
                mCurPage = 0;
                return true;
            }
            PageInit();
            return true;
        }
        /// <summary>
        /// Past the last page the page is clamped and nothing is redrawn. With no items PageCount
        /// is 1, so the page stays 0.
        /// </summary>
        bool OnRightClick(IXUIButton btn)
        {
            mCurPage++;
            if (mCurPage >= PageCount)
            {
                mCurPage = PageCount - 1;
                return true;
            }
            PageInit();
            return true;
        }
        /// <summary>
        /// Returns quietly if nothing is selected, if no recipe is set, or if the selected uid is
        /// no longer in the bag. The cost checked here is the price from the selected item's own
        /// item data.
        /// </summary>
        bool OnOKButtonClick(IXUIButton btn)
        {
            if (mCurSelectEquip == null || mCurFormula == null)
            {
                return true;
            }
            PlayerData2 eb = PlayerData2.Instance();
            EquipItem pd = eb.GetEquipByUid(mCurSelectEquip.Info.Uid);
            if (pd == null)
            {
                return true;
            }
            ulong[] rawItemIDs = new ulong[1];
            rawItemIDs[0] = (ulong)mCurSelectEquip.Info.Uid;
            int moneyCost = 0;
            global::Catalog.ItemData itemcfg = global::Catalog.ItemManager.Instance().GetItemData(mCurSelectEquip.Info.ItemId);
            if (itemcfg != null)
            {
                moneyCost = itemcfg.GetConfig().GetPrice();
            }
            if (moneyCost > eb.GetMoney())
            {
                TextLocalizer tb = TextLocalizer.Instance;
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowFlyText(tb.GetText(StringTable.GetString934()));
                return true;
            }
            // Uid of the first recipe material id, in recipe order, that the player holds as
            // equipment. It stays 0 if none is held.
            ulong prepareid = 0;
            // mCurFormula is the recipe UpdateSelf found for the current selection.
            foreach (int formulaid in mCurFormula.GetMaterialItemIds())
            {
                EquipItem ep = eb.GetEquipByItemId((uint)formulaid);
                if (ep != null)
                {
                    prepareid = (ulong)ep.Info.Uid;
                    break;
                }
            }
            // Sends the recipe id, a one-element array holding the selected uid, and the material
            // uid. Any reply is handled elsewhere.
            GrailNetwork.Instance.SendMakeGrail((uint)mCurFormula.GetId(), rawItemIDs, prepareid);
            return true;
        }
        bool OnCloseButtonClick(IXUIButton btn)
        {
            this.SetVisible(false);
            return true;
        }
        bool OnInformationButtonClick(IXUIButton btn)
        {
            DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey(StringTable.HolyGrailHelpKey());
            return true;
        }

        /// <summary>
        /// Hides the success node on every open, so only the pending-item path in _OnPrepare shows
        /// it.
        /// </summary>
        protected override void _OnOpen()
        {
            Prepare();
            GameObject succGo = this.m_pkBehaviour.m_Group_Success.gameObject.transform.FindChild(StringTable.SuccessNodeName()).gameObject;
            if(succGo !=null)
            {
                succGo.SetActive(false);
            }
        }

        /// <summary>
        /// Order matters here: the item list must be rebuilt and the page filled before the pending
        /// uid can be found and its list slot selected.
        /// </summary>
        protected override void _OnPrepare()
        {
            UpdateProbableEquip();

            PageInit();


            if (mInitSelectEquipID != 0)
            {
                if (mbstake)
                {
                    mbstake = false;
                    
                    GameObject succGo = this.m_pkBehaviour.m_Group_Success.gameObject.transform.FindChild(StringTable.SuccessNodeName()).gameObject;
                    if (succGo != null)
                    {
                        // Activates the effect node if needed, then replays its animation. Stop
                        // followed by Play restarts each particle system from the start, even if
                        // it was already playing.
                        if (!succGo.active)
                        {
                            succGo.SetActive(true);
                            
                        }
                        
                       
                        if (succGo.animation != null)
                        {
                            succGo.animation.Play();
                        }
                        
                        
                        ParticleSystem[] pss = succGo.GetComponentsInChildren <ParticleSystem>();
                        foreach (var item in pss)
                        {
                            if (item != null)
                            {
                                item.Stop();
                                item.Play();
                            }
                            
                        }

                    }

                }
                // Finds the pending uid's position and turns it into a page and a slot. For
                // example, index 37 gives page 37/16 = 2 and slot 37%16 = 5. PageInit has to run
                // after a page change so that the slot holds this item's data before it is
                // selected.
                for (int i = 0, icount = mProbableEquips.Count; i < icount; ++i)
                {
                    EquipItem e = mProbableEquips[i];
                    if (e != null && e.Info.Uid == (long)mInitSelectEquipID)
                    {
                        int iPageNum = i / ItemsPerPage;
                        int iPageIndex = i % ItemsPerPage;

                        if (mCurPage != iPageNum)
                        {
                            mCurPage = iPageNum;
                            PageInit();
                        }

                        IXUIListItem tmpListItem = this.m_pkBehaviour.m_List_Item.GetItemByIndex(iPageIndex);
                        if (tmpListItem != null)
                        {
                            OnItemListSelected(tmpListItem);
                            this.m_pkBehaviour.m_List_Item.SetSelectedIndex(iPageIndex); 
                        }
                    }
                }
                // Cleared so that later prepares do not select the item again.
                mInitSelectEquipID = 0;
            }





            // Always refreshes the details for the current selection, including one just made by
            // the preselect.
            UpdateSelf();
        }
        /// <summary>
        /// Reads every slot of the equipment bag up to its capacity, skips empty slots, and keeps
        /// the items that IsGrailItem accepts.
        /// </summary>
        void UpdateProbableEquip()
        {
            this.mProbableEquips.Clear();
            int count = PlayerData2.Instance().GetBagCapacity(PlayerData2.Instance().GetEquipBag());
            for (byte i = 0; i < count; ++i)
            {
                EquipItem equip = PlayerData2.Instance().GetEquipInBag(PlayerData2.Instance().GetEquipBag(), i);
                if(equip != null)
                {
                    if (IsGrailItem((int)equip.Info.ItemId))
                    {
                        this.mProbableEquips.Add(equip);
                    }
                }
               
            }
        }

        /// <summary>
        /// Integer ceiling of Count/16. For example, 17 items give 16/16+1 = 2 pages, and 0 items
        /// give 1.
        /// </summary>
        int PageCount
        {
            get
            {
                return (mProbableEquips.Count - 1) / ItemsPerPage + 1;
            }
        }
        /// <summary>
        /// Turns a slot on the current page into a list index. For example, page 1, slot 3 gives 3
        /// + 16 = 19. Indices past the end give null.
        /// </summary>
        EquipItem GetProbableEquip(int iIndex)
        {
            int eqIndex = iIndex + mCurPage * ItemsPerPage;
            if (eqIndex < this.mProbableEquips.Count)
            {
               return mProbableEquips[eqIndex];
            }
            return null;
        }
        /// <summary>
        /// The page label is the 1-based current page, a separator string and the page total. Every
        /// slot is either filled with the item's id, count, icon and quality, or cleared, so cells
        /// from the previous page never stay on screen.
        /// </summary>
        void PageInit()
        {
            if (!Prepared)
            {
                return;
            }

            this.m_pkBehaviour.m_Label_Page.SetText((mCurPage + 1).ToString() + StringTable.ResourceString124() + this.PageCount.ToString());

            IXUIList list = this.m_pkBehaviour.m_List_Item;
            if (null == list)
            {
                return;
            }
            for (int i = 0, icount = list.Count; i < icount; ++i)
            {
                IXUIListItem item = list.GetItemByIndex(i);
                if (item != null)
                {
                    EquipItem eq = GetProbableEquip(i);
                    if (eq != null)
                    {
                        global::Catalog.ItemData itemcfg = global::Catalog.ItemManager.Instance().GetItemData(eq.Info.ItemId);
                        if (itemcfg != null)
                        {
                            item.Id = itemcfg.GetConfig().GetId();
                            item.DataType = 2;
                            item.Data = eq;
                            item.SetText(0, eq.Info.Count.ToString());
                            item.SetIconTexture(itemcfg.GetConfig().GetIcon());
                            item.SetQuality(itemcfg.GetConfig().GetQuality());
                            item.SetEnable(true);
                        }
                        else
                        {
                            item.Clear();
                        }
                    }
                    else
                    {
                        item.Clear();
                    }
                }
            }

        }
        /// <summary>
        /// With nothing selected it shows placeholders and clears the result icon. With no template
        /// it returns and leaves the labels as they were. The shown cost and icon come from the
        /// recipe's first result item. The held count adds GetItemCount over every material id, and
        /// the label turns red when it is below the required count, for example 3 held against 5
        /// needed.
        /// </summary>
        void UpdateSelf()
        {
            if (mCurSelectEquip == null)
            {
                this.m_pkBehaviour.m_Label_Probility.SetText(StringTable.ResourceString8());
                this.m_pkBehaviour.m_Label_WaterNum.SetText(StringTable.ResourceString8());
                this.m_pkBehaviour.m_Label_WaterNeedNum.SetText(StringTable.ResourceString8());
                this.m_pkBehaviour.m_Label_MoneyCost.SetText(StringTable.ResourceString8());
                IXUIListItem show = this.m_pkBehaviour.m_List_Grail.GetItemByIndex(0);
                show.Clear();
                
                return;
            }
            ItemTable s = ItemTable.Instance;
            ItemTemplate cfg = s.GetTemplate((int)mCurSelectEquip.Info.ItemId);
            if (cfg == null)
            {
                return;
            }
            this.mCurFormula = MagicRecipeTable.Instance.GetRecipe(cfg.GetRecipeId());
            if (this.mCurFormula != null)
            {
                int moneycost = 0;
                IXUIListItem show = this.m_pkBehaviour.m_List_Grail.GetItemByIndex(0);
                if (show != null)
                {
                    global::Catalog.ItemData itemcfg = global::Catalog.ItemManager.Instance().GetItemData(mCurFormula.GetResultItemIds()[0]);
                    if (itemcfg != null)
                    {
                        show.SetIconTexture(itemcfg.GetConfig().GetIcon());
                        moneycost = itemcfg.GetConfig().GetPrice();
                    }

                }
                this.m_pkBehaviour.m_Label_WaterNeedNum.SetText(mCurFormula.GetMaterialCount().ToString());
                int count = 0;
                foreach (int formulaid in mCurFormula.GetMaterialItemIds())
                {
                    count += PlayerData2.Instance().GetItemCount(formulaid);
                }
                this.m_pkBehaviour.m_Label_WaterNum.Color = count >= mCurFormula.GetMaterialCount() ? Color.white : Color.red;
                this.m_pkBehaviour.m_Label_WaterNum.SetText(count.ToString());
                this.m_pkBehaviour.m_Label_MoneyCost.SetText(moneycost.ToString());
                if (cfg != null)
                {
                    this.m_pkBehaviour.m_Label_Probility.SetText(cfg.GetProbabilityText());
                }
            }
        }
        
        /// <summary>
        /// Reset clears the old selection and page first. The uid and the effect flag are set
        /// before Prepare so that _OnPrepare sees them.
        /// </summary>
        public void SetPendingItem(ulong id)
        {
            Reset();
            mInitSelectEquipID = id;
            mbstake = true;
            Prepare();
        }
    }
}
