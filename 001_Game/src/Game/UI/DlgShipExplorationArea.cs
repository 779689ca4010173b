/*
 * Runs the modal dialog where the player picks an exploration area and a duration for a ship and
 * then starts the exploration. OpenForArea stores the serial id and area index and shows the
 * panel; OnRefresh rebuilds the area list, sorts it by area id, marks each entry locked or
 * unlocked against the first crew member's stats and selects one. Every area selection, whether
 * from a refresh or a click, goes through InitSubMap, which fills the name, description,
 * requirements, awards and crew stat rows and sets the OK button's enabled state from whether the
 * stats meet the requirements. The OK button, or the confirm box when an exploration is already
 * active, passes the stored serial id, cost, index, area id and hour to ShipManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using c;
using App.Tiles;
using App.Configuration;
using Catalog;
using Core;
using Localization;
using Models;

namespace Game.UI
{
    public class DlgShipExplorationArea : DlgBase<DlgShipExplorationArea, DlgShipExplorationAreaBehaviour>
    {
        /// <summary>
        /// The area shown in the detail panel. UpdateSubMapNeedAttr reads it without a null check,
        /// so it must be set first; InitSubMap sets it before calling that method.
        /// </summary>
        private ExplorationArea mAreaCoordinateData;
        /// <summary>
        /// Chooses which awards and which requirements apply. The only assignment here is
        /// Margin.First in InitSubMap; before the first call it holds default(Margin).
        /// </summary>
        private Margin curCost;
        /// <summary>
        /// Duration passed to StartExploration: 0 after OpenForArea, reset to 24 by PopulateMapList
        /// and InitSubMap, and set to 2, 6, 12 or 24 by the hour checkboxes.
        /// </summary>
        private int hour;
        /// <summary>
        /// Required intelligence, constitution and strength for the current cost, written by
        /// UpdateSubMapNeedAttr and compared against the first crew member in
        /// UpdateSubMapAttrState; 0 means no requirement.
        /// </summary>
        private int _needAttr1;
        private int _needAttr2;
        private int _needAttr3;
        public override string fileName
        {
            get
            {
                return StringTable.ExplorationAreaFileName();
            }
        }
        public override int layer
        {
            get
            {
                return 1;
            }
        }
        public override bool IsModal()
        {
            return true;
        }
        public override void RegisterEvent()
        {
            // Each widget is used without a null check, so this relies on the behaviour having
            // found or replaced every one of them in Init.
            base.behaviour.m_List_Map.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnListMapOnItemClick));
            // Award clicks go to the shared tip handler, which is why InitAwardList stores each
            // Item in its list entry's Data.
            base.behaviour.m_List_Award.RegisterListOnClickEventHandler(new ListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips));
            base.behaviour.m_List_Skill.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnListSkillOnClick));
            base.behaviour.m_CheckBox_Hour1.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.CheckBoxHour1Click));
            base.behaviour.m_CheckBox_Hour2.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.CheckBoxHour2Click));
            base.behaviour.m_CheckBox_Hour3.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.CheckBoxHour3Click));
            base.behaviour.m_CheckBox_Hour4.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.CheckBoxHour4Click));
            base.behaviour.m_Button_OK.RegisterClickEventHandler(new ButtonClickEventHandler(this.ButtonOKClick));
            base.behaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.ButtonCloseClick));
            base.behaviour.m_Button_Information.RegisterClickEventHandler(new ButtonClickEventHandler(this.ButtonInformationClick));
        }
        /// <summary>
        /// A negative index is ignored and the panel stays as it was. The serial id and index are
        /// kept for the area lookup and for StartExploration; hour is cleared here and set to 24
        /// again when the area list is built.
        /// </summary>
        public void OpenForArea(int vSerialId, int vIndex)
        {
            if (vIndex < 0)
            {
                return;
            }
            this.mTempSerialId = vSerialId;
            this.mIndex = vIndex;
            this.hour = 0;
            base.SetVisible(true);
        }
        protected override void OnRefresh()
        {
            // The attribute rows are cleared so no stale stats remain if PopulateMapList finds no
            // area to select.
            base.behaviour.m_List_Label_Attr.Clear();
            this.PopulateMapList();
        }
        protected override void PopulateMapList()
        {
            // The 24-hour box is checked and hour is matched to it so the two agree before any
            // area is selected; InitSubMap repeats the same step.
            base.behaviour.m_CheckBox_Hour4.bChecked = true;
            this.hour = 24;
            List<ExplorationArea> list = AreaRepository.Instance().GetAreas(this.mIndex);
            // Areas are sorted by ascending area id, so list index 0 is the lowest id; with zero
            // or one area there is nothing to sort.
            if (list.Count > 1)
            {
                list.Sort(delegate (ExplorationArea p1, ExplorationArea p2)
                {
                    if (p1.GetAreaId() < p2.GetAreaId())
                    {
                        return -1;
                    }
                    if (p1.GetAreaId() > p2.GetAreaId())
                    {
                        return 1;
                    }
                    return 0;
                });
            }
            base.behaviour.m_List_Map.Clear();
            // Selection rule: until an area holding the ship is seen, each unlocked area replaces
            // the candidate, so the last unlocked one so far wins; an area holding the ship
            // overrides that and stops later unlocked areas from replacing it, though a later area
            // that also holds the ship still would. Example: areas 1 and 2 unlocked and 3 locked
            // selects 2; if the ship is in 3, it selects 3.
            IXUIListItem selectedItem = null;
            bool located = false;
            foreach (ExplorationArea current in list)
            {
                IXUIListItem item = base.behaviour.m_List_Map.AddListItem();
                if (item != null)
                {
                    item.Data = current;
                    item.SetText(StringTable.ListLabelKey(), current.GetName());
                    if (this.IsUnlock(current))
                    {
                        // The icon is swapped only when the list item template has at least one
                        // sprite.
                        if (item.Sprites.Count > 0)
                        {
                            item.Sprites[0].SetSprite(StringTable.UnlockedSprite());
                        }
                        if (!located)
                        {
                            selectedItem = item;
                        }
                    }
                    else if (item.Sprites.Count > 0)
                    {
                        item.Sprites[0].SetSprite(StringTable.LockedSprite());
                    }
                    // This check is independent of IsUnlock, so the area holding the ship is
                    // selected even when its requirements are not met.
                    if (ShipManager.Instance().IsShipInArea(0, current.GetGroupId(), current.GetAreaId()))
                    {
                        selectedItem = item;
                        located = true;
                    }
                }
            }
            // This is skipped when the repository returns no areas, so mAreaId stays unset and the
            // detail panel keeps its previous values.
            this.mAreaId = -1;
            // With no candidate, for example when every area is locked and the ship is in none,
            // the first area by id is selected.
            if (base.behaviour.m_List_Map.Count > 0 && list.Count > 0)
            {
                if (selectedItem != null && selectedItem.Data is ExplorationArea)
                {
                    // The list index, mAreaId and the detail panel all come from the same area, so
                    // the highlight, the panel and the id sent to StartExploration agree.
                    base.behaviour.m_List_Map.SetSelectedIndex(selectedItem.Index);
                    ExplorationArea area = selectedItem.Data as ExplorationArea;
                    this.mAreaId = area.GetAreaId();
                    this.InitSubMap(area);
                    return;
                }
                base.behaviour.m_List_Map.SetSelectedIndex(0);
                this.mAreaId = list[0].GetAreaId();
                this.InitSubMap(list[0]);
            }
        }
        private void InitSubMap(ExplorationArea vXingQuCoordinateData)
        {
            // A null area leaves the panel and mAreaCoordinateData unchanged.
            if (vXingQuCoordinateData == null)
            {
                return;
            }
            this.mAreaCoordinateData = vXingQuCoordinateData;
            // The skill label and list are blanked on every area change.
            base.behaviour.m_Label_Skill.SetText(string.Empty);
            base.behaviour.m_List_Skill.Clear();
            base.behaviour.m_Group_HourSelect.SetVisible(true);
            base.behaviour.m_Group_Award.SetVisible(true);
            // Requirements are computed here, before curCost is reset below, so they use the cost
            // left by the previous call, or default(Margin) on the first call. The stat rows built
            // at the end compare against the values set here.
            this.UpdateSubMapNeedAttr();
            base.behaviour.m_Button_OK.SetCaption(TextLocalizer.Instance().GetText(StringTable.OkCaptionKey()));
            base.behaviour.m_Label_Des.SetText(vXingQuCoordinateData.GetDescription());
            // The cost and the duration go back to Margin.First and 24 hours on every area change,
            // so a choice made for one area does not carry over to the next.
            this.curCost = Margin.First;
            base.behaviour.m_CheckBox_Hour4.bChecked = true;
            this.hour = 24;
            base.behaviour.m_Label_Name.SetText(vXingQuCoordinateData.GetName());
            // Awards are built after curCost is set, so in this call they follow Margin.First.
            this.InitAwardList();
            this.UpdateSubMapAttrState();
        }
        /// <summary>
        /// The award table needs at least five ids. With fewer, the list is left empty. Each cost
        /// shows the fixed leading id, then one of entries 0 to 2, then the
        /// shared entries 3 and 4. Margin.First shows all five area ids.
        /// </summary>
        private void InitAwardList()
        {
            if (this.mAreaCoordinateData == null || this.mAreaCoordinateData.GetAwardIds().Length < 5)
            {
                base.behaviour.m_List_Award.Clear();
                return;
            }
            // If curCost matches no case the array stays empty, and the list is cleared with
            // nothing added.
            int[] awardIds = new int[0];
            switch (this.curCost)
            {
                case Margin.FirstAlias:
                    awardIds = new int[]
                    {
                        45098,
                        this.mAreaCoordinateData.GetAwardIds()[0],
                        this.mAreaCoordinateData.GetAwardIds()[3],
                        this.mAreaCoordinateData.GetAwardIds()[4]
                    };
                    break;
                case Margin.Second:
                    awardIds = new int[]
                    {
                        45098,
                        this.mAreaCoordinateData.GetAwardIds()[1],
                        this.mAreaCoordinateData.GetAwardIds()[3],
                        this.mAreaCoordinateData.GetAwardIds()[4]
                    };
                    break;
                case Margin.SecondAlias:
                    awardIds = new int[]
                    {
                        45098,
                        this.mAreaCoordinateData.GetAwardIds()[2],
                        this.mAreaCoordinateData.GetAwardIds()[3],
                        this.mAreaCoordinateData.GetAwardIds()[4]
                    };
                    break;
                case Margin.First:
                    awardIds = new int[]
                    {
                        45098,
                        this.mAreaCoordinateData.GetAwardIds()[0],
                        this.mAreaCoordinateData.GetAwardIds()[1],
                        this.mAreaCoordinateData.GetAwardIds()[2],
                        this.mAreaCoordinateData.GetAwardIds()[3],
                        this.mAreaCoordinateData.GetAwardIds()[4]
                    };
                    break;
            }
            base.behaviour.m_List_Award.Clear();
            for (int i = 0; i < awardIds.Length; i++)
            {
                // Ids that ItemManager does not return are skipped, so the list can hold fewer
                // entries than the array.
                Item itemData = ItemManager.Instance.GetItem(awardIds[i]);
                if (itemData != null)
                {
                    IXUIListItem item = base.behaviour.m_List_Award.AddListItem();
                    if (item != null)
                    {
                        item.Data = itemData;
                        // Each award entry carries its Item and a DataType of 1; clicks on this
                        // list go to the shared tip handler.
                        item.DataType = 1;
                        item.SetIconTexture(itemData.Base.IconFile);
                    }
                }
            }
        }
        /// <summary>
        /// Each requirement counts only for the cost that matches it (or the default cost).
        /// Otherwise it is shown and stored as 0, which lets UpdateSubMapAttrState pass that stat.
        /// Keys other than 1 to 3 are ignored. A stat the area does not list is stored as 0.
        /// </summary>
        private void UpdateSubMapNeedAttr()
        {
            // Rows and stored requirements are reset first, so an area with no attribute keys
            // shows no rows and requires nothing.
            base.behaviour.m_List_Label_Request.Clear();
            this._needAttr1 = 0;
            this._needAttr2 = 0;
            this._needAttr3 = 0;
            int[] keys = this.mAreaCoordinateData.GetAttrKeys();
            int[] values = this.mAreaCoordinateData.GetAttrValues();
            // values is indexed in step with keys, so the area must supply at least as many values
            // as keys. A key listed twice adds two rows, and the later value wins.
            for (int i = 0; i < keys.Length; i++)
            {
                int key = keys[i];
                int value = values[i];
                // The stat name is looked up from a key built from the prefix and the key number,
                // even for keys the switch then ignores.
                string textKey = StringTable.AttrNameKeyPrefix() + key.ToString();
                string attrName = TextLocalizer.Instance().GetText(textKey);
                switch (key)
                {
                    case 1:
                        // Example: with keys {1, 2} and values {30, 10}, cost Margin.FirstAlias
                        // stores 30 and 0, while default(Margin) stores 30 and 10.
                        if (this.curCost == Margin.FirstAlias || this.curCost == default(Margin))
                        {
                            this._needAttr1 = value;
                        }
                        else
                        {
                            this._needAttr1 = 0;
                        }
                        IXUIListItem item1 = base.behaviour.m_List_Label_Request.AddListItem();
                        if (item1 != null)
                        {
                            item1.SetText(StringTable.ListLabelKey(), string.Format(StringTable.RequestFormat(), attrName, this._needAttr1));
                        }
                        break;
                    case 2:
                        if (this.curCost == Margin.Second || this.curCost == default(Margin))
                        {
                            this._needAttr2 = value;
                        }
                        else
                        {
                            this._needAttr2 = 0;
                        }
                        IXUIListItem item2 = base.behaviour.m_List_Label_Request.AddListItem();
                        if (item2 != null)
                        {
                            item2.SetText(StringTable.ListLabelKey(), string.Format(StringTable.RequestFormat(), attrName, this._needAttr2));
                        }
                        break;
                    case 3:
                        if (this.curCost == Margin.SecondAlias || this.curCost == default(Margin))
                        {
                            this._needAttr3 = value;
                        }
                        else
                        {
                            this._needAttr3 = 0;
                        }
                        IXUIListItem item3 = base.behaviour.m_List_Label_Request.AddListItem();
                        if (item3 != null)
                        {
                            item3.SetText(StringTable.ListLabelKey(), string.Format(StringTable.RequestFormat(), attrName, this._needAttr3));
                        }
                        break;
                }
            }
            base.behaviour.m_List_Label_Request.Reposition();
        }
        private bool IsUnlock(ExplorationArea vXinQuCoordinateData)
        {
            // Without ship data or crew every area counts as locked. Only the first crew member is
            // compared, and against the area's full requirements whatever the current cost, unlike
            // UpdateSubMapNeedAttr. A missing key leaves that requirement at 0, and a repeated key
            // keeps its last value.
            if (vXinQuCoordinateData == null || ShipManager.Instance().GetShipData() == null || ShipManager.Instance().GetShipData().Crew.Count == 0)
            {
                return false;
            }
            int needIntelligence = 0;
            int needConstitution = 0;
            int needStrength = 0;
            int[] keys = vXinQuCoordinateData.GetAttrKeys();
            int[] values = vXinQuCoordinateData.GetAttrValues();
            for (int i = 0; i < keys.Length; i++)
            {
                int key = keys[i];
                int value = values[i];
                switch (key)
                {
                    case 1:
                        needIntelligence = value;
                        break;
                    case 2:
                        needConstitution = value;
                        break;
                    case 3:
                        needStrength = value;
                        break;
                }
            }
            // Example: requirements 10, 0 and 5 against a crew member with 12, 3 and 4 fail on
            // strength, so the area is locked.
            return ShipManager.Instance().GetShipData().Crew[0].Intelligence >= needIntelligence && ShipManager.Instance().GetShipData().Crew[0].Constitution >= needConstitution && ShipManager.Instance().GetShipData().Crew[0].Strength >= needStrength;
        }
        private void UpdateSubMapAttrState()
        {
            // With no ship data or crew this returns before touching the rows or the OK button, so
            // the button keeps whatever state it had before.
            if (ShipManager.Instance().GetShipData() == null || ShipManager.Instance().GetShipData().Crew.Count == 0)
            {
                return;
            }
            int intelligence = ShipManager.Instance().GetShipData().Crew[0].Intelligence;
            int constitution = ShipManager.Instance().GetShipData().Crew[0].Constitution;
            int strength = ShipManager.Instance().GetShipData().Crew[0].Strength;
            base.behaviour.m_List_Label_Attr.Clear();
            // Rows are added in intelligence, constitution, strength order to match _needAttr1 to
            // _needAttr3.
            IXUIListItem item1 = base.behaviour.m_List_Label_Attr.AddListItem();
            IXUIListItem item2 = base.behaviour.m_List_Label_Attr.AddListItem();
            IXUIListItem item3 = base.behaviour.m_List_Label_Attr.AddListItem();
            // If the list cannot create all three rows the method returns and the OK button is
            // left unchanged.
            if (item1 == null || item2 == null || item3 == null)
            {
                return;
            }
            bool canGo = true;
            // A stat below its requirement uses the insufficient colour string and blocks
            // starting; otherwise the ResourceString199 string is used. A requirement of 0 is met
            // by any stat of 0 or more.
            if (intelligence < this._needAttr1)
            {
                canGo = false;
                item1.SetText(StringTable.ListLabelKey(), string.Format(StringTable.AttrFormat(), StringTable.InsufficientColor(), intelligence));
            }
            else
            {
                item1.SetText(StringTable.ListLabelKey(), string.Format(StringTable.AttrFormat(), StringTable.ResourceString199(), intelligence));
            }
            if (constitution < this._needAttr2)
            {
                canGo = false;
                item2.SetText(StringTable.ListLabelKey(), string.Format(StringTable.AttrFormat(), StringTable.InsufficientColor(), constitution));
            }
            else
            {
                item2.SetText(StringTable.ListLabelKey(), string.Format(StringTable.AttrFormat(), StringTable.ResourceString199(), constitution));
            }
            if (strength < this._needAttr3)
            {
                canGo = false;
                item3.SetText(StringTable.ListLabelKey(), string.Format(StringTable.AttrFormat(), StringTable.InsufficientColor(), strength));
            }
            else
            {
                item3.SetText(StringTable.ListLabelKey(), string.Format(StringTable.AttrFormat(), StringTable.ResourceString199(), strength));
            }
            base.behaviour.m_List_Label_Attr.Reposition();
            // OK is enabled only when all three stats meet their stored requirements.
            base.behaviour.m_Button_OK.SetEnable(canGo);
        }
        private bool OnListMapOnItemClick(IXUIListItem vItem)
        {
            if (vItem == null)
            {
                return false;
            }
            ExplorationArea area = vItem.Data as ExplorationArea;
            if (area == null)
            {
                return false;
            }
            this.mAreaId = area.GetAreaId();
            // OK is enabled first; InitSubMap then disables it if the crew falls short, and leaves
            // it enabled when there is no crew data. Locked areas can still be clicked and shown.
            base.behaviour.m_Button_OK.SetEnable(true);
            this.InitSubMap(vItem.Data as ExplorationArea);
            return true;
        }
        private bool OnListSkillOnClick(IXUIListItem vItem)
        {
            if (vItem == null)
            {
                return false;
            }
            BattleMemberData memberData = vItem.Data as BattleMemberData;
            if (memberData == null)
            {
                return false;
            }
            // Shows the member's description in an information message box; no callback is passed,
            // so closing it triggers nothing here.
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(memberData.GetDescription(), string.Empty, Dlg_MessageBox.MessageBoxType.Information, null, null, null, null, null, 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, null);
            return true;
        }
        /// <summary>
        /// The hour handlers ignore the checkbox argument and set hour on every call: box 1 is 2
        /// hours, box 2 is 6, box 3 is 12 and box 4 is 24.
        /// </summary>
        private bool CheckBoxHour1Click(IXUICheckBox vItem)
        {
            this.hour = 2;
            return true;
        }
        private bool CheckBoxHour2Click(IXUICheckBox vItem)
        {
            this.hour = 6;
            return true;
        }
        private bool CheckBoxHour3Click(IXUICheckBox vItem)
        {
            this.hour = 12;
            return true;
        }
        private bool CheckBoxHour4Click(IXUICheckBox vItem)
        {
            this.hour = 24;
            return true;
        }
        private bool ButtonOKClick(IXUIButton vButton)
        {
            // When the serial id already has an active exploration, starting waits for the confirm
            // box and the panel stays open.
            if (ShipManager.Instance().HasActiveExploration(this.mTempSerialId))
            {
                string text = TextLocalizer.Instance().GetText(StringTable.RestartConfirmKey());
                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(text, string.Empty, Dlg_MessageBox.MessageBoxType.Confirm, null, null, null, null, new Dlg_MessageBox.CallBackEventHandler(this.MessageBoxExit), 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, null);
                return true;
            }
            // The values sent are the ones held at click time; the panel is hidden afterwards.
            ShipManager.Instance().StartExploration(this.mTempSerialId, this.curCost, this.mIndex, this.mAreaId, this.hour);
            base.SetVisible(false);
            return true;
        }
        /// <summary>
        /// The fields are read when the player answers, not when OK was pressed. Any answer other
        /// than OK starts nothing and leaves the panel open.
        /// </summary>
        private void MessageBoxExit(Dlg_MessageBox.MessageBoxReturn action, object parameter)
        {
            if (action == Dlg_MessageBox.MessageBoxReturn.OK)
            {
                ShipManager.Instance().StartExploration(this.mTempSerialId, this.curCost, this.mIndex, this.mAreaId, this.hour);
                base.SetVisible(false);
            }
        }
        private bool ButtonCloseClick(IXUIButton vButton)
        {
            base.SetVisible(false);
            return true;
        }
        private bool ButtonInformationClick(IXUIButton vButton)
        {
            DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey(StringTable.ExplorationHelpKey());
            return true;
        }
        /// <summary>
        /// The -1 defaults mean no serial, index or area has been chosen yet. mAreaId returns to -1
        /// on each refresh and takes the selected area's id once one is chosen.
        /// </summary>
        private int mTempSerialId = -1;
        private int mIndex = -1;
        private int mAreaId = -1;
        private int[] _allKey = new int[] { 45098, 45099, 45100 };
    }
}
