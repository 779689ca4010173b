/*
 * Drives the star-upgrade dialog: it picks a piece of gear, draws the star tiers, fight power,
 * attribute bonuses, costs and luck bar for it, and sends single or tenfold upgrade requests.
 * OnShow, OnClickEquipList and CheckChangeEquipInfo all set the selected item and then call
 * RefreshEquipList and RefreshEquipInfo, which read RoleEquip, RoleBag and the star-up config
 * tables. RefreshEquipInfo either snaps the luck bar or hands a start and target to Update, which
 * animates it over half a second. The upgrade buttons pass through a chain of confirmation
 * handlers before calling RoleEquip.SendMsgEquipStarUp. The RoleEquip flags set there decide
 * whether later item changes redraw at once or wait for DelayShowResult.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI;
using Game.Common;
using Game.UI.UICommon;
using Game.Data;
using Game.Logic;
using Module.Log;
using Module.Input;
using client.protocol;


namespace Game.UI
{
    public class DlgEquipRisingStar : DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>
    {
        #region 物品数据
        private CItemData m_CurrEquipData;          //当前装备信息
        /// <summary>
        /// True when the selected item came from the bag; list items carry the same fact as
        /// DataType 1, equipped ones as 0.
        /// </summary>
        private bool m_IsInBag;               //当前装备放在背包里

        /// <summary>
        /// World position of the equipment list, captured on the first show; AdjustEquipList
        /// measures its scroll offset against it.
        /// </summary>
        public Vector3 m_ListInitPos = Vector3.zero;

        /// <summary>
        /// Within this class it is only cleared, when a request is sent; DelayShowResult plays the
        /// success effects when it is true.
        /// </summary>
        public bool    m_bStarUpSuccess = false;    //装备强化成功
        /// <summary>
        /// Filled by RefreshEquipInfo from the current star-up config so RefreshMaterialInfo can
        /// redraw the material label without looking the config up again.
        /// </summary>
        public int     m_iMatItemID = 0;            //当前升星材料物品ID
        public int     m_iMatItemCount = 0;
        /// <summary>
        /// Set by GetEquipStarAttr to the number of lines in its last result (0 when none);
        /// RefreshEquipInfo makes the attribute panel draggable when it exceeds 3.
        /// </summary>
        private int    m_iAttrCount = 0;            //属性个数

        public bool    m_bPosInited = false;
        /// <summary>
        /// Clip range and local position of the attribute panel, captured once in OnShow and
        /// restored on every list click so a newly selected item starts unscrolled.
        /// </summary>
        private Vector4 m_InitClipArea = Vector4.zero;
        private Vector3 m_InitPos = Vector3.zero;

        /// <summary>
        /// False right after showing or selecting, so the first refresh snaps the luck bar;
        /// RefreshEquipInfo sets it true, so later refreshes animate a rise in luck.
        /// </summary>
        private bool   m_bNeedPlayAnim = false;     //需要播放进度调整动画
        private float  m_fCurrentRatio = 0;         //当前比例
        private float  m_fDestRatio = 0;            //目标比例
        private UInt32 m_iCurrentLuckVal = 0;       //当前幸运值
        private UInt32 m_iDestLuckVal = 0;          //目标值幸运值
        private int    m_iTotalLuckVal = 0;         //总的幸运值
        /// <summary>
        /// Zero means no luck animation is running; Update and OnClickStarUp both test it against
        /// zero.
        /// </summary>
        private float  m_fAnimStartTime = 0f;       //动画开始时间

        #endregion

        #region override

        //资源路径
        public override string fileName
        {
            get
            {
                return "DlgEquipRisingStar.UI";
            }
        }

        //构造
        public override void Init()
        {
            return;
        }

        public override void Reset()
        {
            return;  
        }

        //注册事件
        public override void RegisterEvent()
        {
            // Wires list selection, both upgrade buttons and the list reposition callback, which
            // keeps the selected row in view.
            uiBehaviour.m_Item_Drag.RegisterListOnClickEventHandler(OnClickEquipList);
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnClickStarUp);
            uiBehaviour.m_Button_Ok10.RegisterClickEventHandler(OnClickStarUp10);

            uiBehaviour.m_Item_Drag.RegisterListOnRepositionEventHandler(AdjustEquipList);
        }
        #endregion

        protected override void OnShow()
        {
            // The list and panel positions are captured only on the first show, so later shows
            // restore the layout to where it began rather than to wherever it was scrolled.
            if (!m_bPosInited)
            {
                m_ListInitPos = uiBehaviour.m_Item_Drag.gameObject.transform.position;
                m_bPosInited = true;
                m_InitClipArea = uiBehaviour.m_Panel_Label_Date.GetPanelClipRange();
                m_InitPos = uiBehaviour.m_Panel_Label_Date.gameObject.transform.localPosition;
            }
            // Forces the first refresh after showing to set the luck bar directly instead of
            // animating from stale values.
            m_bNeedPlayAnim = false;
            // With nothing selected yet, the default is the first non-null equipped item in
            // EquipIndex order; the bag is not searched.
            if(m_CurrEquipData == null)
            {
                foreach (EnumEquipParts slot in DlgEquipFunction.singleton.EquipIndex)
                {
                    CItemData equip = RoleEquip.Instance.RoleEquipParts[(int)slot];
                    if (equip != null)
                    {
                        m_CurrEquipData = equip;
                        m_IsInBag = false;
                        break;
                   	}
                }
            }
           

            // No equipped item at all: the selection is reset and the info widgets are blanked.
            if(m_CurrEquipData == null)
            {
                ClearEquipInfo(); 
            }

            // Passing true lets RefreshEquipList set the selected row and decide whether the list
            // can be dragged.
            RefreshEquipList(true);
            RefreshEquipInfo();
            RefreshBagInfo();
        }

        #region OnClickEvent
        //选中装备
		public bool OnClickEquipList (IXUIListItem listItem)
		{
            // Switching items snaps the bar to the new item's luck instead of animating from the
            // previous item's value.
            m_bNeedPlayAnim = false;
            SetCurrentEquipData(listItem.Data as CItemData, (listItem.DataType == 1));
            // Returns the attribute panel to its captured clip and position so the new item's
            // attributes show from the top.
            uiBehaviour.m_Panel_Label_Date.SetPanelClipRange(m_InitClipArea.x, m_InitClipArea.y, m_InitClipArea.z, m_InitClipArea.w);
            uiBehaviour.m_Panel_Label_Date.gameObject.transform.localPosition = m_InitPos;
			return true;
		}
        #endregion
        #region FrameInfo
        public void SetCurrentEquipData(CItemData equipData, bool bInBag)
        {
            m_CurrEquipData = equipData;
            m_IsInBag = bInBag;

            RefreshEquipInfo();
        }

        /// <summary>
        /// Reuses list rows by index, adding rows only when too few exist and hiding the surplus. A
        /// bag item shows alone as row 0, while equipped gear is listed in EquipIndex order,
        /// skipping empty slots. The focus stays -1 when the selection is not among the rows.
        /// Example: with 3 equipped items and 5 existing rows, rows 0 to 2 are filled and rows 3
        /// and 4 are hidden.
        /// </summary>
        public void RefreshEquipList(bool bInit)
        {
            if (!IsVisible())
                return;

            if (Prepared == false)
                return;

            int iFocusIndex = -1;
            int iIndex = 0;

            if (m_IsInBag)
            {
                IXUIListItem item =  uiBehaviour.m_Item_Drag.GetItemByIndex(iIndex);
                if (item == null)
                    item = uiBehaviour.m_Item_Drag.AddListItem();
                item.gameObject.SetActive(true);
                SetEquipListItemInfo(item, m_CurrEquipData, m_IsInBag);
                ++iIndex;
                iFocusIndex = 0;
            }
            else
            {
                foreach (EnumEquipParts slot in DlgEquipFunction.singleton.EquipIndex)
                {
                    CItemData equip = RoleEquip.Instance.RoleEquipParts[(int)slot];
                    if (equip != null)
                    {
                        IXUIListItem item =  uiBehaviour.m_Item_Drag.GetItemByIndex(iIndex);
                        if (item == null)
                            item = uiBehaviour.m_Item_Drag.AddListItem();
                        item.gameObject.SetActive(true);
                        SetEquipListItemInfo(item, equip, m_IsInBag);

                        if (m_CurrEquipData != null)
                        {
                            // Items are matched by unique id, not by reference, so a fresh
                            // CItemData for the same item still gets the focus.
                            if (m_CurrEquipData.m_oItemBase.m_qwUniqID == equip.m_oItemBase.m_qwUniqID)
                                iFocusIndex = iIndex;
                        }
                        
                        ++iIndex;
                    }
                }
            }

            //clear no use item to hide
            for (int i = iIndex; i < uiBehaviour.m_Item_Drag.Count; i++)
            {
                IXUIListItem item =   uiBehaviour.m_Item_Drag.GetItemByIndex(i);
                if(item != null)
                    item.gameObject.SetActive(false);
            }

            // Only an initial fill moves the selection and drag state; refreshes after item
            // changes leave them as they are.
            if (bInit)
            {
                uiBehaviour.m_Item_Drag.SetSelectedIndex(iFocusIndex);
                // Dragging is enabled only when there are more rows than ClipShowCount, the number
                // the list shows at once.
                uiBehaviour.m_Item_Drag.EnableDrag(iIndex > uiBehaviour.m_Item_Drag.ClipShowCount);
                uiBehaviour.m_Item_Drag.Refresh();

            }
        }

        //设置装备
        public void SetEquipListItemInfo(IXUIListItem listItem, CItemData itemData, bool bInBag)
        {
            // Data and DataType are stored before any early return, so a click still selects the
            // item even if its icon and text cannot be filled.
            listItem.Data = itemData;
            listItem.DataType = bInBag ? 1 : 0;

            EquipItem equipItem = ItemManager.Instance.GetEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (equipItem == null)
                return;

            ItemDetail_Equip equipDetail = itemData.m_oItemDetail as ItemDetail_Equip;
            if (equipDetail == null)
                return;

            listItem.SetQuality(equipItem.Base.Quality);
            listItem.SetIconTexture(equipItem.Base.IconFile);

                
            if (bInBag)
                listItem.SetText("Label_Info1", Singleton<TipManager>.singleton.GetNameByItemCsv(equipItem) + LocalString.Instance.Get("Equip_NotEquip"));
            else
                listItem.SetText("Label_Info1", Singleton<TipManager>.singleton.GetNameByItemCsv(equipItem) + LocalString.Instance.Get("Equip_AlreadyEquip"));


            // GetStarInfoByLevel gives the tier sprite to show and how many of the 8 stars are
            // lit. Example: count 3 and tier 2 make LeftStar1 to LeftStar3 use tier 2 and
            // LeftStar4 to LeftStar8 use tier 0.
            int iMiddleStar = 0;
            int iCount = 0;
            RoleEquip.Instance.GetStarInfoByLevel(equipDetail.m_btStarlvl, ref iMiddleStar, ref iCount);

            for (int i = 1; i <= 8; i++)
            {
                IXUISprite sprite = listItem.GetUIObject(string.Format("LeftStar{0}", i)) as IXUISprite;
                if(sprite != null)
                    sprite.SetSprite(Define.GetStarSpriteByStair((i <= iCount) ? iMiddleStar : 0));
            }
        }

        /// <summary>
        /// Redraws the whole info side for the selected item and returns early when no item is
        /// selected, the dialog is hidden or not prepared, or the item has no equip detail or base
        /// data. At the maximum star level only the current values are shown, with "--" for costs.
        /// Below it the current and next values are shown, and each cost turns red when it exceeds
        /// what the player holds. The luck bar is then snapped or queued for animation.
        /// </summary>
        public void RefreshEquipInfo()
        {
            if (m_CurrEquipData == null)
                return;
            if (!IsVisible())
                return;

            if (Prepared == false)
                return;

            ItemDetail_Equip equipDetail = m_CurrEquipData.m_oItemDetail as ItemDetail_Equip;
            if (equipDetail == null)
                return;

            EquipItem equipItem = ItemManager.Instance.GetEquip((int)m_CurrEquipData.m_oItemBase.m_dwItemID);
            if (equipItem == null)
                return;

            uiBehaviour.m_Group_Star.gameObject.SetActive(true);

            int iMiddleStar = 0;
            int iCount = 0;
            RoleEquip.Instance.GetStarInfoByLevel(equipDetail.m_btStarlvl, ref iMiddleStar, ref iCount);

            //基础信息
            uiBehaviour.m_StarNum.SetText(string.Format(LocalString.Instance.Get("LocalName_EquipStair"),iMiddleStar));
            // Star k (counting from 0) is lit when k < count, the same rule as the list rows.
            uiBehaviour.m_Sprite_IconG1.SetSprite(Define.GetStarSpriteByStair((0 < iCount) ? iMiddleStar : 0));
            uiBehaviour.m_Sprite_IconG2.SetSprite(Define.GetStarSpriteByStair((1 < iCount) ? iMiddleStar : 0));
            uiBehaviour.m_Sprite_IconG3.SetSprite(Define.GetStarSpriteByStair((2 < iCount) ? iMiddleStar : 0));
            uiBehaviour.m_Sprite_IconG4.SetSprite(Define.GetStarSpriteByStair((3 < iCount) ? iMiddleStar : 0));
            uiBehaviour.m_Sprite_IconG5.SetSprite(Define.GetStarSpriteByStair((4 < iCount) ? iMiddleStar : 0));
            uiBehaviour.m_Sprite_IconG6.SetSprite(Define.GetStarSpriteByStair((5 < iCount) ? iMiddleStar : 0));
            uiBehaviour.m_Sprite_IconG7.SetSprite(Define.GetStarSpriteByStair((6 < iCount) ? iMiddleStar : 0));
            uiBehaviour.m_Sprite_IconG8.SetSprite(Define.GetStarSpriteByStair((7 < iCount) ? iMiddleStar : 0));

            // Config rows are keyed by the current star level; a null result skips the cost labels
            // below and the whole luck bar section.
            DataStarup configStarUp = DataStarupManager.Instance.GetDataByStarLv(equipDetail.m_btStarlvl);

          
            //无法继续
            if (equipDetail.m_btStarlvl >= RoleEquip.Instance.MaxStarupLevel)
            {
                // At the maximum level the current fight power is shown on both sides, and the
                // next-level attribute label is swapped for the max-level notice.
                int iCurFightPower = RoleEquip.GetEquipFightPower(m_CurrEquipData);

                uiBehaviour.m_Fighting1.SetText(iCurFightPower.ToString());
                uiBehaviour.m_Fighting2.SetText(iCurFightPower.ToString());

                uiBehaviour.m_Label_Date1.SetText(GetEquipStarAttr(equipItem, equipDetail.m_btStarlvl));
                uiBehaviour.m_Label_Date2.gameObject.SetActive(false);
                uiBehaviour.m_Label_Date3.gameObject.SetActive(true);
                uiBehaviour.m_Label_Date3.SetText(Function.GetColoredString(LocalString.Instance.Get("Equip_StarUp_Reach_MaxLevel"), "ff6363"));

                uiBehaviour.m_Label_SucProDes.SetText("--");

                // Gear of EquipType 8 pays with PK value and shows Sprite2; all other gear pays
                // with locked gold and shows Sprite1. Both branches keep this pairing.
                if (equipItem.EquipType == 8)
                {
                    uiBehaviour.m_Label_Present.SetText("--");
                    uiBehaviour.m_Sprite1.gameObject.SetActive(false);
                    uiBehaviour.m_Sprite2.gameObject.SetActive(true);
                }
                else
                {
                    uiBehaviour.m_Label_Present.SetText("--");
                    uiBehaviour.m_Sprite1.gameObject.SetActive(true);
                    uiBehaviour.m_Sprite2.gameObject.SetActive(false);
                }

                uiBehaviour.m_Label_Stone.SetText("--");
                m_iMatItemID = 0;
                uiBehaviour.m_Label_Money.SetText("--");
                uiBehaviour.m_LabelInfoEx.SetText(string.Empty);

            }
            else
            {
                int iCurFightPower = RoleEquip.GetEquipFightPower(m_CurrEquipData);

                uiBehaviour.m_Fighting1.SetText(iCurFightPower.ToString());
                // The second call, with the extra arguments, supplies the value shown on the
                // "after" side.
                int iNextFightPower = RoleEquip.GetEquipFightPower(m_CurrEquipData, false, true);
                uiBehaviour.m_Fighting2.SetText(iNextFightPower.ToString());

                uiBehaviour.m_Label_Date1.SetText(GetEquipStarAttr(equipItem, equipDetail.m_btStarlvl));
                uiBehaviour.m_Label_Date2.gameObject.SetActive(true);
                uiBehaviour.m_Label_Date3.gameObject.SetActive(false);
                // This call runs after the current-level call, so m_iAttrCount ends up holding the
                // next level's attribute count, which then decides panel dragging.
                uiBehaviour.m_Label_Date2.SetText(GetEquipStarAttr(equipItem, equipDetail.m_btStarlvl + 1));


                if (configStarUp != null)
                {
                    uiBehaviour.m_Label_SucProDes.SetText(configStarUp.PpTip);
                    int iNeedStarUpMoneyCount = configStarUp.StarUpMoney;
                    string starUpMoney = iNeedStarUpMoneyCount.ToString();
                    // A requirement greater than the player's money is shown in red (ff6363); the
                    // same test is repeated for PK value, locked gold and material count.
                    if ((ulong)(long)iNeedStarUpMoneyCount > RoleBag.Instance.Money)
                        starUpMoney = Function.GetColoredString(starUpMoney, "ff6363");

                    uiBehaviour.m_Label_Money.SetText(starUpMoney);

                    if (equipItem.EquipType == 8)
                    {
                        int iStarUpPK = configStarUp.StarUpPk;
                        string starUpPK = iStarUpPK.ToString();
                        if ((uint)iStarUpPK > RoleBag.Instance.PKValue)
                            starUpPK = Function.GetColoredString(starUpPK, "ff6363");

                        uiBehaviour.m_Label_Present.SetText(starUpPK);
                        uiBehaviour.m_Sprite1.gameObject.SetActive(false);
                        uiBehaviour.m_Sprite2.gameObject.SetActive(true);
                    }
                    else
                    {
                        int iStarUpGold = configStarUp.StarUpGold;
                        string starUpGold = iStarUpGold.ToString();
                        if ((ulong)(long)iStarUpGold > RoleBag.Instance.LockedGold)
                            starUpGold = Function.GetColoredString(starUpGold, "ff6363");

                        uiBehaviour.m_Label_Present.SetText(starUpGold);
                        uiBehaviour.m_Sprite1.gameObject.SetActive(true);
                        uiBehaviour.m_Sprite2.gameObject.SetActive(false);
                    }

                    m_iMatItemID = configStarUp.StarItemId;
                    m_iMatItemCount = configStarUp.StarItemNums;

                    int iItemHave = RoleBag.Instance.GetItemNum(configStarUp.StarItemId);
                    string itemNeed = configStarUp.StarItemNums.ToString();
                    if (configStarUp.StarItemNums > iItemHave)
                        itemNeed = Function.GetColoredString(itemNeed, "ff6363");
                    // The owned count is appended after the requirement and passed through
                    // GetItemCountLimit999.
                    itemNeed += string.Format(LocalString.Instance.Get("LocalName_OwnItem_Info"), Function.GetItemCountLimit999(iItemHave));
                    uiBehaviour.m_Label_Stone.SetText(itemNeed);

                    uiBehaviour.m_LabelInfoEx.SetText(string.Format(LocalString.Instance.Get("Equip_Star10_ShowInfo1"), configStarUp.MustLvUp));

                }
            }

            if (configStarUp != null)
            {
                // The bar snaps when no animation is wanted or luck has not risen above the value
                // shown. This covers a new item, a reopened dialog, or luck reset after a
                // level-up. Only a rise starts the animation. Example: showing 30/100 and then
                // refreshing at 60 sets a target ratio of 0.6 and the Update timer.
                if (!m_bNeedPlayAnim || equipDetail.m_dwStarUpLuckVale <= m_iCurrentLuckVal)
                {

                    //Slider_Star
                    uiBehaviour.m_Label_Completeness.SetText(string.Format("{0}/{1}", equipDetail.m_dwStarUpLuckVale, configStarUp.Luck));


                    float ratio = 1;
                    // A Luck of 0 is treated as full (ratio 1) instead of dividing by zero.
                    if (configStarUp.Luck != 0)
                        ratio = ((float)equipDetail.m_dwStarUpLuckVale) / (configStarUp.Luck);

                    uiBehaviour.m_Completeness.value = ratio;

                    //update anim info
                    m_fAnimStartTime = 0;
                    m_fCurrentRatio = ratio;
                    m_iCurrentLuckVal = equipDetail.m_dwStarUpLuckVale;

                    // When luck reaches its total, the button caption changes and the effect
                    // object is turned on; Update applies the same rule when an animation ends.
                    if (equipDetail.m_dwStarUpLuckVale >= configStarUp.Luck)
                    {
                        uiBehaviour.m_Button_Ok.SetCaption(LocalString.Instance.Get("Equip_LuckStarUpLabel"));
                        uiBehaviour.m_Qianghua_Effeft.gameObject.SetActive(true);
                    }
                    else
                    {
                        uiBehaviour.m_Button_Ok.SetCaption(LocalString.Instance.Get("Equip_StarUpLabel"));
                        uiBehaviour.m_Qianghua_Effeft.gameObject.SetActive(false);
                    }
                }
                else
                {
                    //sycn info
                    m_fAnimStartTime = Time.time;
                    float fdestRatio = 1;
                    if (configStarUp.Luck != 0)
                        fdestRatio = ((float)equipDetail.m_dwStarUpLuckVale) / (configStarUp.Luck);

                    m_fDestRatio = fdestRatio;
                    m_iDestLuckVal = equipDetail.m_dwStarUpLuckVale;
                    m_iTotalLuckVal = configStarUp.Luck;
                }
                // Set even after a snap, so the next refresh for this item animates any rise.
                m_bNeedPlayAnim = true;
            }
            // Attribute dragging is enabled only for more than 3 lines, using the count left by
            // the last GetEquipStarAttr call.
            uiBehaviour.m_Panel_Label_Date.EnableDraggablePanel((m_iAttrCount > 3));
        }

        /// <summary>
        /// Moves the bar linearly from the current to the target values over 0.5 seconds, then
        /// commits the target and updates the caption and effect. An animation starts only when the
        /// target luck exceeds the current one, so the unsigned difference stays positive. Example:
        /// from 30 to 60, at 0.25 s the ratio is 0.5 and the label reads 45/total.
        /// </summary>
        public override void Update()
        {
            if (m_fAnimStartTime != 0)
            {
                if (Time.time - m_fAnimStartTime > 0.5f)
                {
                    m_fAnimStartTime = 0;
                    m_iCurrentLuckVal = m_iDestLuckVal;
                    m_fCurrentRatio = m_fDestRatio;

                    uiBehaviour.m_Completeness.value = m_fCurrentRatio;
                    uiBehaviour.m_Label_Completeness.SetText(string.Format("{0}/{1}", m_iCurrentLuckVal, m_iTotalLuckVal));
                    if (m_iCurrentLuckVal >= m_iTotalLuckVal)
                    {
                        uiBehaviour.m_Button_Ok.SetCaption(LocalString.Instance.Get("Equip_LuckStarUpLabel"));
                        uiBehaviour.m_Qianghua_Effeft.gameObject.SetActive(true);
                    }
                    else
                    {
                        uiBehaviour.m_Button_Ok.SetCaption(LocalString.Instance.Get("Equip_StarUpLabel"));
                        uiBehaviour.m_Qianghua_Effeft.gameObject.SetActive(false);
                    }

                }
                else
                {
                    float ratio = (Time.time - m_fAnimStartTime) / (0.5f);

                    uiBehaviour.m_Completeness.value = m_fCurrentRatio + (m_fDestRatio - m_fCurrentRatio) * ratio;
                    uint iCurLuckVal = (uint)(m_iCurrentLuckVal + (m_iDestLuckVal - m_iCurrentLuckVal) * ratio);
                    uiBehaviour.m_Label_Completeness.SetText(string.Format("{0}/{1}", iCurLuckVal, m_iTotalLuckVal));
                }
            }
        }
      
        

        //获取升星属性加成
        public string GetEquipStarAttr(EquipItem equipItem, int starLvl)
        {
            m_iAttrCount = 0;
            if (equipItem == null || starLvl == 0)
                return LocalString.Instance.Get("Equip_NoAddAttr");

            List<string> attrTypeList = new List<string>();
            List<int> attrVal = new List<int>();

            List<DataStarupattr> starUpAttr = StarUpAttrManager.Instance.GetStarUpAttr(equipItem.Equip.StarUpAttr);
            if (starUpAttr != null)
            {
                foreach (DataStarupattr starAttr in starUpAttr)
                {
                    if (starLvl >= starAttr.AppearStar)
                    {
                        int val = starAttr.InitValue + starLvl * starAttr.UpValue;
                        if (val <= 0 )
                            continue;

                        if (!attrTypeList.Contains(starAttr.AttrType))
                        {
                            attrTypeList.Add(starAttr.AttrType);
                            attrVal.Add(val);
                        }
                        else
                        {
                            int idx = attrTypeList.IndexOf(starAttr.AttrType);
                            attrVal[idx] += val;
                        }
                    }
                }
            }

            string attrList = string.Empty;
            for (int i = 0; i < attrTypeList.Count; i++)
            {
                if (!string.IsNullOrEmpty(attrList))
                    attrList += "\n";
                attrList += Function.GetAttrString(attrTypeList[i], attrVal[i]);
            }

            if (string.IsNullOrEmpty(attrList))
                attrList = LocalString.Instance.Get("Equip_NoAddAttr");
            else
                m_iAttrCount = attrTypeList.Count;

            return attrList;
        }

        /// <summary>
        /// Called with an item whose data has changed; it only acts when the item's unique id
        /// matches the selection. While RoleEquip.m_bDelayShow is set, the new data is stored
        /// without redrawing, and the tenfold result is drawn later through DelayShowResult.
        /// </summary>
        public void    CheckChangeEquipInfo(CItemData data, bool bInBag)
        {
            if (data == null || m_CurrEquipData == null)
                return;
            if (data.m_oItemBase.m_qwUniqID == m_CurrEquipData.m_oItemBase.m_qwUniqID)
            {
                if (RoleEquip.Instance.m_bDelayShow)
                {
                    m_CurrEquipData = data;
                    m_IsInBag = bInBag;
                    return;
                }

                SetCurrentEquipData(data, bInBag);
                RefreshEquipList(false);
            }
        }

        /// <summary>
        /// The fields are always reset, but the widgets are blanked only when the dialog is visible
        /// and prepared, since uiBehaviour is used only after those checks elsewhere.
        /// </summary>
        public void ClearEquipInfo()
        {
            m_CurrEquipData = null;
            m_IsInBag = false;

            m_bStarUpSuccess = false;
            m_iMatItemID = 0;

            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_StarNum.SetText(string.Empty);
                uiBehaviour.m_Fighting1.SetText(string.Empty);
                uiBehaviour.m_Fighting2.SetText(string.Empty);
                uiBehaviour.m_Label_Date1.SetText(string.Empty);
                uiBehaviour.m_Label_Date2.SetText(string.Empty);
                uiBehaviour.m_Label_Date3.SetText(string.Empty);
                uiBehaviour.m_Label_SucProDes.SetText(string.Empty);
                uiBehaviour.m_Label_Money.SetText(string.Empty);
                uiBehaviour.m_Label_Present.SetText(string.Empty);
                uiBehaviour.m_Label_Stone.SetText(string.Empty);
                uiBehaviour.m_LabelInfoEx.SetText(string.Empty);
                uiBehaviour.m_Group_Star.gameObject.SetActive(false);
            }
        }

        public void RefreshBagInfo()
        {
        }
        #endregion

        #region OnClick
        /// <summary>
        /// Ignored while the luck bar is still animating or while RoleEquip.m_ListResult holds
        /// entries. An unbound item first asks for confirmation with the bind warning, and other
        /// items go straight to the handler. It always returns true.
        /// </summary>
        private bool OnClickStarUp(IXUIButton iXUIButton)
        {
            if (m_fAnimStartTime != 0)
                return true;

            if (m_CurrEquipData != null)
            {
                if (RoleEquip.Instance.m_ListResult.Count > 0)
                    return true;

                if (NeedConfirm())
                    DlgWorldBossConfirmBox.singleton.ShowInfo(LocalString.Instance.Get("EquipForge_BecomeBind_Confirm"), StarUpConfirmHandler);
                else
                    StarUpConfirmHandler(true);

            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Error_RisingStar_NoSelected_Equip"));
            }

            return true;
        }

        /// <summary>
        /// Confirmation is needed when RoleBag reports the item as unbound.
        /// </summary>
        public bool NeedConfirm()
        {
            return RoleBag.Instance.IsUnBind(m_CurrEquipData);
        }

        /// <summary>
        /// The single upgrade clears m_bDelayShow so that CheckChangeEquipInfo redraws as soon as
        /// the changed item arrives. The false argument marks the request as the single kind.
        /// </summary>
        public void   StarUpConfirmHandler(bool bOK)
        {
            if(bOK)
            {
                RoleEquip.Instance.m_PrevEquipOp = RoleEquip.EquipOpEnum.StarUp;
                RoleEquip.Instance.m_bDelayShow = false;
                RoleEquip.Instance.m_bRecieveResult = false;
                RoleEquip.Instance.SendMsgEquipStarUp(m_CurrEquipData.m_oItemBase.m_qwUniqID, false, m_IsInBag);
                m_bStarUpSuccess = false;
            }
        }

        /// <summary>
        /// The tenfold path runs through up to four steps: a bind confirmation when the item is
        /// unbound, a notice showing MustLvUp, a VIP level check, and a further confirmation unless
        /// CanStarUp10 passes. Only EquipStarUp10Handler sends the request, and the maximum-level
        /// check here stops the chain before any prompt.
        /// </summary>
        private bool OnClickStarUp10(IXUIButton iXUIButton)
        {
            if (m_CurrEquipData != null)
            {
                if (RoleEquip.Instance.m_ListResult.Count > 0)
                    return true;

                if (RoleEquip.IsEquipMaxStarUpLevel(m_CurrEquipData))
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_StarUp_Reach_MaxLevel"));
                    return true;
                }
                if (NeedConfirm())
                    DlgWorldBossConfirmBox.singleton.ShowInfo(LocalString.Instance.Get("EquipForge_BecomeBind_Confirm"), StarUp10ConfirmHandler);
                else
                    StarUp10ConfirmHandler(true);


            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Error_RisingStar_NoSelected_Equip"));
            }
            return true;
        }

        public void StarUp10ConfirmHandler(bool bOK)
        {
            if(bOK)
            {
                // Without an equip detail or a config row for the current star level, no notice is
                // shown and the chain ends here.
                ItemDetail_Equip equipDetail = m_CurrEquipData.m_oItemDetail as ItemDetail_Equip;
                if (equipDetail != null)
                {
                    DataStarup configStarUp = DataStarupManager.Instance.GetDataByStarLv(equipDetail.m_btStarlvl);
                    if (configStarUp != null)
                    {
                        string showInfo = string.Format(LocalString.Instance.Get("Equip_Star10_ShowInfo"), configStarUp.MustLvUp);
                        DlgEquipConfirmBox.singleton.ShowInfo(showInfo, LocalString.Instance.Get("Equip_BoostStar10_Tip"), StarUp10Handler);
                    }
                }
            }
        }
        private void StarUp10Handler(bool bOK)
        {
            if(bOK)
            {
                // Players below GameConfig.StarUp10NeedVipLevel get a message and nothing is sent.
                if (PlayerRole.Instance.VipLv < GameConfig.Instance.StarUp10NeedVipLevel)
                {
                    DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Equip_StarUp10_NoEnoughVipLevel"), GameConfig.Instance.StarUp10NeedVipLevel));
                    return;
                }
                else if (RoleEquip.CanStarUp10(m_CurrEquipData))
                {
                    EquipStarUp10Handler(true);
                }
                else
                {
                    DlgWorldBossConfirmBox.singleton.ShowInfo(LocalString.Instance.Get("Equip_StarUp10_Confirm"), EquipStarUp10Handler);
                }

                
            }
        }
        /// <summary>
        /// Sets m_bDelayShow so incoming item changes are stored without redrawing, resets
        /// m_iCurrentIndex to 0, and sends with true for the tenfold kind.
        /// </summary>
        private void EquipStarUp10Handler(bool bOK)
        {
            if (bOK)
            {
                RoleEquip.Instance.m_bDelayShow = true;
                RoleEquip.Instance.m_bRecieveResult = false;
                RoleEquip.Instance.m_PrevEquipOp = RoleEquip.EquipOpEnum.StarUp10;

                RoleEquip.Instance.m_iCurrentIndex = 0;
                RoleEquip.Instance.SendMsgEquipStarUp(m_CurrEquipData.m_oItemBase.m_qwUniqID, true, m_IsInBag);
                m_bStarUpSuccess = false;
            }
        }
        #endregion

        /// <summary>
        /// Redraws the list (keeping selection and drag state) and the info side, then plays the
        /// success effect and sound if m_bStarUpSuccess is set.
        /// </summary>
        public void DelayShowResult()
        {
            RefreshEquipList(false);
            RefreshEquipInfo();

            //强化成功
            if(m_bStarUpSuccess)
            {
                EffectManager.Instance.PlayOpSuccessEffect();
                EffectManager.Instance.PlayStrengthSucceedVoiceEffect();
            }
        }

        /// <summary>
        /// Redraws only the material label, using the id and count cached by RefreshEquipInfo; it
        /// does nothing while a delayed result is pending or when no material is cached.
        /// </summary>
        public void RefreshMaterialInfo()
        {
            if (IsVisible() && Prepared && RoleEquip.Instance.m_bDelayShow == false && m_iMatItemID != 0)
            {
                int iItemHave = RoleBag.Instance.GetItemNum(m_iMatItemID);
                string itemNeed = m_iMatItemCount.ToString();
                if (m_iMatItemCount > iItemHave)
                    itemNeed = Function.GetColoredString(itemNeed, "ff6363");
                itemNeed += string.Format(LocalString.Instance.Get("LocalName_OwnItem_Info"), Function.GetItemCountLimit999(iItemHave));
                uiBehaviour.m_Label_Stone.SetText(itemNeed);
            }
        }

        public void SetFightPowerInfo()
        {
        }

        /// <summary>
        /// On list reposition, scrolls so the selected row becomes the last visible row. Example:
        /// selected index 5 with ClipShowCount 3 targets row 3, leaving rows 3 to 5 in view; the
        /// result is clamped at 0. The offset is the captured list position minus that row's world
        /// position, sent as MoveAbsolute with DontRequireReceiver so a missing handler raises no
        /// error.
        /// </summary>
        public void AdjustEquipList()
        {
            int iFocusIndex = uiBehaviour.m_Item_Drag.GetSelectedIndex();
            if(iFocusIndex != -1)
            {
                if (uiBehaviour.m_Item_Drag.ClipShowCount >= 1)
                    iFocusIndex -= uiBehaviour.m_Item_Drag.ClipShowCount - 1;
                if (iFocusIndex < 0)
                    iFocusIndex = 0;

                UnityEngine.Vector3 pos = uiBehaviour.m_Item_Drag.GetItemByIndex(iFocusIndex).gameObject.transform.position;
                UnityEngine.Vector3 vecAdjust = m_ListInitPos - pos;

                uiBehaviour.m_Item_Drag.gameObject.SendMessage("MoveAbsolute", vecAdjust, SendMessageOptions.DontRequireReceiver);
            }

        }
    }
}
