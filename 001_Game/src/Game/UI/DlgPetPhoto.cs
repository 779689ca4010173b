/*
 * Builds a paged album of pet companion bonds, listing bonds that are not yet active first and
 * active ones after them. It also sums the stat bonuses of every active bond into one power value
 * and one attribute line. RefreshRelationInfo rebuilds m_RelationList, computes the page count and
 * resets to the first page, then calls RefreshRelationList. That method binds each pooled row to
 * an index within the current page. While the list is dragged, Update recycles rows that scroll
 * out of view to the opposite end with the neighbouring index, and SetListItemInfo turns page plus
 * row index into the bond to display. OnShow must refresh the data before measuring the row
 * spacing that Update depends on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ClientService;
using Common;
using Game.UI;
using Game.UI.UICommon;
using Game.Common;

namespace Game.UI
{
    public class DlgPetPhoto : DlgBase<DlgPetPhoto, DlgPetPhotoBehaviour>
    {
        /// <summary>
        /// Holds every bond in display order: all inactive bonds, then all active ones. Rows index
        /// into it through m_iCurrentPage * m_SinglePageCount + row DataType.
        /// </summary>
        private List<DataPetrelation> m_RelationList = new List<DataPetrelation>();
        
        public int m_iTotalPage;
        public int m_iCurrentPage;
        /// <summary>
        /// Number of bonds per page, never below 1, so the page arithmetic never divides by zero.
        /// </summary>
        public int m_SinglePageCount;

        public override string fileName
        {
            get
            {
                return "DlgPetPhoto.UI";
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(
				new ButtonClickEventHandler(OnClickButtonClose));
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(
                new ButtonClickEventHandler(OnClickButtonLeft));
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(
                new ButtonClickEventHandler(OnClickButtonRight));
		}

        /// <summary>
        /// Number of pooled rows that Update cycles through; OnShow replaces this starting value
        /// with the list's real row count.
        /// </summary>
        private int m_RowCount = 5;
        /// <summary>
        /// World-space y of the first row when first shown; Update measures the recycling
        /// thresholds from it.
        /// </summary>
        private float m_InitY;
        /// <summary>
        /// World-space distance between two adjacent rows, positive when row 1 sits below row 0.
        /// </summary>
        private float m_ItemHeight;

        /// <summary>
        /// Ensures row spacing is measured only once, on the first show, and keeps Update idle
        /// until then.
        /// </summary>
        private bool m_bInited = false;

        protected override void OnShow()
        {
            // Page size is re-read from config on every show and clamped to at least 1.
            m_SinglePageCount = Mathf.Max(GameConfig.Instance.PetRelationCountPerPage,1);

            // Must run before the measurement below so the rows are bound and laid out.
            RefreshRelationInfo();

            if (!m_bInited)
            {
                // Relies on the list holding at least two rows. The spacing is the y of row 0
                // minus the y of row 1.
                m_ItemHeight = uiBehaviour.m_RelationList.GetItemByIndex(0).gameObject.transform.position.y - uiBehaviour.m_RelationList.GetItemByIndex(1).gameObject.transform.position.y;
                m_InitY = uiBehaviour.m_RelationList.GetItemByIndex(0).gameObject.transform.position.y;
                m_bInited = true;
            }
            m_RowCount = uiBehaviour.m_RelationList.Count;
        }

        /// <summary>
        /// Rebuilds the bond list, the summary labels and the paging state, and always returns to
        /// page 0.
        /// </summary>
        public void RefreshRelationInfo()
        {
            List<string> AttrList = new List<string>();
            List<int> AttrValue = new List<int>();

            // Cleared first so repeated shows do not append duplicates.
            m_RelationList.Clear();

            // Active bonds are collected separately and appended after the loop, so they appear
            // after every inactive bond.
            List<DataPetrelation> ActiveRelationList = new List<DataPetrelation>();
            for(int i=0;i<DataPetrelationManager.Instance.DataList.Count;i++)
            {
                DataPetrelation relation = DataPetrelationManager.Instance.DataList[i];
                int RelationId = relation.RelationId;
                if (Logic.RolePetNew.Instance.IsRelationActive(RelationId))
                {
                    ActiveRelationList.Add(relation);

                    // Merges stat bonuses by attribute name in first-seen order and skips zero
                    // values. For example, bond A gives Atk 10 and bond B gives Atk 5 and Def 0;
                    // the result is names [Atk] with values [15], and Def never appears.
                    for (int j = 0; j < relation.Attr.Count; j++ )
                    {
                        if(relation.AttrValue[j] != 0)
                        {
                            if (!AttrList.Contains(relation.Attr[j]))
                            {
                                AttrList.Add(relation.Attr[j]);
                                AttrValue.Add(relation.AttrValue[j]);
                            }
                            else
                            {
                                int index = AttrList.IndexOf(relation.Attr[j]);
                                AttrValue[index] += relation.AttrValue[j];
                            }
                        }
                    }
                }
                else
                {
                    m_RelationList.Add(relation);
                }
            }
            for (int i = 0; i < ActiveRelationList.Count; i++ )
            {
                m_RelationList.Add(ActiveRelationList[i]);
            }
            // With no active bonus, the power label shows 0 and the attribute label shows the
            // localized "none" text.
            if(AttrList.Count == 0)
            {
                uiBehaviour.m_Label_Power.SetText(Function.GetAttrString("FightPower",0));
                uiBehaviour.m_Label_Attribute01.SetText(LocalString.Instance.Get("PetNew_RelationAttr_None"));
            }
            else
            {
                // The calculator is a shared singleton, so it is cleared before the merged
                // attributes are added.
                FightPowerCalculator.Instance.Reset();

                for (int i = 0; i < AttrList.Count; i++)
                {
                    FightPowerCalculator.Instance.AddAttr(AttrList[i], AttrValue[i]);
                }
                uiBehaviour.m_Label_Power.SetText(Function.GetAttrString("FightPower", FightPowerCalculator.Instance.GetFightPower()));

                // Joins the attributes with two spaces between entries; no separator goes before
                // the first one.
                string str = string.Empty;
                for (int i = 0; i < AttrList.Count; i++) 
                {
                    if (!string.IsNullOrEmpty(str))
                        str += "  ";
                    str += Function.GetAttrString(AttrList[i], AttrValue[i]);
                }
                uiBehaviour.m_Label_Attribute01.SetText(str);
            }

            // The ratio uses the player's unlocked-bond list count over the total number of bonds
            // in the table.
            uiBehaviour.m_Label_PetRelation.SetText(string.Format(LocalString.Instance.Get("PetNew_Relation_ActiveRatio"),Logic.RolePetNew.Instance.m_UnlockPetRelationList.Count,DataPetrelationManager.Instance.DataList.Count));

            // Ceiling division. With 23 bonds and 10 per page, 23 / 10 = 2 with remainder 3,
            // giving 3 pages.
            m_iTotalPage = DataPetrelationManager.Instance.DataList.Count/ m_SinglePageCount;
            if (DataPetrelationManager.Instance.DataList.Count % m_SinglePageCount != 0)
                m_iTotalPage++;
            m_iCurrentPage = 0;

            RefreshRelationList();
        }

        /// <summary>
        /// Steps back one page while not on the first page; otherwise does nothing.
        /// </summary>
        public bool OnClickButtonLeft(IXUIButton iXUIButton)
        {
            if(m_iCurrentPage > 0)
            {
                m_iCurrentPage--;
                RefreshRelationList();
            }
            return true;
        }

        /// <summary>
        /// Steps forward one page while not on the last page; otherwise does nothing.
        /// </summary>
        public bool OnClickButtonRight(IXUIButton iXUIButton)
        {
            if(m_iCurrentPage < m_iTotalPage - 1)
            {
                m_iCurrentPage++;
                RefreshRelationList();
            }
            return true;
        }

        /// <summary>
        /// Assigns row i the in-page index i, fills it, then updates the page label and whether
        /// dragging is allowed.
        /// </summary>
        public void RefreshRelationList()
        {
            for (int i = 0; i < uiBehaviour.m_RelationList.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_RelationList.GetItemByIndex(i);
                if (item == null)
                {
                    // Creates a row when the list has none at this index.
                    item = uiBehaviour.m_RelationList.AddListItem();
                }
                item.DataType = i;

                SetListItemInfo(item);
            }

            // Only the last page may be short. With 23 bonds, 10 per page, on page index 2: count
            // = 23 - 2 * 10 = 3.
            int count = m_SinglePageCount;
            if(m_iCurrentPage == m_iTotalPage - 1)
            {
                count = m_RelationList.Count - m_iCurrentPage * m_SinglePageCount;
            }
            uiBehaviour.m_Label_Page.SetText(string.Format("{0} / {1}",m_iCurrentPage + 1,m_iTotalPage));
            // Dragging is enabled only when the page holds more entries than the visible area
            // shows.
            uiBehaviour.m_RelationList.EnableDrag(count > uiBehaviour.m_RelationList.ClipShowCount);
            uiBehaviour.m_RelationList.Refresh();
        }

        /// <summary>
        /// Recycles rows as the list scrolls, treating the rows as a ring in list order.
        /// </summary>
        public override void Update()
        {
            if (!m_bInited) return;
            
            // Same page-length rule as RefreshRelationList; it bounds the highest row index a
            // recycled row may take.
            int count = m_SinglePageCount;
            if (m_iCurrentPage == m_iTotalPage - 1)
            {
                count = m_RelationList.Count - m_iCurrentPage * m_SinglePageCount;
            }
            int ItemHeadIndex = 0;

            // A row pushed more than one row height above the first row's start is moved below its
            // ring predecessor. Row 0's predecessor is the last row. The moved row takes the
            // predecessor's index plus one, unless that would pass the page's last entry.
            for(int i=0;i<m_RowCount;i++)
            {
                if(i == 0)
                {
                    ItemHeadIndex = m_RowCount - 1;
                }
                else
                {
                    ItemHeadIndex = i - 1;
                }

                IXUIListItem item = uiBehaviour.m_RelationList.GetItemByIndex(i);
                if(item.gameObject.transform.position.y > m_InitY + m_ItemHeight)
                {
                    IXUIListItem item2 = uiBehaviour.m_RelationList.GetItemByIndex(ItemHeadIndex);
                    if(item2.DataType < count - 1)
                    {
                        item.DataType = item2.DataType + 1;
                        item.gameObject.transform.position = new Vector3(item.gameObject.transform.position.x,
                                                            item2.gameObject.transform.position.y - m_ItemHeight,item.gameObject.transform.position.z);
                        SetListItemInfo(item);
                    }
                }
            }
            // A row pushed below the last row's starting position is moved above its ring
            // successor, and the last row's successor is row 0. The moved row takes the
            // successor's index minus one, never going below 0.
            for(int i=0;i<m_RowCount;i++)
            {
                if(i == m_RowCount - 1)
                {
                    ItemHeadIndex = 0;
                }
                else
                {
                    ItemHeadIndex = i + 1;
                }
                IXUIListItem item = uiBehaviour.m_RelationList.GetItemByIndex(i);
                if (item.gameObject.transform.position.y < m_InitY - (m_RowCount-1) * m_ItemHeight)
                {
                    IXUIListItem item2 = uiBehaviour.m_RelationList.GetItemByIndex(ItemHeadIndex);
                    if(item2.DataType >= 1)
                    {
                        item.DataType = item2.DataType - 1;
                        item.gameObject.transform.position = new Vector3(item.gameObject.transform.position.x,
                                                            item2.gameObject.transform.position.y + m_ItemHeight, item.gameObject.transform.position.z);
                        SetListItemInfo(item);
                    }
                }
            }
          
        }

        /// <summary>
        /// Shows the bond at the page offset plus the row's index, or hides the row when that index
        /// is past the end of the list. For example, page 1 with 10 per page and row index 3 shows
        /// entry 13.
        /// </summary>
        public void SetListItemInfo(IXUIListItem listItem)
        {
            int realIndex = m_iCurrentPage * m_SinglePageCount + listItem.DataType;
            if (realIndex < m_RelationList.Count)
            {
                listItem.gameObject.SetActive(true);
                DataPetrelation data = m_RelationList[realIndex];
                if (data != null)
                {
                    listItem.SetText("Label_Name", string.Format(LocalString.Instance.Get("PetNew_RelationList_RelationName"), data.RelationName));

                    // Each bond shows up to three pet heads. A head group is hidden when the bond
                    // lists fewer pets.
                    IXUIGroup group = listItem.GetUIObject("Group_Head01") as IXUIGroup;
                    if (data.RelationPet.Count > 0)
                    {//图标 
                        group.gameObject.SetActive(true);

                        IXUIPicture picture = listItem.GetUIObject("Text_Icon01") as IXUIPicture;
                        DataPet pet = DataPetManager.Instance.GetDataByID(data.RelationPet[0]);
                        if (pet != null && picture != null)
                        {
                            SetPictureIcon(picture, pet.PetIcon);
                            // The pet id is kept on the picture so the click handler knows which
                            // pet to open.
                            picture.DataType = data.RelationPet[0];
                            picture.RegisterPictureClickEventHandler(OnClickPetPicture);
                        }

                        IXUISprite sprite = listItem.GetUIObject("Sprite_Lock01") as IXUISprite;
                        if (sprite != null)
                        {
                            // The lock overlay is shown when the player owns no pet with this id.
                            sprite.gameObject.SetActive(Logic.RolePetNew.Instance.GetPetInfoById((uint)data.RelationPet[0]) == null);
                        }
                    }
                    else
                    {
                        group.gameObject.SetActive(false);
                    }

                    IXUIGroup group2 = listItem.GetUIObject("Group_Head02") as IXUIGroup;
                    if (data.RelationPet.Count > 1)
                    {
                        group2.gameObject.SetActive(true);

                        IXUIPicture picture = listItem.GetUIObject("Text_Icon02") as IXUIPicture;
                        DataPet pet = DataPetManager.Instance.GetDataByID(data.RelationPet[1]);
                        if (pet != null && picture != null)
                        {
                            SetPictureIcon(picture, pet.PetIcon);
                            picture.DataType = data.RelationPet[1];
                            picture.RegisterPictureClickEventHandler(OnClickPetPicture);
                        }

                        IXUISprite sprite = listItem.GetUIObject("Sprite_Lock02") as IXUISprite;
                        if (sprite != null)
                        {
                            sprite.gameObject.SetActive(Logic.RolePetNew.Instance.GetPetInfoById((uint)data.RelationPet[1]) == null);
                        }
                    }
                    else
                    {
                        group2.gameObject.SetActive(false);
                    }

                    IXUIGroup group3 = listItem.GetUIObject("Group_Head03") as IXUIGroup;
                    if (data.RelationPet.Count > 2)
                    {
                        group3.gameObject.SetActive(true);

                        IXUIPicture picture = listItem.GetUIObject("Text_Icon03") as IXUIPicture;
                        DataPet pet = DataPetManager.Instance.GetDataByID(data.RelationPet[2]);
                        if (pet != null && picture != null)
                        {
                            SetPictureIcon(picture, pet.PetIcon);
                            picture.DataType = data.RelationPet[2];
                            picture.RegisterPictureClickEventHandler(OnClickPetPicture);
                        }

                        IXUISprite sprite = listItem.GetUIObject("Sprite_Lock03") as IXUISprite;
                        if (sprite != null)
                        {
                            sprite.gameObject.SetActive(Logic.RolePetNew.Instance.GetPetInfoById((uint)data.RelationPet[2]) == null);
                        }
                    }
                    else
                    {
                        group3.gameObject.SetActive(false);
                    }
                    listItem.SetText("Label_Tip",data.RelationTip);
                    // Attribute text comes from the bond data itself, while active/inactive state
                    // is queried live from the player's pets.
                    listItem.SetText("Label_Attribute", Logic.RolePetNew.Instance.GetPetRelationAttr(data));
                    if (Logic.RolePetNew.Instance.IsRelationActive(data.RelationId))
                    {
                        listItem.SetText("Label_State", Function.GetColoredString(LocalString.Instance.Get("PetNew_Relation_IsActive"), "00ff00"));
                    }
                    else
                    {
                        listItem.SetText("Label_State", Function.GetColoredString(LocalString.Instance.Get("PetNew_Relation_IsInActive"), "ff6363"));
                    }
                }
            }
            else
            {
                listItem.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Opens the pet details dialog for the pet id stored on the clicked picture.
        /// </summary>
        public bool OnClickPetPicture(IXUIPicture iXUIPicture)
        {
            DlgPetDetails.singleton.ShowInfo(iXUIPicture.DataType);
            return true;
        }

        /// <summary>
        /// Reuses textures already loaded by the pet main dialog, keyed by icon name. If the loader
        /// exists but its texture is still null, the picture is left unchanged.
        /// </summary>
        public void SetPictureIcon(IXUIPicture picture,string icon)
        {
            if (DlgPetMainUi.singleton.m_TextureLoaderDic.ContainsKey(icon))
            {
                TextureLoader pictureLoader = DlgPetMainUi.singleton.m_TextureLoaderDic[icon];
                if (pictureLoader.tex != null)
                {
                    picture.SetURLTexture(pictureLoader.tex);
                }
            }
            else
            {
                MyDebuger.Log("Cant Find texture");
            }
        }

		/// <summary>
		/// Drops the cached bond list before hiding; the next show rebuilds it.
		/// </summary>
		public bool OnClickButtonClose(IXUIButton iXUIButton)
		{
			m_RelationList.Clear();
			SetVisible(false);
			return true;
		}
    }
}
