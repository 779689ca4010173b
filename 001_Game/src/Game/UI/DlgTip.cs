/*
 * Fills a tooltip dialog from the TipManager service and lays it out. OnShow clears
 * every list, passes the Add methods to the handler as row callbacks, then repositions the lists,
 * and their reposition events run OnRepositionList. That pass grows a bounding box over labels,
 * lists and split lines, stacking each list beneath the content so far. It sizes each background
 * from its box plus mBgEdge and puts an optional compare tip to the left with a matched height.
 * The dialog is then moved beside its anchor on a side that fits the screen, while Update undoes
 * drags on panels the layout has locked.
 */
using UnityEngine;
using System;
using Game.UI.UICommon;
using Core;
using Catalog;
using Platform;
using Localization;
using App.Configuration;

namespace Game.UI
{
    /// <summary>
    /// Every widget is reached through GetBehaviour(). The layout state lives in the fields below and
    /// is recomputed from the current widget contents on every reposition event.
    /// </summary>
    public class DlgTip : DlgBase<DlgTip, DlgTipBehaviour>, IDlgTipDynamic, IDlgDynamic
    {
        /// <summary>
        /// Padding added to a content bounding box to get the background width and height. It is
        /// read from ClientState in every OnShow, so it stays zero until the first show.
        /// </summary>
        private Vector2 mBgEdge;
        /// <summary>
        /// Gate for OnRepositionList: when a compare tip is available and this is false, the next
        /// reposition callback only sets it true and returns without laying out. OnShow resets it
        /// to false before repositioning, so exactly one callback per show is swallowed while a
        /// compare tip exists.
        /// </summary>
        private bool mIsListRepositionCount;
        /// <summary>
        /// Horizontal gap between the main and compare backgrounds. It is added to the compare
        /// group's offset and to the combined width handed to _SetCompareTipBackgroundScale.
        /// </summary>
        private float mTipSpacing;
        /// <summary>
        /// Set when layout pins the main panel at the origin without dragging. Update snaps the
        /// panel back once if it has moved and then clears this, so the lock holds for a single
        /// correction.
        /// </summary>
        private bool mPanelIsLocked;
        /// <summary>
        /// Same one-shot lock as mPanelIsLocked, applied to the compare panel.
        /// </summary>
        private bool mComparePanelIsLocked;
        /// <summary>
        /// Side of the anchor chosen by _GetCompareTipOrientation on the last layout. Value6 means
        /// there was no anchor or no side fitted, and the tip is then centred instead of following
        /// the anchor.
        /// </summary>
        private eTipPivot mTipPivot = eTipPivot.Value1;
        /// <summary>
        /// Ratio between layout units (label positions, list cells, screen height) and the local
        /// units of the backgrounds and split lines. _CalculateUIRelativeSize multiplies or divides
        /// x and y by it, so 284.4 layout units become 100 local units.
        /// </summary>
        private float mScaledRatio = 2.844f;
        /// <summary>
        /// Added to the main background's local width when sizing split lines, which makes each
        /// line that many local units narrower than the background.
        /// </summary>
        private float mNAdjustOneUnitScale = -20f;

        /// <summary>
        /// Read afresh from the handler on each access. It decides whether the compare column is
        /// filled, measured, clamped and included when the tip is placed.
        /// </summary>
        private bool CompareHelper
        {
            get { return Game.Common.Singleton<Game.TipManager>.singleton.CanGenerateCompareTip; }
        }

        /// <summary>
        /// When true, OnShow builds the function buttons. GetFocusTest makes the same check before
        /// it offers the first button as the focus target.
        /// </summary>
        private bool NeedsFunctionButtons
        {
            get { return Game.Common.Singleton<Game.TipManager>.singleton.CanGenerateButtons; }
        }

        /// <summary>
        /// Reports the compare background's visibility, which is whatever _SetCompareTipActive last
        /// set, rather than whether any compare rows exist.
        /// </summary>
        private bool HasCompareData
        {
            get { return this.GetBehaviour().m_Sprite_Tip_BG_Compare.IsVisible(); }
        }

        /// <summary>
        /// Showing only turns the compare background on. Hiding also empties the compare content
        /// list and blanks both compare labels, while the other compare lists are emptied only by
        /// _ClearData.
        /// </summary>
        private void _SetCompareTipActive(bool active)
        {
            if (active)
            {
                this.GetBehaviour().m_Sprite_Tip_BG_Compare.SetVisible(true);
            }
            else
            {
                this.GetBehaviour().m_List_Label_Content_Compare.Clear();
                this.GetBehaviour().m_Label_Name_Compare.SetText(string.Empty);
                this.GetBehaviour().m_Label_Type_Compare.SetText(string.Empty);
                this.GetBehaviour().m_Sprite_Tip_BG_Compare.SetVisible(false);
            }
        }

        public override string fileName
        {
            get
            {
                return StringTable.CachedString3246();
            }
            
        }
        
        public override int layer
        {
            get { return -2; }
        }
        
        public override bool Persist
        {
            get { return true; }
        }

        /// <summary>
        /// Each content list, main and compare, calls OnRepositionList after it repositions, so the
        /// whole tooltip is re-measured whenever any one of them changes. The star, gem and button
        /// lists are not hooked and are measured only when one of these fires.
        /// </summary>
        public override void RegisterEvent()
        {
            this.GetBehaviour().m_List_Label_EquipTrifleInfo.RegisterListOnRepositionEventHandler(this.OnRepositionList);
            this.GetBehaviour().m_List_Label_Content.RegisterListOnRepositionEventHandler(this.OnRepositionList);
            this.GetBehaviour().m_List_Label_WhiteAttrIntensify.RegisterListOnRepositionEventHandler(this.OnRepositionList);
            this.GetBehaviour().m_List_Label_IntensifyDesp.RegisterListOnRepositionEventHandler(this.OnRepositionList);
            //compare
            this.GetBehaviour().m_List_Label_EquipTrifleInfo_Compare.RegisterListOnRepositionEventHandler(this.OnRepositionList);
            this.GetBehaviour().m_List_Label_Content_Compare.RegisterListOnRepositionEventHandler(this.OnRepositionList);
            this.GetBehaviour().m_List_Label_WhiteAttrIntensify_Compare.RegisterListOnRepositionEventHandler(this.OnRepositionList);
            this.GetBehaviour().m_List_Label_IntensifyDesp_Compare.RegisterListOnRepositionEventHandler(this.OnRepositionList);
        }

        /// <summary>
        /// Rows only ever grow through AddListItem, so every list must be emptied before new rows
        /// are added, or rows from the previously shown item would remain. Labels are left alone
        /// because OnShow overwrites them. The function button list has no compare counterpart to
        /// clear.
        /// </summary>
        private void _ClearData()
        {
            this.GetBehaviour().m_List_Label_EquipTrifleInfo.Clear();
            this.GetBehaviour().m_List_Label_Content.Clear();
            this.GetBehaviour().m_List_Label_IntensifyDesp.Clear();
            this.GetBehaviour().m_List_Label_WhiteAttrIntensify.Clear();
            this.GetBehaviour().m_List_Star.Clear();
            this.GetBehaviour().m_List_StarBG.Clear();
            this.GetBehaviour().m_List_Star_Top.Clear();
            this.GetBehaviour().m_List_Gem.Clear();
            this.GetBehaviour().m_List_Button_Function.Clear();
            
            this.GetBehaviour().m_List_Label_EquipTrifleInfo_Compare.Clear();
            this.GetBehaviour().m_List_Label_Content_Compare.Clear();
            this.GetBehaviour().m_List_Label_WhiteAttrIntensify_Compare.Clear();
            this.GetBehaviour().m_List_Label_IntensifyDesp_Compare.Clear();
            this.GetBehaviour().m_List_Star_Compare.Clear();
            this.GetBehaviour().m_List_StarBG_Compare.Clear();
            this.GetBehaviour().m_List_Star_Top_Compare.Clear();
            this.GetBehaviour().m_List_Gem_Compare.Clear();
        }

        /// <summary>
        /// Per-frame check. If a locked panel has been moved off the origin, for example by a drag,
        /// it is put back and the lock is dropped. Unlocked or unmoved panels are left alone.
        /// </summary>
        public override void Update()
        {
            if (mPanelIsLocked && this.GetBehaviour().m_Panel.gameObject.transform.localPosition != Vector3.zero)
            {
                this.GetBehaviour().m_Panel.gameObject.transform.localPosition = Vector3.zero;
                mPanelIsLocked = false;
            }

            if (mComparePanelIsLocked && this.GetBehaviour().m_Panel_CompareTip.gameObject.transform.localPosition != Vector3.zero)
            {
                this.GetBehaviour().m_Panel_CompareTip.gameObject.transform.localPosition = Vector3.zero;
                mComparePanelIsLocked = false;
            }
        }

        /// <summary>
        /// Order matters here. Lists are cleared first and mBgEdge is read before any reposition
        /// callback can use it. Rows are then appended through the handler's callbacks, and
        /// Reposition triggers the layout. The compare column is filled after the main lists are
        /// repositioned, and its own Reposition calls rerun the layout with both columns present.
        /// </summary>
        protected override void OnShow()
        {
            this._ClearData();

            mBgEdge = ClientState.GetInstance().GetOffset();
            
            // Tag visibility follows handler state: the main tag follows IsPinned and the compare
            // tag follows IsOpen. Their positions are set later by OnRepositionList.
            this.GetBehaviour().m_Group_EquipTag.SetVisible(Game.Common.Singleton<Game.TipManager>.singleton.ShowEquipTag);
            this.GetBehaviour().m_CompareGroup_EquipTag.SetVisible(Game.Common.Singleton<Game.TipManager>.singleton.ShowCompareEquipTag);

            // The handler calls back the method it is given to append rows, and each call here
            // feeds a different list. The order of these calls does not affect stacking, which is
            // fixed by OnRepositionList.
            Game.Common.Singleton<Game.TipManager>.singleton.GenerateStars(this.AddStarIcons);

            Game.Common.Singleton<Game.TipManager>.singleton.GenerateTips(this.AddContentLine);

            Game.Common.Singleton<Game.TipManager>.singleton.GenerateBoostTips(this.AddWhiteAttrLine);

            Game.Common.Singleton<Game.TipManager>.singleton.GenerateGems(this.AddGems);

            // Function buttons are built only when the handler is dirty. With none, the layout
            // skips button placement and makes the scroll decision from content height alone.
            if (NeedsFunctionButtons)
            {
                Game.Common.Singleton<Game.TipManager>.singleton.GenerateButtons(this.AddFunctionButton);
            }

            // An empty title falls back to a fixed string-table text.
            if (string.IsNullOrEmpty(Game.Common.Singleton<Game.TipManager>.singleton.Name))
            {
                this.GetBehaviour().m_Label_Name.SetText(StringTable.CachedString3247());
            }
            else
            {
                this.GetBehaviour().m_Label_Name.SetText(Game.Common.Singleton<Game.TipManager>.singleton.Name);
            }
            // With a subtitle, the type label is moved to 6.3 units right of the name label's x
            // and keeps its own y and z. The fallback path leaves its position unchanged.
            if (string.IsNullOrEmpty(Game.Common.Singleton<Game.TipManager>.singleton.TypeName))
            {
                this.GetBehaviour().m_Label_Type.SetText(StringTable.ResourceString8());
            }
            else
            {
                this.GetBehaviour().m_Label_Type.SetText(Game.Common.Singleton<Game.TipManager>.singleton.TypeName);
                this.GetBehaviour().m_Label_Type.gameObject.transform.localPosition = new Vector3(this.GetBehaviour().m_Label_Name.gameObject.transform.localPosition.x + 6.3f, this.GetBehaviour().m_Label_Type.gameObject.transform.localPosition.y, this.GetBehaviour().m_Label_Type.gameObject.transform.localPosition.z);
            }
            // Reset before any Reposition call so that, while a compare tip is available, the
            // first reposition callback is swallowed.
            mIsListRepositionCount = false;
            this.GetBehaviour().m_List_Label_EquipTrifleInfo.Reposition();
            this.GetBehaviour().m_List_Label_Content.Reposition();
            this.GetBehaviour().m_List_Label_IntensifyDesp.Reposition();

            // The white-attribute list is repositioned only when it has rows, so an empty one
            // fires no extra layout pass.
            if (this.GetBehaviour().m_List_Label_WhiteAttrIntensify.Count > 0)
            {
                this.GetBehaviour().m_List_Label_WhiteAttrIntensify.Reposition();
            }

            // The compare background is made visible before filling. If the content pass below
            // returns false, the compare tip is hidden again, which clears its content list and
            // labels, while the star, gem and white-attribute rows added just before stay in their
            // lists.
            if (CompareHelper)
            {
                if (!HasCompareData)
                {
                    _SetCompareTipActive(true);
                }

                // Stars, boost lines and gems of the compared item come first. Only the result of
                // GenerateCompareTips decides whether the compare tip stays visible.
                Game.Common.Singleton<Game.TipManager>.singleton.GenerateCompareStars(this.AddCompareStarIcons);

                Game.Common.Singleton<Game.TipManager>.singleton.GenerateCompareBoostTips(this.AddCompareWhiteAttrLine);

                Game.Common.Singleton<Game.TipManager>.singleton.GenerateCompareGems(this.AddCompareGems);
                
                if (!Game.Common.Singleton<Game.TipManager>.singleton.GenerateCompareTips(this.AddCompareContentLine))
                {
                    _SetCompareTipActive(false);
                }

                // The compare name falls back to the same string as the main name when Title is
                // empty. Otherwise it shows Description.
                if (string.IsNullOrEmpty(Game.Common.Singleton<Game.TipManager>.singleton.Name))
                {
                    this.GetBehaviour().m_Label_Name_Compare.SetText(StringTable.CachedString3247());
                }
                else
                {
                    this.GetBehaviour().m_Label_Name_Compare.SetText(Game.Common.Singleton<Game.TipManager>.singleton.Name_Compare);
                }
                if (string.IsNullOrEmpty(Game.Common.Singleton<Game.TipManager>.singleton.TypeName))
                {
                    this.GetBehaviour().m_Label_Type_Compare.SetText(StringTable.ResourceString8());
                }
                else
                {
                    this.GetBehaviour().m_Label_Type_Compare.SetText(Game.Common.Singleton<Game.TipManager>.singleton.TypeName);
                    this.GetBehaviour().m_Label_Type_Compare.gameObject.transform.localPosition = new Vector3(this.GetBehaviour().m_Label_Name_Compare.gameObject.transform.localPosition.x + 6.3f, this.GetBehaviour().m_Label_Type_Compare.gameObject.transform.localPosition.y, this.GetBehaviour().m_Label_Type_Compare.gameObject.transform.localPosition.z);
                }

                // All four compare lists are repositioned whether empty or not, and each call
                // reruns OnRepositionList with both columns filled.
                this.GetBehaviour().m_List_Label_EquipTrifleInfo_Compare.Reposition();
                this.GetBehaviour().m_List_Label_Content_Compare.Reposition();
                this.GetBehaviour().m_List_Label_IntensifyDesp_Compare.Reposition();
                this.GetBehaviour().m_List_Label_WhiteAttrIntensify_Compare.Reposition();
            }
            else
            {
                // Without a compare tip the gate is opened, and the compare background is hidden,
                // which clears its content and labels.
                mIsListRepositionCount = true;
                _SetCompareTipActive(false);
            }

            // Registers this dialog with the SkillStudyRequestMessage service once all rows are in
            // place.
            ServiceLocator<SkillStudyRequestMessage>.Instance().RegistUI(this);
        }

        /// <summary>
        /// Adds one row to the first info list, and a null row means nothing is added. A non-empty
        /// first info list also makes the layout place and size the first split line.
        /// </summary>
        // Set by TipManager while an equipment grade line is being added.
        public bool IsEquipGradeTip;

        public void CloseTip()
        {
            this.IsEquipGradeTip = false;
            this.SetVisible(false);
        }

        public void Show() { this.SetVisible(true); }

        public void Hide() { this.SetVisible(false); }

        // The panel has no icon sprite: the icon file of the shown (and compared) item is kept here.
        public string ItemIconFile { get; private set; }
        public string CompareItemIconFile { get; private set; }

        public void SetItemIcon(Game.Item item) { ItemIconFile = (item != null && item.Base != null) ? item.Base.IconFile : null; }

        public void SetCompareItemIcon(Game.Item item) { CompareItemIconFile = (item != null && item.Base != null) ? item.Base.IconFile : null; }

        public void ShowFightPower(Game.Item item) { SetTitle(_CsvFightPower(item).ToString()); }

        public void ShowFightPower(client.protocol.CItemData data) { if (data.m_oItemDetail is client.protocol.ItemDetail_Equip) { SetTitle(Game.Common.Singleton<Game.TipManager>.singleton.GetEquipFightPower(data).ToString()); } else { ShowFightPower(_RowOf(data)); } }

        public void ShowCompareFightPower(client.protocol.CItemData data) { SetBody(Game.Common.Singleton<Game.TipManager>.singleton.GetEquipFightPower(data).ToString()); }

        public void ShowBaseInfo(Game.Item item) { _BaseInfo(item, SetTitle); }

        public void ShowBaseInfo(client.protocol.CItemData data) { _BaseInfo(_RowOf(data), SetTitle); }

        public void ShowCompareBaseInfo(client.protocol.CItemData data) { _BaseInfo(_RowOf(data), SetBody); }

        private static Game.Item _RowOf(client.protocol.CItemData data)
        {
            return data == null ? null : Game.ItemManager.Instance.GetItem((int)data.m_oItemBase.m_dwItemID);
        }

        // Base info rows: the type name and the item level.
        private static void _BaseInfo(Game.Item item, Action<string> add)
        {
            if (item == null || item.Base == null)
            {
                return;
            }
            Game.EquipItem equip = item as Game.EquipItem;
            add(equip != null ? equip.GetEquipTypeLocalName() : item.GetItemTypeLocalName());
            add(item.Base.ItemLevel.ToString());
        }

        // Fight power of a table row alone: the base stats of an equipment row.
        private static int _CsvFightPower(Game.Item item)
        {
            Game.EquipItem equip = item as Game.EquipItem;
            if (equip == null || equip.Equip == null)
            {
                return 0;
            }
            FightPowerCalculator calc = FightPowerCalculator.Instance;
            calc.Reset();
            calc.AddAttack(equip.Equip.Attack);
            calc.AddDefence(equip.Equip.Defense);
            calc.AddMaxHp(equip.Equip.MaxHP);
            calc.AddBreak(equip.Equip.Destroy);
            calc.AddHit(equip.Equip.Hit);
            calc.AddDodge(equip.Equip.Dodge);
            int power = calc.GetFightPower();
            calc.Reset();
            return power;
        }

        public void AddEquipSetString(string a_strDesp)
        {
            this.AddContentLine(a_strDesp);
        }

        public void AddCompareEquipSetString(string a_strDesp)
        {
            this.AddCompareContentLine(a_strDesp);
        }

        public void AddTrifleInfoInCompareTip(string a_strDesp)
        {
            IXUIListItem listItem = this.GetBehaviour().m_List_Label_EquipTrifleInfo_Compare.AddListItem();
            if (listItem != null)
            {
                listItem.SetText(StringTable.CachedString2203(), a_strDesp);
            }
        }

        public void SetTitle( string a_strName )
        {
            IXUIListItem listItem = this.GetBehaviour().m_List_Label_EquipTrifleInfo.AddListItem();
            if (listItem != null)
            {
                listItem.SetText(StringTable.CachedString2203(), a_strName);

            }
        }
        /// <summary>
        /// Each description becomes its own row. A non-empty content list makes the layout show the
        /// second split line below it.
        /// </summary>
        public void AddContentLine(string a_strDesp)
        {
            IXUIListItem listItem = this.GetBehaviour().m_List_Label_Content.AddListItem();
            if (listItem != null)
            {
                listItem.SetText(StringTable.CachedString2203(), a_strDesp);

            }
        }
     
        /// <summary>
        /// OnShow repositions this list only when at least one row has been appended here.
        /// </summary>
        public void AddWhiteAttrLine(string a_strDesp)
        {
            IXUIListItem listItem = this.GetBehaviour().m_List_Label_WhiteAttrIntensify.AddListItem();
            if (listItem != null)
            {
                listItem.SetText(StringTable.CachedString2203(), a_strDesp);

            }
        }

        /// <summary>
        /// Only a row that comes with at least one button is wired. The first button gets the
        /// entry's click handler and its Name as caption, and any further buttons are ignored.
        /// </summary>
        public void AddFunctionButton(TipEntry a_ItemData)
        {
            IXUIListItem listItem = this.GetBehaviour().m_List_Button_Function.AddListItem();
            if (listItem != null)
            {
                // A row made without its layout (development mode) gets the button the entry is put on, and its caption,
                // before its Buttons are read (which makes index buttons after it).
                listItem.GetUIObject("Button_Function");
                listItem.SetText("Button_Function/Label", a_ItemData.Name);
            }
            if (listItem != null && listItem.Buttons != null && listItem.Buttons.Count > 0)
            {
                listItem.Buttons[0].RegisterClickEventHandler(a_ItemData.ClickHandle);
                listItem.Buttons[0].SetCaption(a_ItemData.Name);
            }
        }

        /// <summary>
        /// Draws enhancement stars from the boost level: one star per 5 levels, the first ten in the
        /// base row and the rest in the top row, over ten background slots. Nothing is added when
        /// the equip detail or the equipment row is missing. Level 73 gives 14 stars, shown as 10
        /// base and 4 top.
        /// </summary>
        public void AddStarIcons(client.protocol.CItemData equipData)
        {
            client.protocol.ItemDetail_Equip equipDetail = equipData == null ? null : equipData.m_oItemDetail as client.protocol.ItemDetail_Equip;
            if (equipDetail == null)
            {
                return;
            }

            Game.EquipItem reduceItem = Game.ItemManager.Instance.GetEquip((int)equipData.m_oItemBase.m_dwItemID);
            if (reduceItem != null)
            {
                for (int i = 0; i < 10; i++)
                {
                    this.GetBehaviour().m_List_StarBG.AddListItem();
                }

                // Integer division drops the remainder, so levels 0 to 4 give no stars and level
                // 49 gives 9.
                int starNum = equipDetail.m_btBoostLvl / 5;

                int shownStarNum = System.Math.Min(starNum, 10);

                for (int i = 0; i < shownStarNum; i++)
                {
                    this.GetBehaviour().m_List_Star.AddListItem();
                }

                // Overflow past ten wraps in steps of ten, but an exact non-zero multiple of ten
                // shows a full top row instead of none. 20 stars leave 10 over, shown as 10. 30
                // stars leave 20, also shown as 10. 25 stars leave 15, shown as 5.
                int remaingStarNum = starNum - shownStarNum;
                if (remaingStarNum > 0)
                {
                    if (remaingStarNum / 10 > 0 && remaingStarNum % 10 == 0)
                    {
                        remaingStarNum = 10;
                    }
                    else
                    {
                        remaingStarNum = remaingStarNum % 10;
                    }
                    for (int i = 0; i < remaingStarNum; i++)
                    {
                        this.GetBehaviour().m_List_Star_Top.AddListItem();
                    }
                }
            }
        }

        /// <summary>
        /// Adds one formatted line to the main enhancement description list, but only when the
        /// dialog is prepared and visible. Otherwise the call is dropped, not queued.
        /// </summary>
        public void ShowStick()
        {
            if (!this.Prepared || !this.IsVisible())
            {
                return;
            }

            IXUIListItem listItem = this.GetBehaviour().m_List_Label_IntensifyDesp.AddListItem();
            if (listItem != null)
            {
                listItem.SetText(StringTable.CachedString2203(), string.Format(StringTable.CachedString3250(), StringTable.CachedText640(), TextLocalizer.Instance().Localize(StringTable.CachedString3251())));
            }

        }

        /// <summary>
        /// Expects text of the form id|rate. Input that does not split into exactly two parts is
        /// skipped, while int.Parse or float.Parse throw if a part is not a number. The rate counts
        /// ten-thousandths added to 1, so rate 500 gives 1.05: a base value of 200 shows as 210,
        /// and the rate text receives 105.
        /// </summary>
        public void AddGemLine(string a_strGem)
        {
            string[] itemInfoList = a_strGem.Split('|');
            if (itemInfoList.Length != 2)
            {
                return;
            }

            int nItemID = int.Parse(itemInfoList[0]);
            float fAttrRand = float.Parse(itemInfoList[1]);


            // An unknown gem id adds no row. Only the gem's first attribute is used.
            Game.GemItem item = Game.ItemManager.Instance.GetGem(nItemID);
            if (item != null)
            {
                float fRateValue = 1f + fAttrRand * 0.0001f;
                int gemValue = Mathf.RoundToInt(item.Gem.AttrValue[0] * fRateValue);
                string strRateValue = string.Empty;
                string strGemValue = string.Empty;
                IXUIListItem listItem = this.GetBehaviour().m_List_Gem.AddListItem();
                if (listItem != null)
                {
                    // When the rate is zero the rate text stays empty, so the format string
                    // receives an empty third argument.
                    if (!Mathf.Approximately(fAttrRand, 0f))
                    {
                        strRateValue = string.Format(StringTable.CachedString3248(), fRateValue * 100f);
                    }

                    // For a key shown as a percent, the rounded value is scaled by 0.01 before
                    // formatting, so 210 shows as 2.1. Every other key shows the integer.
                    if (Game.Data.Define.NeedShowPercentValue(item.Gem.Attr[0]))
                    {
                        strGemValue = string.Format(StringTable.ResourceString37(), gemValue * 0.01f);
                    }
                    else
                    {
                        strGemValue = string.Format(StringTable.ResourceString36(), gemValue);
                    }

                    // One row carries the formatted attribute line, the item name and the item
                    // icon.
                    listItem.SetText(StringTable.CachedString3010(), string.Format(StringTable.CachedString3249(), AttributeFormatter.Format(item.Gem.Attr[0]), strGemValue, strRateValue));
                    listItem.SetText(StringTable.CachedString2159(), item.Base.ItemName);
                    listItem.SetIconTexture(item.Base.IconFile);
                }
            }
        }
        
        // Each gem inlaid in the item becomes an "id|rate" row; an inlaid gem carries no random rate.
        private static void _EachGem(client.protocol.CItemData data, Action<string> add)
        {
            client.protocol.ItemDetail_Equip equipDetail = data == null ? null : data.m_oItemDetail as client.protocol.ItemDetail_Equip;
            if (equipDetail == null)
            {
                return;
            }
            foreach (uint gemId in equipDetail.m_oVecGemID)
            {
                add(gemId + "|0");
            }
        }

        public void AddGems(client.protocol.CItemData data) { _EachGem(data, this.AddGemLine); }

        public void AddCompareGems(client.protocol.CItemData data) { _EachGem(data, this.AddCompareGemLine); }

#region "CompareTip"
        /// <summary>
        /// Compare counterpart of SetTitle. A non-empty compare first info list makes the layout
        /// place the compare first split line.
        /// </summary>
        public void SetBody(string a_strName)
        {
            IXUIListItem listItem = this.GetBehaviour().m_List_Label_EquipTrifleInfo_Compare.AddListItem();
            if (listItem != null)
            {
                listItem.SetText(StringTable.CachedString2203(), a_strName);
            }
        }

        /// <summary>
        /// Compare counterpart of AddContentLine, writing the text to label id 0 of the row. A
        /// non-empty list shows the compare second split line.
        /// </summary>
        public void AddCompareContentLine(string a_strDesp)
        {
            IXUIListItem listItem = this.GetBehaviour().m_List_Label_Content_Compare.AddListItem();
            if (listItem != null)
            {
                listItem.SetText(0u, a_strDesp);
            }
        }

        /// <summary>
        /// Uses the same star rule as AddStarIcons but writes to the compare star lists. For
        /// example, level 50 gives exactly 10 base stars and no top row.
        /// </summary>
        public void AddCompareStarIcons(client.protocol.CItemData equipData)
        {
            client.protocol.ItemDetail_Equip equipDetail = equipData == null ? null : equipData.m_oItemDetail as client.protocol.ItemDetail_Equip;
            if (equipDetail == null)
            {
                return;
            }

            Game.EquipItem reduceItem = Game.ItemManager.Instance.GetEquip((int)equipData.m_oItemBase.m_dwItemID);
            if (reduceItem != null)
            {
                for (int i = 0; i < 10; i++)
                {
                    this.GetBehaviour().m_List_StarBG_Compare.AddListItem();
                }

                int starNum = equipDetail.m_btBoostLvl / 5;

                int shownStarNum = System.Math.Min(starNum, 10);

                for (int i = 0; i < shownStarNum; i++)
                {
                    this.GetBehaviour().m_List_Star_Compare.AddListItem();
                }

                int remaingStarNum = starNum - shownStarNum;
                if (remaingStarNum > 0)
                {
                    if (remaingStarNum / 10 > 0 && remaingStarNum % 10 == 0)
                    {
                        remaingStarNum = 10;
                    }
                    else
                    {
                        remaingStarNum = remaingStarNum % 10;
                    }
                    for (int i = 0; i < remaingStarNum; i++)
                    {
                        this.GetBehaviour().m_List_Star_Top_Compare.AddListItem();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same parsing and formatting as AddGemLine but writes to the compare gem list. A
        /// wrong part count is skipped, and a non-numeric part throws.
        /// </summary>
        public void AddCompareGemLine(string a_strGem)
        {
            string[] itemInfoList = a_strGem.Split('|');
            if (itemInfoList.Length != 2)
            {
                return;
            }

            int nItemID = int.Parse(itemInfoList[0]);
            float fAttrRand = float.Parse(itemInfoList[1]);


            Game.GemItem item = Game.ItemManager.Instance.GetGem(nItemID);
            if (item != null)
            {
                float fRateValue = 1f + fAttrRand * 0.0001f;
                int gemValue = Mathf.RoundToInt(item.Gem.AttrValue[0] * fRateValue);
                string strRateValue = string.Empty;
                string strGemValue = string.Empty;
                IXUIListItem listItem = this.GetBehaviour().m_List_Gem_Compare.AddListItem();
                if (listItem != null)
                {
                    if (!Mathf.Approximately(fAttrRand, 0f))
                    {
                        strRateValue = string.Format(StringTable.CachedString3248(), fRateValue * 100f);
                    }

                    if (Game.Data.Define.NeedShowPercentValue(item.Gem.Attr[0]))
                    {
                        strGemValue = string.Format(StringTable.ResourceString37(), gemValue * 0.01f);
                    }
                    else
                    {
                        strGemValue = string.Format(StringTable.ResourceString36(), gemValue);
                    }

                    listItem.SetText(StringTable.CachedString3010(), string.Format(StringTable.CachedString3249(), AttributeFormatter.Format(item.Gem.Attr[0]), strGemValue, strRateValue));
                    listItem.SetText(StringTable.CachedString2159(), item.Base.ItemName);
                    listItem.SetIconTexture(item.Base.IconFile);
                }
            }
        }

        /// <summary>
        /// Compare counterpart of AddWhiteAttrLine. OnShow repositions this list even when it is
        /// empty.
        /// </summary>
        public void AddCompareWhiteAttrLine(string a_strDesp)
        {
            IXUIListItem listItem = this.GetBehaviour().m_List_Label_WhiteAttrIntensify_Compare.AddListItem();
            if (listItem != null)
            {
                listItem.SetText(StringTable.CachedString2203(), a_strDesp);
            }
        }
#endregion

        /// <summary>
        /// Adds the same guarded line as ShowStick, but to the compare enhancement description
        /// list.
        /// </summary>
        public void HideStick()
        {
            if (!this.Prepared || !this.IsVisible())
            {
                return;
            }

            IXUIListItem listItem = this.GetBehaviour().m_List_Label_IntensifyDesp_Compare.AddListItem();
            if (listItem != null)
            {
                listItem.SetText(StringTable.CachedString2203(), string.Format(StringTable.CachedString3250(), StringTable.CachedText640(), TextLocalizer.Instance().Localize(StringTable.CachedString3251())));
            }
        }

        /// <summary>
        /// Converts x and y between layout units and background-local units and leaves z unchanged:
        /// true multiplies by mScaledRatio, false divides. With the default ratio, (284.4, -142.2,
        /// 5) becomes (100, -50, 5) on the false path.
        /// </summary>
        private Vector3 _CalculateUIRelativeSize(Vector3 a_ScanledField, bool a_IsToUILocalSize)
        {
            Vector3 localSize = Vector3.zero;
            if (a_IsToUILocalSize)
            {
                localSize = new Vector3(a_ScanledField.x * mScaledRatio, a_ScanledField.y * mScaledRatio, a_ScanledField.z);
            }
            else
            {
                localSize = new Vector3(a_ScanledField.x / mScaledRatio, a_ScanledField.y / mScaledRatio, a_ScanledField.z);
            }
            return localSize;
        }

        /// <summary>
        /// Rebuilds the whole layout from current widget contents. The box starts at the origin and
        /// is grown by each part in top-to-bottom order, and the list helpers move each list to the
        /// box's left edge just below what came before. Reordering these calls therefore changes
        /// the visual stacking. topPoint holds min x and max y, and bottomPoint holds max x and min
        /// y.
        /// </summary>
        void OnRepositionList()
        {
            // Swallows one callback per show while a compare tip is available, as described for
            // mIsListRepositionCount.
            if (CompareHelper && !mIsListRepositionCount)
            {
                mIsListRepositionCount = true;
                return;
            }

            Vector2 topPoint = Vector2.zero;
            Vector2 bottomPoint = Vector2.zero;

            _CalculateTotalSize(this.GetBehaviour().m_Label_Name, ref topPoint, ref bottomPoint);
            _CalculateTotalSize(this.GetBehaviour().m_Label_Type, ref topPoint, ref bottomPoint);
            _CalculateTotalSize(this.GetBehaviour().m_List_Label_EquipTrifleInfo, ref topPoint, ref bottomPoint);

            // A split line is measured only when the list above it has rows. The passed value
            // raises the line above the current box bottom: 20 for the first line and 0 for the
            // second.
            if (this.GetBehaviour().m_List_Label_EquipTrifleInfo.Count > 0)
            {
                _CalculateTotalSize(this.GetBehaviour().m_SplitLine1, ref topPoint, ref bottomPoint, 20);
            }

            _CalculateTotalSize(this.GetBehaviour().m_List_Label_Content, ref topPoint, ref bottomPoint);

            if (this.GetBehaviour().m_List_Label_Content.Count > 0)
            {
                _CalculateTotalSize(this.GetBehaviour().m_SplitLine2, ref topPoint, ref bottomPoint, 0);
            }

            _CalculateTotalSize(this.GetBehaviour().m_List_Label_IntensifyDesp, ref topPoint, ref bottomPoint);
            // The star and top-star rows are put at the background slots' position, so all three
            // rows overlap.
            _CalculateTotalSize(this.GetBehaviour().m_List_StarBG, ref topPoint, ref bottomPoint);
            this.GetBehaviour().m_List_Star.gameObject.transform.localPosition = this.GetBehaviour().m_List_StarBG.gameObject.transform.localPosition;
            this.GetBehaviour().m_List_Star_Top.gameObject.transform.localPosition = this.GetBehaviour().m_List_StarBG.gameObject.transform.localPosition;

            _CalculateTotalSize(this.GetBehaviour().m_List_Label_WhiteAttrIntensify, ref topPoint, ref bottomPoint);
            _CalculateTotalSize(this.GetBehaviour().m_List_Gem, ref topPoint, ref bottomPoint);

            // Buttons are placed last, because _CalculateButtonListTotalSize makes its own scroll
            // decision from the height of everything above them.
            if (this.GetBehaviour().m_List_Button_Function.Count > 0)
            {
                _CalculateButtonListTotalSize(this.GetBehaviour().m_List_Button_Function, ref topPoint, ref bottomPoint);
            }

            Vector2 topPointCompare = Vector2.zero;
            Vector2 bottomPointCompare = Vector2.zero;

            bool bTipNeedSecondColumn = false;
            bool bCompareNeedSecondColumn = false;
            // Decided from the unclamped height, before _AdjustTipRange or the clamp below
            // shortens the box.
            if (topPoint.y - bottomPoint.y + mBgEdge.y > ServiceLocator<UIFactory>.Instance().GetScreenHeight())
            {
                bTipNeedSecondColumn = true;
            }

            float barHeight;
            // With a compare tip, both boxes are measured the same way and _AdjustTipRange clamps
            // and matches them. Without one, only the main box is clamped to the screen height.
            if (CompareHelper)
            {
                _CalculateTotalSize(this.GetBehaviour().m_Label_Name_Compare, ref topPointCompare, ref bottomPointCompare);
                _CalculateTotalSize(this.GetBehaviour().m_Label_Type_Compare, ref topPointCompare, ref bottomPointCompare);
                _CalculateTotalSize(this.GetBehaviour().m_List_Label_EquipTrifleInfo_Compare, ref topPointCompare, ref bottomPointCompare);

                if (this.GetBehaviour().m_List_Label_EquipTrifleInfo_Compare.Count > 0)
                {
                    _CalculateTotalSize(this.GetBehaviour().m_SplitLine1_Compare, ref topPointCompare, ref bottomPointCompare, 20);
                }

                _CalculateTotalSize(this.GetBehaviour().m_List_Label_Content_Compare, ref topPointCompare, ref bottomPointCompare);

                if (this.GetBehaviour().m_List_Label_Content_Compare.Count > 0)
                {
                    _CalculateTotalSize(this.GetBehaviour().m_SplitLine2_Compare, ref topPointCompare, ref bottomPointCompare, 0);
                }

                _CalculateTotalSize(this.GetBehaviour().m_List_Label_IntensifyDesp_Compare, ref topPointCompare, ref bottomPointCompare);
                _CalculateTotalSize(this.GetBehaviour().m_List_StarBG_Compare, ref topPointCompare, ref bottomPointCompare);
                this.GetBehaviour().m_List_Star_Compare.gameObject.transform.localPosition = this.GetBehaviour().m_List_StarBG_Compare.gameObject.transform.localPosition;
                this.GetBehaviour().m_List_Star_Top_Compare.gameObject.transform.localPosition = this.GetBehaviour().m_List_StarBG_Compare.gameObject.transform.localPosition;
                _CalculateTotalSize(this.GetBehaviour().m_List_Label_WhiteAttrIntensify_Compare, ref topPointCompare, ref bottomPointCompare);
                _CalculateTotalSize(this.GetBehaviour().m_List_Gem_Compare, ref topPointCompare, ref bottomPointCompare);

                // The compare tip gets its own scroll decision from its unclamped padded height.
                if (topPointCompare.y - bottomPointCompare.y + mBgEdge.y > ServiceLocator<UIFactory>.Instance().GetScreenHeight())
                {
                    bCompareNeedSecondColumn = true;
                }

                _AdjustTipRange(ref topPoint, ref bottomPoint, ref topPointCompare, ref bottomPointCompare);
            }
            else
            {
                barHeight = topPoint.y - bottomPoint.y + mBgEdge.y;
                if (barHeight > ServiceLocator<UIFactory>.Instance().GetScreenHeight())
                {
                    barHeight = ServiceLocator<UIFactory>.Instance().GetScreenHeight() - mBgEdge.y;
                    // Moves the bottom up so the box height is screen height minus edge.y, which
                    // makes the background exactly screen height. With screen 720, edge.y 30 and
                    // top 0, the bottom becomes -690.
                    bottomPoint = new Vector2(bottomPoint.x, topPoint.y - ServiceLocator<UIFactory>.Instance().GetScreenHeight() + mBgEdge.y);
                }
            }

            // Background size is the box size plus the padding, still in layout units.
            float bgTextureWidth = bottomPoint.x - topPoint.x + mBgEdge.x;
            float bgTextureHeight = topPoint.y - bottomPoint.y + mBgEdge.y;

            // With buttons present, scrolling was already decided inside the button helper, so
            // this block does not override it.
            if (this.GetBehaviour().m_List_Button_Function.Count == 0)
            {
                // When the tip is too tall, the background takes the full screen height and the
                // panel becomes draggable with a clip range of screen height minus 100. The panel
                // stays unlocked so drags persist. Otherwise the panel is pinned at the origin and
                // locked.
                if (bTipNeedSecondColumn)
                {
                    bgTextureHeight = ServiceLocator<UIFactory>.Instance().GetScreenHeight();
                    this.GetBehaviour().m_Panel.EnableDraggablePanel(true);
                    this.GetBehaviour().m_Panel.SetPanelClipRange((bottomPoint.x - topPoint.x) * 0.5f,
                        -0.5f * (ServiceLocator<UIFactory>.Instance().GetScreenHeight() - 100), bgTextureWidth, ServiceLocator<UIFactory>.Instance().GetScreenHeight() - 100);
                    this.GetBehaviour().m_Panel.gameObject.transform.localPosition = Vector3.zero;
                    mPanelIsLocked = false;
                }
                else
                {
                    this.GetBehaviour().m_Panel.EnableDraggablePanel(false);
                    this.GetBehaviour().m_Panel.gameObject.transform.localPosition = Vector3.zero;
                    mPanelIsLocked = true;
                }
            }

            // The background is centred on the box in local units, and its scale is the padded
            // size in local units. A box from (0,0) to (300,-500) with edge (20,30) gives centre
            // (150,-250), about (52.7,-87.9) locally, and a 320 by 530 size, about 112.5 by 186.4.
            this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition = _CalculateUIRelativeSize(new Vector3((topPoint.x + bottomPoint.x) * 0.5f,
                (topPoint.y + bottomPoint.y) * 0.5f, this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition.z), false);

            this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale = new Vector3(bgTextureWidth, bgTextureHeight, 1.0f);
            this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale = _CalculateUIRelativeSize(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale, false);

            // Converted back to layout units for placing the compare tip and choosing the side of
            // the anchor.
            Vector3 selfTipPosition = _CalculateUIRelativeSize(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition, true);
            Vector3 selfTipSacle = _CalculateUIRelativeSize(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale, true);

            if (CompareHelper)
            {
                // The compare background is built like the main one, with its own drag or lock
                // decision.
                float bgCompareTextureWidth = bottomPointCompare.x - topPointCompare.x + mBgEdge.x;
                float bgCompareTextureHeight = topPointCompare.y - bottomPointCompare.y + mBgEdge.y;

                if (bCompareNeedSecondColumn)
                {
                    bgCompareTextureHeight = ServiceLocator<UIFactory>.Instance().GetScreenHeight();
                    this.GetBehaviour().m_Panel_CompareTip.EnableDraggablePanel(true);
                    this.GetBehaviour().m_Panel_CompareTip.SetPanelClipRange((bottomPointCompare.x - topPointCompare.x) * 0.5f,
                        -0.5f * (ServiceLocator<UIFactory>.Instance().GetScreenHeight() - 100), bgCompareTextureWidth, ServiceLocator<UIFactory>.Instance().GetScreenHeight() - 100);
                    this.GetBehaviour().m_Panel_CompareTip.gameObject.transform.localPosition = Vector3.zero;
                    mComparePanelIsLocked = false;
                }
                else
                {
                    this.GetBehaviour().m_Panel_CompareTip.EnableDraggablePanel(false);
                    this.GetBehaviour().m_Panel_CompareTip.gameObject.transform.localPosition = Vector3.zero;
                    mComparePanelIsLocked = true;
                }

                this.GetBehaviour().m_Sprite_Tip_BG_Compare.gameObject.transform.localPosition = _CalculateUIRelativeSize(new Vector3((topPointCompare.x + bottomPointCompare.x) * 0.5f,
                (topPointCompare.y + bottomPointCompare.y) * 0.5f, this.GetBehaviour().m_Sprite_Tip_BG_Compare.gameObject.transform.localPosition.z), false);

                this.GetBehaviour().m_Sprite_Tip_BG_Compare.gameObject.transform.localScale = new Vector3(bgCompareTextureWidth,
                    bgCompareTextureHeight, 1.0f);
                this.GetBehaviour().m_Sprite_Tip_BG_Compare.gameObject.transform.localScale = _CalculateUIRelativeSize(this.GetBehaviour().m_Sprite_Tip_BG_Compare.gameObject.transform.localScale, false);

                // Holds the compare background's size converted back to layout units. Its x is
                // used as the compare width below.
                Vector3 compareTipPosition = _CalculateUIRelativeSize(this.GetBehaviour().m_Sprite_Tip_BG_Compare.gameObject.transform.localScale, true);

                // Places the compare group to the left of the main tip: the main centre minus half
                // the main width, the spacing and half the compare width. Subtracting the compare
                // background's own centre then puts that centre, rather than the group origin, at
                // the target.
                this.GetBehaviour().m_Group_CompareTip.gameObject.transform.localPosition = selfTipPosition - new Vector3(selfTipSacle.x * 0.5f + mTipSpacing + compareTipPosition.x * 0.5f, 0, 0);

                Vector3 relativeLocalCompare = _CalculateUIRelativeSize(this.GetBehaviour().m_Sprite_Tip_BG_Compare.gameObject.transform.localPosition, true);

                this.GetBehaviour().m_Group_CompareTip.gameObject.transform.localPosition -= relativeLocalCompare;

                // The combined width of both tips and the main height are the size used to pick a
                // side of the anchor.
                _SetCompareTipBackgroundScale(new Vector2(selfTipSacle.x + compareTipPosition.x + mTipSpacing, selfTipSacle.y));
            }
            else
            {
                _SetCompareTipBackgroundScale(new Vector2(selfTipSacle.x, selfTipSacle.y));
            }

            // Each tag goes to its box's top-right corner at z -5. Without a compare tip the
            // compare box stays zero, so its tag goes to the origin.
            _SetCompareTipEquipTagPos(new Vector3(bottomPoint.x, topPoint.y, -5), new Vector3(bottomPointCompare.x, topPointCompare.y, -5));

            // Split lines depend on the final main background, so they are sized last.
            _ModifySplitLineSize();
        }

        /// <summary>
        /// Treats the label's local position as its top-left corner and RelativeSize as a width and
        /// height extending right and down. A null label adds nothing.
        /// </summary>
        private void _CalculateTotalSize(IXUILabel ui, ref Vector2 a_TopPoint, ref Vector2 a_BottomPoint)
        {
            if (ui == null)
            {
                return;
            }

            Vector2 relativeSize = new Vector2(ui.RelativeSize.x, ui.RelativeSize.y);
            Vector2 thisTopPoint = new Vector2(ui.gameObject.transform.localPosition.x, ui.gameObject.transform.localPosition.y);
            Vector2 thisBottomPoint = new Vector2(thisTopPoint.x + relativeSize.x, thisTopPoint.y - relativeSize.y);

            _CalculateTotalSize(thisTopPoint, thisBottomPoint, ref a_TopPoint, ref a_BottomPoint);
        }

        /// <summary>
        /// Same as the overload above but shifted by offset, and without the null check.
        /// </summary>
        private void _CalculateTotalSize(IXUILabel ui, Vector3 offset, ref Vector2 a_TopPoint, ref Vector2 a_BottomPoint)
        {
            Vector2 relativeSize = new Vector2(ui.RelativeSize.x, ui.RelativeSize.y);
            Vector2 thisTopPoint = new Vector2(ui.gameObject.transform.localPosition.x + offset.x, ui.gameObject.transform.localPosition.y + offset.y);
            Vector2 thisBottomPoint = new Vector2(thisTopPoint.x + relativeSize.x, thisTopPoint.y - relativeSize.y);

            _CalculateTotalSize(thisTopPoint, thisBottomPoint, ref a_TopPoint, ref a_BottomPoint);
        }

        /// <summary>
        /// An empty list adds nothing and is not moved. With zero cell size, the list is put at the
        /// box's left edge and current bottom and adds its RelativeSize plus 20 below. Otherwise
        /// the first cell's centre sits half a cell in from that corner and the grid spans columns
        /// by rows. For example, 7 items at 3 per line make 3 by 3 cells, so 40 by 40 cells add 120
        /// by 120.
        /// </summary>
        private void _CalculateTotalSize(IXUIList list, ref Vector2 a_TopPoint, ref Vector2 a_BottomPoint)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }

            Vector2 thisTopPoint = Vector2.zero;
            Vector2 thisBottomPoint = Vector2.zero;

            Vector2 cellSize = list.CellSize;

            if (cellSize == Vector2.zero)
            {
                list.gameObject.transform.localPosition = new Vector3(a_TopPoint.x, a_BottomPoint.y, list.gameObject.transform.localPosition.z);
                thisTopPoint = new Vector2(list.gameObject.transform.localPosition.x, list.gameObject.transform.localPosition.y);
                thisBottomPoint = new Vector2(thisTopPoint.x + list.RelativeSize.x, thisTopPoint.y - list.RelativeSize.y - 20f);
            }
            else
            {
                int nNum = 0, nLineNum = 0;
                // Without a per-line limit, Arrangement 0 puts all items in one line, and any
                // other value puts one item per line.
                if (list.MaxPerLine != 0)
                {
                    nNum = list.Count >= list.MaxPerLine ? list.MaxPerLine : list.Count;
                    nLineNum = Mathf.CeilToInt(list.Count * 1f / list.MaxPerLine);
                }
                else
                {
                    if (list.Arrangement == 0)
                    {
                        nNum = list.Count;
                        nLineNum = 1;
                    }
                    else
                    {
                        nNum = 1;
                        nLineNum = list.Count;
                    }
                }

                list.gameObject.transform.localPosition = new Vector3(a_TopPoint.x + cellSize.x * 0.5f, a_BottomPoint.y - cellSize.y * 0.5f, list.gameObject.transform.localPosition.z);
                thisTopPoint = new Vector2(list.gameObject.transform.localPosition.x - cellSize.x * 0.5f, list.gameObject.transform.localPosition.y + cellSize.y * 0.5f);
                thisBottomPoint = new Vector2(list.gameObject.transform.localPosition.x + cellSize.x * nNum - cellSize.x * 0.5f, list.gameObject.transform.localPosition.y - cellSize.y * nLineNum + cellSize.y * 0.5f);
            }

            _CalculateTotalSize(thisTopPoint, thisBottomPoint, ref a_TopPoint, ref a_BottomPoint);
        }

        /// <summary>
        /// Puts the button grid below the content. When the content height plus all button rows
        /// would exceed the screen, it instead makes the main panel scrollable and pins the buttons
        /// near the bottom of a shortened height. Columns and rows are counted as in the list
        /// helper.
        /// </summary>
        private void _CalculateButtonListTotalSize(IXUIList list, ref Vector2 a_TopPointInOut, ref Vector2 a_BottomPointInOut)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }

            Vector2 cellSize = list.CellSize;

            int nNum = 0, nLineNum = 0;
            if (list.MaxPerLine != 0)
            {
                nNum = list.Count >= list.MaxPerLine ? list.MaxPerLine : list.Count;
                nLineNum = Mathf.CeilToInt(list.Count * 1f / list.MaxPerLine);
            }
            else
            {
                if (list.Arrangement == 0)
                {
                    nNum = list.Count;
                    nLineNum = 1;
                }
                else
                {
                    nNum = 1;
                    nLineNum = list.Count;
                }
            }

            float width = a_BottomPointInOut.x - a_TopPointInOut.x + mBgEdge.x;
            float height = a_TopPointInOut.y - a_BottomPointInOut.y + mBgEdge.y;
            // With screen 720, a padded content height of 600 and two rows of 80, 600 + 160
            // exceeds 720. The height becomes 720 - 100 - 80 = 540, and the list centre goes to
            // -540 + 40 - 20 = -520.
            if (height + nLineNum * cellSize.y > ServiceLocator<UIFactory>.Instance().GetScreenHeight())
            {
                height = ServiceLocator<UIFactory>.Instance().GetScreenHeight() - 100 - (nLineNum - 1) * cellSize.y;
                this.GetBehaviour().m_Panel.EnableDraggablePanel(true);
                this.GetBehaviour().m_Panel.SetPanelClipRange((a_BottomPointInOut.x - a_TopPointInOut.x) * 0.5f, -0.5f * (height - 100), width, height - 100);
                this.GetBehaviour().m_Panel.gameObject.transform.localPosition = Vector3.zero;
                mPanelIsLocked = false;
                list.gameObject.transform.localPosition = new Vector3(a_TopPointInOut.x + cellSize.x * 0.5f, -height + cellSize.y * 0.5f - 20f, list.gameObject.transform.localPosition.z);
            }
            else
            {
                this.GetBehaviour().m_Panel.EnableDraggablePanel(false);
                this.GetBehaviour().m_Panel.gameObject.transform.localPosition = Vector3.zero;
                mPanelIsLocked = true;
                list.gameObject.transform.localPosition = new Vector3(a_TopPointInOut.x + cellSize.x * 0.5f, a_BottomPointInOut.y - cellSize.y * 0.5f, list.gameObject.transform.localPosition.z);
            }

            Vector2 thisTopPoint = new Vector2(list.gameObject.transform.localPosition.x - cellSize.x * 0.5f, list.gameObject.transform.localPosition.y + cellSize.y * 0.5f);
            Vector2 thisBottomPoint = new Vector2(list.gameObject.transform.localPosition.x + cellSize.x * nNum - cellSize.x * 0.5f, list.gameObject.transform.localPosition.y - cellSize.y * nLineNum + cellSize.y * 0.5f);

            _CalculateTotalSize(thisTopPoint, thisBottomPoint, ref a_TopPointInOut, ref a_BottomPointInOut);
        }

        /// <summary>
        /// Moves the split line to x 0, at the adjust value above the current box bottom, converted
        /// to local units. The merge uses the box's own top and a point 40 above its bottom, so the
        /// box does not grow.
        /// </summary>
        private void _CalculateTotalSize(IXUISprite sprite, ref Vector2 a_TopPoint, ref Vector2 a_BottomPoint, float nYAdjustValue)
        {
            if (sprite == null)
            {
                return;
            }

            sprite.gameObject.transform.localPosition = _CalculateUIRelativeSize(new Vector3(0, a_BottomPoint.y + nYAdjustValue, sprite.gameObject.transform.localPosition.z), false);

            Vector2 thisTopPoint = new Vector2(a_BottomPoint.x, a_BottomPoint.y + 40f);
            _CalculateTotalSize(a_TopPoint, thisTopPoint, ref a_TopPoint, ref a_BottomPoint);
        }

        /// <summary>
        /// Grows the running box to include another box: top-left takes the smaller x and larger y,
        /// and bottom-right takes the larger x and smaller y. Because the running box starts at
        /// zero, the origin always stays inside it. Merging (0,0)-(100,-50) with (-10,5)-(80,-90)
        /// gives (-10,5)-(100,-90).
        /// </summary>
        private void _CalculateTotalSize(Vector2 thisTopPoint, Vector2 thisBottomPoint, ref Vector2 a_TopPoint, ref Vector2 a_BottomPoint)
        {
            if (thisTopPoint.x < a_TopPoint.x)
            {
                a_TopPoint = new Vector2(thisTopPoint.x, a_TopPoint.y);
            }

            if (thisTopPoint.y > a_TopPoint.y)
            {
                a_TopPoint = new Vector2(a_TopPoint.x, thisTopPoint.y);
            }

            if (thisBottomPoint.x > a_BottomPoint.x)
            {
                a_BottomPoint = new Vector2(thisBottomPoint.x, a_BottomPoint.y);
            }

            if (thisBottomPoint.y < a_BottomPoint.y)
            {
                a_BottomPoint = new Vector2(a_BottomPoint.x, thisBottomPoint.y);
            }
        }

        /// <summary>
        /// Fits split lines to the final main background. Each shown line is centred on the
        /// background's x, made mNAdjustOneUnitScale narrower, and set to 10 layout units tall in
        /// local units. A line whose list above is empty is squashed to 0.001 wide. The compare
        /// lines also take their x and width from the main background.
        /// </summary>
        void _ModifySplitLineSize()
        {
            if (this.GetBehaviour().m_List_Label_EquipTrifleInfo.Count > 0)
            {
                Vector3 splitLinePosition = this.GetBehaviour().m_SplitLine1.gameObject.transform.localPosition;
                Vector3 splitLineScale = this.GetBehaviour().m_SplitLine1.gameObject.transform.localScale;
                this.GetBehaviour().m_SplitLine1.gameObject.transform.localPosition = new Vector3(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition.x, splitLinePosition.y, splitLinePosition.z);
                this.GetBehaviour().m_SplitLine1.gameObject.transform.localScale = new Vector3(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale.x + mNAdjustOneUnitScale, 10f / mScaledRatio, splitLineScale.z);
            }
            else
            {
                this.GetBehaviour().m_SplitLine1.gameObject.transform.localScale = new Vector3(0.001f, 1, 1);
            }

            if (this.GetBehaviour().m_List_Label_Content.Count > 0)
            {
                Vector3 splitLinePosition = this.GetBehaviour().m_SplitLine2.gameObject.transform.localPosition;
                Vector3 splitLineScale = this.GetBehaviour().m_SplitLine2.gameObject.transform.localScale;
                this.GetBehaviour().m_SplitLine2.gameObject.transform.localPosition = new Vector3(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition.x, splitLinePosition.y, splitLinePosition.z);
                this.GetBehaviour().m_SplitLine2.gameObject.transform.localScale = new Vector3(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale.x + mNAdjustOneUnitScale, 10f / mScaledRatio, splitLineScale.z);
            }
            else
            {
                this.GetBehaviour().m_SplitLine2.gameObject.transform.localScale = new Vector3(0.001f, 1, 1);
            }

            if (this.GetBehaviour().m_List_Label_EquipTrifleInfo_Compare.Count > 0)
            {
                Vector3 splitLinePosition = this.GetBehaviour().m_SplitLine1_Compare.gameObject.transform.localPosition;
                Vector3 splitLineScale = this.GetBehaviour().m_SplitLine1_Compare.gameObject.transform.localScale;
                this.GetBehaviour().m_SplitLine1_Compare.gameObject.transform.localPosition = new Vector3(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition.x, splitLinePosition.y, splitLinePosition.z);
                this.GetBehaviour().m_SplitLine1_Compare.gameObject.transform.localScale = new Vector3(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale.x + mNAdjustOneUnitScale, 10f / mScaledRatio, splitLineScale.z);
            }
            else
            {
                this.GetBehaviour().m_SplitLine1_Compare.gameObject.transform.localScale = new Vector3(0.001f, 1, 1);
            }

            if (this.GetBehaviour().m_List_Label_Content_Compare.Count > 0)
            {
                Vector3 splitLinePosition = this.GetBehaviour().m_SplitLine2_Compare.gameObject.transform.localPosition;
                Vector3 splitLineScale = this.GetBehaviour().m_SplitLine2_Compare.gameObject.transform.localScale;
                this.GetBehaviour().m_SplitLine2_Compare.gameObject.transform.localPosition = new Vector3(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition.x, splitLinePosition.y, splitLinePosition.z);
                this.GetBehaviour().m_SplitLine2_Compare.gameObject.transform.localScale = new Vector3(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale.x + mNAdjustOneUnitScale, 10f / mScaledRatio, splitLineScale.z);
            }
            else
            {
                this.GetBehaviour().m_SplitLine2_Compare.gameObject.transform.localScale = new Vector3(0.001f, 1, 1);
            }
        }

        /// <summary>
        /// Both positions are in the layout units the boxes were built in.
        /// </summary>
        void _SetCompareTipEquipTagPos(Vector3 pos, Vector3 comparePos)
        {
            this.GetBehaviour().m_Group_EquipTag.gameObject.transform.localPosition = pos;
            this.GetBehaviour().m_CompareGroup_EquipTag.gameObject.transform.localPosition = comparePos;
        }

        /// <summary>
        /// Picks the anchor by handler mode. Item uses the current item and its background scale,
        /// or 160 by 160 if that scale is zero. Slot uses the handler's target, position and size.
        /// None uses the owner's parent, the owner's position and its size. A missing item or
        /// target returns without moving anything, and any other case leaves no anchor, which leads
        /// to Value6.
        /// </summary>
        void _SetCompareTipBackgroundScale(Vector2 backgroundScale)
        {
            GameObject parentUI = null;
            Vector2 position = Vector2.zero;
            Vector2 size = Vector2.zero;
            switch (Game.Common.Singleton<Game.TipManager>.singleton.EShowTipType)
            {
                case Game.TipManager.enumShowTip.ListItem:
                {
                    if (Game.Common.Singleton<Game.TipManager>.singleton.UIListItem == null)
                    {
                        return;
                    }
                    else
                    {
                        parentUI = Game.Common.Singleton<Game.TipManager>.singleton.UIListItem.gameObject;
                        position = Vector2.zero;
                        size = new Vector2(Game.Common.Singleton<Game.TipManager>.singleton.UIListItem.BackgroundScale.x, Game.Common.Singleton<Game.TipManager>.singleton.UIListItem.BackgroundScale.y);
                        if (Vector2.zero == size)
                        {
                            size = new Vector2(160, 160);
                        }
                    }
                }   
                break;
                case Game.TipManager.enumShowTip.Url:
                {
                    if (null == Game.Common.Singleton<Game.TipManager>.singleton.TipGameObj)
                    {
                        return;
                    }
                    else
                    {
                        parentUI = Game.Common.Singleton<Game.TipManager>.singleton.TipGameObj;
                        position = Game.Common.Singleton<Game.TipManager>.singleton.UrlLocalPos;
                        size = Game.Common.Singleton<Game.TipManager>.singleton.UrlLocalSize;
                    }
                }
                break;            
                case Game.TipManager.enumShowTip.Default:
                {
                    if (Game.Common.Singleton<Game.TipManager>.singleton.TipXUIObject != null)
                    {
                        parentUI = Game.Common.Singleton<Game.TipManager>.singleton.TipXUIObject.gameObject.transform.parent.gameObject;
                        position = Game.Common.Singleton<Game.TipManager>.singleton.TipXUIObject.gameObject.transform.localPosition;
                        size = Game.Common.Singleton<Game.TipManager>.singleton.TipXUIObject.RelativeSize;
                    } 
                    break;
                }
            }
            mTipPivot = _GetCompareTipOrientation(parentUI, position, size, backgroundScale);

            float width, height;
            // Value6 ignores the anchor and offsets the dialog by minus the background centre
            // scaled to layout units. With a compare tip, x is minus half the sum of the compare
            // group x and both background centres.
            if (mTipPivot == eTipPivot.Value6)
            {
                width = -this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition.y * mScaledRatio;
                if (CompareHelper)
                {
                    float leftMost = -0.5f * (this.GetBehaviour().m_Group_CompareTip.gameObject.transform.localPosition.x + mScaledRatio * this.GetBehaviour().m_Sprite_Tip_BG_Compare.gameObject.transform.localPosition.x + mScaledRatio * this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition.x);
                    this.GetBehaviour().transform.localPosition = new Vector3(leftMost, width, this.GetBehaviour().transform.localPosition.z);
                }
                else
                {
                    this.GetBehaviour().transform.localPosition = new Vector3(-mScaledRatio * this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition.x, width, this.GetBehaviour().transform.localPosition.z);
                }
                return;
            }

            // Maps the pivot to directions. For x, +1 is right of the anchor and -1 is left. For
            // y, +1 aligns the bottoms and grows upward, -1 aligns the tops and grows downward,
            // and 0 centres vertically. Value6 never reaches this switch.
            int nXOrientation = 1, nYOrientation = 1;
            switch (mTipPivot)
            {
                case eTipPivot.Value0:
                {
                    nXOrientation = 1;
                    nYOrientation = 1;
                }
                break;
                case eTipPivot.Value1:
                {
                    nXOrientation = 1;
                    nYOrientation = -1;
                }
                break;
                case eTipPivot.Value2:
                {
                    nXOrientation = -1;
                    nYOrientation = 1;
                }
                break;
                case eTipPivot.Value3:
                {
                    nXOrientation = -1;
                    nYOrientation = -1;
                }
                break;
                case eTipPivot.Value4:
                {
                    nXOrientation = -1;
                    nYOrientation = 0;
                }
                break;
                case eTipPivot.Value5:
                {
                    nXOrientation = 1;
                    nYOrientation = 0;
                }
                break;
            }

            Vector3 popupTipPos = Vector3.zero;

            // The vertical offset is -h/2 + H/2 times the y direction. An item 160 tall with a tip
            // 400 tall and y at +1 puts the tip centre 120 above the anchor, so both bottoms sit
            // at -80. When going right with a compare tip on the left, the offset also clears the
            // full compare width. Going left needs only half the main width.
            if (CompareHelper)
            {
                if (nXOrientation < 0)
                {
                    popupTipPos = parentUI.transform.TransformPoint(nXOrientation * (0.5f * size.x + 0.5f * mScaledRatio * this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale.x),
nYOrientation * (-0.5f * size.y + 0.5f * backgroundScale.y), 0);
                }
                else
                {
                    popupTipPos = parentUI.transform.TransformPoint(nXOrientation * (0.5f * size.x + mScaledRatio * this.GetBehaviour().m_Sprite_Tip_BG_Compare.gameObject.transform.localScale.x + 0.5f * mScaledRatio * this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localScale.x),
                        nYOrientation * (-0.5f * size.y + 0.5f * backgroundScale.y), 0);
                }
            }
            else
            {
                // Without a compare tip, the anchor's position offset is added to both axes.
                popupTipPos = parentUI.transform.TransformPoint(nXOrientation * (0.5f * size.x + 0.5f * backgroundScale.x) + position.x, nYOrientation * (-0.5f * size.y + 0.5f * backgroundScale.y) + position.y, 0);
            }

            // Saves the local z before moving in world space and restores it afterwards.
            // Subtracting the background centre makes that centre, not the dialog origin, land on
            // the target point.
            float nTempBottomPos = this.GetBehaviour().transform.localPosition.z;
            this.GetBehaviour().transform.position = new Vector3(popupTipPos.x, popupTipPos.y, this.GetBehaviour().transform.position.z);

            Vector3 transTip = this.GetBehaviour().transform.localPosition;
            Vector3 transPos = _CalculateUIRelativeSize(this.GetBehaviour().m_Sprite_Tip_BG.gameObject.transform.localPosition, true);
            this.GetBehaviour().transform.localPosition = transTip - transPos;

            this.GetBehaviour().transform.localPosition = new Vector3(this.GetBehaviour().transform.localPosition.x, this.GetBehaviour().transform.localPosition.y, nTempBottomPos);
        }

        /// <summary>
        /// Tries the sides in a fixed order and returns the first whose far point lands on screen
        /// on the tested edges: right-up gives Value0, right-down Value1, left-up Value2, left-down
        /// Value3, right-centred Value5, left-centred Value4, and otherwise Value6. Points are
        /// offset from the anchor by its half size plus the full tip size, then projected through
        /// the UI camera.
        /// </summary>
        eTipPivot _GetCompareTipOrientation(GameObject parentUI, Vector2 position, Vector2 size, Vector2 backgroundScale)
        {
            if (null == parentUI)
            {
                return eTipPivot.Value6;
            }

            Vector3 topPopupPos = Vector3.zero;
            Vector2 screenTopPopupPos = Vector2.zero;

            topPopupPos = parentUI.transform.TransformPoint(0.5f * size.x + backgroundScale.x + position.x,
                -0.5f * size.y + backgroundScale.y + position.y, 0);
            screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
            // Only the edges the tip grows toward are tested. Right-up, for example, checks x
            // against Screen.width and y against Screen.height but not against 0.
            if (screenTopPopupPos.x < Screen.width && screenTopPopupPos.y < Screen.height)
            {
                return eTipPivot.Value0;
            }

            topPopupPos = parentUI.transform.TransformPoint(0.5f * size.x + backgroundScale.x + position.x,
-(-0.5f * size.y + backgroundScale.y) + position.y, 0);
            screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
            if (screenTopPopupPos.x < Screen.width && screenTopPopupPos.y > 0)
            {
                return eTipPivot.Value1;
            }

            topPopupPos = parentUI.transform.TransformPoint(-(0.5f * size.x + backgroundScale.x) + position.x,
                -0.5f * size.y + backgroundScale.y + position.y, 0);
            screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
            if (screenTopPopupPos.x > 0 && screenTopPopupPos.y < Screen.height)
            {
                return eTipPivot.Value2;
            }

            topPopupPos = parentUI.transform.TransformPoint(-(0.5f * size.x + backgroundScale.x) + position.x,
-(-0.5f * size.y + backgroundScale.y) + position.y, 0);
            screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
            if (screenTopPopupPos.x > 0 && screenTopPopupPos.y > 0)
            {
                return eTipPivot.Value3;
            }

            // A centred side needs the middle, bottom and top points all on screen.
            topPopupPos = parentUI.transform.TransformPoint(0.5f * size.x + backgroundScale.x + position.x,
                position.y, 0);
            screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
            if (screenTopPopupPos.x < Screen.width)
            {
                topPopupPos = parentUI.transform.TransformPoint(0.5f * size.x + backgroundScale.x + position.x, -0.5f * backgroundScale.y + position.y, 0);
                screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
                if (screenTopPopupPos.x < Screen.width && screenTopPopupPos.y > 0)
                {
                    topPopupPos = parentUI.transform.TransformPoint(0.5f * size.x + backgroundScale.x + position.x,
                        0.5f * backgroundScale.y + position.y, 0);
                    screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
                    if (screenTopPopupPos.x < Screen.width && screenTopPopupPos.y < Screen.height)
                    {
                        return eTipPivot.Value5;
                    }
                }
            }

            topPopupPos = parentUI.transform.TransformPoint(-(0.5f * size.x + backgroundScale.x) + position.x,
position.y, 0);
            screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
            if (screenTopPopupPos.x > 0)
            {
                topPopupPos = parentUI.transform.TransformPoint(-(0.5f * size.x + backgroundScale.x) + position.x, 
-0.5f * backgroundScale.y + position.y, 0);
                screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
                if (screenTopPopupPos.x > 0 && screenTopPopupPos.y > 0)
                {
                    topPopupPos = parentUI.transform.TransformPoint(-(0.5f * size.x + backgroundScale.x) + position.x,
                        0.5f * backgroundScale.y + position.y, 0);
                    screenTopPopupPos = ServiceLocator<UIFactory>.Instance().GetUICamera().WorldToScreenPoint(topPopupPos);
                    if (screenTopPopupPos.x > 0 && screenTopPopupPos.y < Screen.height)
                    {
                        return eTipPivot.Value4;
                    }
                }
            }
            return eTipPivot.Value6;
        }

        /// <summary>
        /// Clamps each height to the screen and makes the shorter tip as tall as the taller one by
        /// moving its bottom. With edge.y 30, main height 600 and compare height 450, the compare
        /// bottom becomes its top - 600 + 30, so both backgrounds are 600 tall. When ClientState is
        /// enabled, the widths are matched to the wider box in the same way.
        /// </summary>
        void _AdjustTipRange(ref Vector2 a_TopPoint, ref Vector2 a_BottomPoint, ref Vector2 a_TopPointCompare, ref Vector2 a_BottomPointCompare)
        {
            float height = a_TopPoint.y - a_BottomPoint.y + mBgEdge.y;
            if (height > ServiceLocator<UIFactory>.Instance().GetScreenHeight())
            {
                height = ServiceLocator<UIFactory>.Instance().GetScreenHeight();
                a_BottomPoint = new Vector2(a_BottomPoint.x, a_TopPoint.y - ServiceLocator<UIFactory>.Instance().GetScreenHeight() + mBgEdge.y);
            }

            float compareHeight = a_TopPointCompare.y - a_BottomPointCompare.y + mBgEdge.y;
            if (compareHeight > ServiceLocator<UIFactory>.Instance().GetScreenHeight())
            {
                compareHeight = ServiceLocator<UIFactory>.Instance().GetScreenHeight();
                a_BottomPointCompare = new Vector2(a_BottomPointCompare.x, a_TopPointCompare.y - ServiceLocator<UIFactory>.Instance().GetScreenHeight() + mBgEdge.y);
            }

            if (height > compareHeight)
            {
                a_BottomPointCompare = new Vector2(a_BottomPointCompare.x, a_TopPointCompare.y - height + mBgEdge.y);
            }
            else
            {
                a_BottomPoint = new Vector2(a_BottomPoint.x, a_TopPoint.y - compareHeight + mBgEdge.y);
            }

            if (ClientState.GetInstance().GetEnabled())
            {
                float selfTipWidth = a_BottomPoint.x - a_TopPoint.x;
                float compareTipWidth = a_BottomPointCompare.x - a_TopPointCompare.x;
                if (selfTipWidth > compareTipWidth)
                {
                    a_BottomPointCompare = new Vector2(a_TopPointCompare.x + selfTipWidth, a_BottomPointCompare.y);
                }
                else
                {
                    a_BottomPoint = new Vector2(a_TopPoint.x + compareTipWidth, a_BottomPoint.y);
                }
            }
        }

        /// <summary>
        /// Offers the first function button as the focus target only when the handler is dirty and
        /// at least one button exists. Otherwise it reports no focus and leaves o_Result untouched.
        /// </summary>
        public override bool GetFocusTest(ref IXUIObject o_Result)
        {
            if (!Game.Common.Singleton<Game.TipManager>.singleton.CanGenerateButtons)
            {
                return false;
            }

            if (this.GetBehaviour().m_List_Button_Function.Count > 0)
            {
                o_Result = this.GetBehaviour().m_List_Button_Function.GetItemByIndex(0);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
