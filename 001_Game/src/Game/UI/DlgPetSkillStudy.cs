/*
 * Pages through the player's skill books, eight per page, filling a fixed set of list slots from
 * one inventory category on each refresh. It shows the name and description of the book in the
 * first slot, or of whichever slot the player selects. Page state lives in m_curPage and
 * m_sumPage: the arrow handlers change m_curPage and call Refresh, which recomputes m_sumPage and
 * the arrow visibility. Confirming sends the selected slot's book instance id and the hero pet's
 * id to PetManager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Game.UI.UICommon;
using Game.UI;
using Localization;
using App.Tiles;
using App.Configuration;
using Catalog;
using Gameplay;
using Gameplay2;
using D;

namespace Game.UI
{
    public class DlgPetSkillStudy : DlgBase<DlgPetSkillStudy, DlgPetSkillStudyBehaviour>
    {
        /// <summary>
        /// Books per page, and also the stride between pages, so page p starts at inventory index p
        /// * 8.
        /// </summary>
        private const int MaxNumPerPage = 8;
        /// <summary>
        /// Zero-based page being shown. The arrow handlers change it and OnRefresh pulls it back to
        /// the last page when the books shrink; OnShow does not reset it, so reopening the dialog
        /// shows the same page.
        /// </summary>
        private int m_curPage = 0;
        /// <summary>
        /// Page count from the last refresh; the right arrow uses it as its upper bound.
        /// </summary>
        private int m_sumPage = 0;

        #region override

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2874();
            }
        }

        #endregion

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            // A null result clears the dialog and stops. An empty list still goes on and clears
            // every slot.
            List<EquipItem> items = PlayerData2.Instance().FindItemsByCategory(Resource.Value9);
            if (items == null)
            {
                Reset();
                return;
            }

            // Ceiling of count over eight: 17 books give 16 / 8 + 1 = 3 pages, and 0 books give 0
            // + 1 = 1, because integer division truncates toward zero.
            m_sumPage = (items.Count - 1) / MaxNumPerPage + 1;
            if (m_curPage > m_sumPage - 1)
            {
                m_curPage = m_sumPage - 1;
            }

            int index = m_curPage * MaxNumPerPage;
            // Walks the list's slots rather than the books, so each slot is either filled or
            // cleared and no entry from another page remains.
            for (int i = 0; i < GetBehaviour().m_BookList.Count; i++)
            {
                IXUIListItem item = GetBehaviour().m_BookList.GetItemByIndex(i);
                if (item == null)
                {
                    break;
                }

                // Slot i on page p shows book p * 8 + i; for example, slot 3 on page 2 shows item
                // 19.
                int dataIndex = index + i;
                if (dataIndex >= items.Count)
                {
                    item.Clear();
                    continue;
                }

                // An entry without study data, or whose type id has no item or skill book entry
                // below, leaves an empty slot rather than a partly filled one.
                if (items[dataIndex] == null || items[dataIndex].PetStudyItem == null)
                {
                    item.Clear();
                    continue;
                }

                global::Catalog.ItemData itemUI = global::Catalog.ItemManager.Instance().Find((int)items[dataIndex].PetStudyItem.TypeID);
                SkillBookTemplate itemDefine = SkillBookTable.Instance().Find((int)items[dataIndex].PetStudyItem.TypeID);
                if (itemUI == null || itemDefine == null)
                {
                    item.Clear();
                    continue;
                }

                // Data holds the EquipItem so the select and confirm handlers can read it back
                // from the slot.
                item.Data = items[dataIndex];
                item.SetIconTexture(itemUI.Source().GetIcon());
                item.SetText(StringTable.CachedString2192(), items[dataIndex].PetStudyItem.ItemNum.ToString());
                item.SetQuality(itemUI.Source().GetQuality());

                // Only the first slot sets the name and description, so each refresh shows the
                // page's first book until the player selects another.
                if (item.Index == 0)
                {
                    GetBehaviour().m_Label_BookName.SetText(itemDefine.GetName());
                    GetBehaviour().m_Label_BookDes.SetText(itemDefine.GetDescription());
                }
            }

            GetBehaviour().m_Label_Page.SetText(string.Format(TextLocalizer.Instance().GetString(StringTable.CachedString2252()), m_curPage + 1, m_sumPage));

            // The arrows hide at the ends: page 0 has no left arrow and the last page has no right
            // arrow.
            GetBehaviour().m_Button_Left.SetVisible(m_curPage > 0);
            GetBehaviour().m_Button_Right.SetVisible(m_curPage < m_sumPage - 1);
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Cancel.RegisterClickEventHandler((IXUIButton button) =>
            {
                SetVisible(false);
                return true;
            });

            GetBehaviour().m_Button_SkillStudyOk.RegisterClickEventHandler((IXUIButton button) =>
            {
                // Without a hero pet, a selected slot, or an EquipItem in that slot, the click
                // does nothing and sends no request.
                if (null == PetManager.Instance().SelectedPetByIndex())
                {
                    return true;
                }

                IXUIListItem item = GetBehaviour().m_BookList.GetSelectedItem();
                if (item == null)
                {
                    return true;
                }

                EquipItem ida = item.Data as EquipItem;
                if (ida == null)
                {
                    return true;
                }

                // Passes the instance id, which names the exact item held rather than its kind.
                PetManager.Instance().RequestPetSkillStudy(PetManager.Instance().SelectedPetByIndex().pet_id, (ulong)ida.PetStudyItem.qwInstanceID, DlgPetSkill.singleton.ShowDpad());

                return true;
            });

            GetBehaviour().m_Button_Left.RegisterClickEventHandler((IXUIButton button) =>
            {
                // Both arrow handlers check the page bound themselves instead of relying only on
                // arrow visibility.
                if (m_curPage <= 0)
                {
                    return true;
                }

                m_curPage--;
                Refresh();
                return true;
            });

            GetBehaviour().m_Button_Right.RegisterClickEventHandler((IXUIButton button) =>
            {
                if (m_curPage < m_sumPage - 1)
                {
                    m_curPage++;
                    Refresh();
                }
                return true;
            });

            // Selecting a slot only swaps the name and description; it does not change the page or
            // send anything.
            GetBehaviour().m_BookList.RegisterListOnSelectEventHandler((IXUIListItem item) =>
            {
                if (item == null)
                {
                    return true;
                }

                EquipItem ida = item.Data as EquipItem;
                if (ida == null || ida.PetStudyItem == null)
                {
                    return true;
                }

                SkillBookTemplate itemDefine = SkillBookTable.Instance().Find((int)ida.PetStudyItem.TypeID);
                if(itemDefine == null)
                {
                    return true;
                }

                GetBehaviour().m_Label_BookName.SetText(itemDefine.GetName());
                GetBehaviour().m_Label_BookDes.SetText(itemDefine.GetDescription());
                return true;
            });
        }
    }
}
