/*
 * Drives the title dialog in two modes that share one list, m_List_Class. In Owned mode, the
 * default, the list holds the player's titles from TitleManager. Selecting one fills the admin
 * group with its name, expiry and attributes and sets the equip and unequip buttons. In Catalog
 * mode the list holds title classes from TitleTable, and selecting one fills m_List_Infor with
 * that class's titles and their claim buttons. OnRefresh rebuilds everything for the current mode,
 * and the click handlers only send equip, unequip or acquire requests to TitleManager. The public
 * On methods update the screen afterwards, and each does nothing unless the dialog is prepared and
 * visible.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
namespace Game.UI
{
    public class DlgTitle : DlgBase<DlgTitle, DlgTitleBehaviour>
    {
        /// <summary>
        /// The mode decides what m_List_Class holds: class ids in item.Id for Catalog, and
        /// TitleData objects in item.Data for Owned.
        /// </summary>
        public enum eDlgType
        {
            Catalog = 0,
            Owned = 1

        }
        public override string fileName
        {
            get
            {
                return "DlgTitleInfo";
            }
        }
        public override int layer
        {
            get
            {
                return -1;
            }
        }
        /// <summary>
        /// The 1-based class id of the class shown in Catalog mode. OnTitlesChanged compares
        /// changed titles' classes against it, and clicking an owned title sets it to 0.
        /// </summary>
        private int selectedClassId;
        /// <summary>
        /// Owned is the starting mode, so the first open shows the player's own titles.
        /// </summary>
        private eDlgType dlgType = DlgTitle.eDlgType.Owned;
        /// <summary>
        /// The title whose details the admin group shows. The equip and unequip handlers do nothing
        /// while it is null, and a Catalog class click sets it to null.
        /// </summary>
        private global::B.TitleData selectedTitle;
        public override void RegisterEvent()
        {
            // These handlers are attached once here. The per-row Button_Get handlers are attached
            // in ShowTitlesOfClass, because those rows exist only after a rebuild.
            base.GetUIBehaviour().m_Button_Title.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnSwitchClick));
            base.GetUIBehaviour().m_List_Class.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnClassItemClick));
            base.GetUIBehaviour().m_Button_Equip.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnEquipClick));
            base.GetUIBehaviour().m_Button_UnEquip.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnUnequipClick));
            base.GetUIBehaviour().m_Button_Information.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnInformationClick));
        }
        protected override void OnOpen()
        {
            // The tip label is set only on open, not in OnRefresh, so switching modes leaves it
            // unchanged.
            base.GetUIBehaviour().m_Label_Tips.SetText(Flags.NetworkManager.GetInstance().GetText("CanEquipTitlePercent"));
            base.GetUIBehaviour().m_Button_Title.SetVisible(false);
            this.Refresh();
        }
        protected override void OnRefresh()
        {
            // The counter shows the size of TitleManager's TitleMap in both modes, not the number
            // of rows in the list.
            base.GetUIBehaviour().m_Label_TitleNumber.SetText(global::B.TitleManager.GetInstance().TitleMap.Count.ToString());
            // RefreshCurrentTitle has its own prepared-and-visible guard, so if OnRefresh runs
            // before the dialog is shown, the current-title labels keep their old text.
            this.RefreshCurrentTitle();
            // Both lists are emptied before either mode fills them, and m_List_Infor stays empty
            // in Owned mode.
            base.GetUIBehaviour().m_List_Class.Clear();
            base.GetUIBehaviour().m_List_Infor.Clear();
            base.GetUIBehaviour().m_Group_TitleInfor.SetVisible(this.dlgType == DlgTitle.eDlgType.Catalog);
            if (this.dlgType == DlgTitle.eDlgType.Catalog)
            {
                base.GetUIBehaviour().m_Group_TitleAdmin.SetVisible(false);
                // The switch button's caption names the other mode: MyTitle while the catalog is
                // shown, CanGetTitle while owned titles are shown.
                base.GetUIBehaviour().m_Button_Title.SetCaption(Flags.NetworkManager.GetInstance().GetText("MyTitle"));
                int classCount = global::B.TitleManager.GetInstance().GetClassCount();
                // With no classes the method returns with both lists empty and selectedClassId
                // unchanged.
                if (classCount <= 0)
                {
                    return;
                }
                // Class ids run from 1 to classCount and each row's Id is its class id. As long as
                // AddListItem never returns null, the row at index i holds class i + 1, and
                // OnTitlesChanged relies on this when it selects index classId - 1.
                for (int i = 1; i <= classCount; i++)
                {
                    IXUIListItem item = base.GetUIBehaviour().m_List_Class.AddListItem();
                    if (item != null)
                    {
                        item.Id = i;
                        // A class with no config still gets a row and an Id, just without a name.
                        global::a.TitleConfig config = global::a.TitleTable.GetInstance().GetClassConfig(i);
                        if (config != null)
                        {
                            item.SetText("nameText", config.GetClassName());
                        }
                    }
                }
                // The code selects the first row and shows class 1, matching the Id given to index
                // 0 above. A later class click replaces this through OnClassItemClick.
                if (base.GetUIBehaviour().m_List_Class.Count > 0)
                {
                    base.GetUIBehaviour().m_List_Class.SetSelectedIndex(0);
                    this.selectedClassId = 1;
                    this.ShowTitlesOfClass(this.selectedClassId);
                    return;
                }
            }
            else if (this.dlgType == DlgTitle.eDlgType.Owned)
            {
                base.GetUIBehaviour().m_Button_Title.SetCaption(Flags.NetworkManager.GetInstance().GetText("CanGetTitle"));
                List<global::B.TitleData> list = global::B.TitleManager.GetInstance().GetOwnedTitleList();
                // The admin group, with the equip and unequip buttons, is visible only when the
                // player owns at least one title.
                base.GetUIBehaviour().m_Group_TitleAdmin.SetVisible(list.Count > 0);
                foreach (global::B.TitleData title in list)
                {
                    IXUIListItem item = base.GetUIBehaviour().m_List_Class.AddListItem();
                    if (item != null)
                    {
                        // Rows whose title has no config get no Data and no text, and
                        // OnClassItemClick rejects clicks on them. If such a row comes first, the
                        // auto-selection below passes null to ShowTitleDetail, which then does
                        // nothing.
                        global::a.TitleConfig config = global::a.TitleTable.GetInstance().GetConfig((int)title.TitleId);
                        if (config != null)
                        {
                            item.Data = title;
                            item.SetText("nameText", config.GetName());
                        }
                    }
                }
                if (base.GetUIBehaviour().m_List_Class.Count > 0)
                {
                    base.GetUIBehaviour().m_List_Class.SetSelectedIndex(0);
                    // The detail view always opens on the first owned title, so a rebuild drops
                    // any earlier selection.
                    global::B.TitleData data = base.GetUIBehaviour().m_List_Class.GetItemByIndex(0).Data as global::B.TitleData;
                    this.selectedTitle = data;
                    this.ShowTitleDetail(this.selectedTitle);
                }
            }
        }
        private void ShowTitlesOfClass(int classId)
        {
            List<global::a.TitleConfig> list = global::a.TitleTable.GetInstance().GetConfigsByClass(classId);
            if (list.Count == 0)
            {
                return;
            }
            // Rows are sorted by ascending sort order, and the comparer treats a null config as
            // equal to anything.
            list.Sort(new Comparison<global::a.TitleConfig>(DlgTitle.CompareBySortOrder));
            base.GetUIBehaviour().m_List_Infor.Clear();
            foreach (global::a.TitleConfig config in list)
            {
                IXUIListItem item = base.GetUIBehaviour().m_List_Infor.AddListItem();
                if (item != null)
                {
                    // item.Data keeps the config so that OnGetClick and OnTitleAcquired can
                    // recover the title id from the row.
                    item.Data = config;
                    item.SetText("titleName", config.GetName());
                    item.SetText("titleProperty", config.GetPropertyText());
                    item.SetText("titleGetTime", string.Empty);
                    // The button has three states. With no TitleData in the manager it shows a
                    // disabled Get, and for a received title a disabled Gotton. For a held but
                    // unreceived title it shows the only enabled Get, and that is the only case
                    // that gets a click handler.
                    global::B.TitleData title = global::B.TitleManager.GetInstance().GetTitle((uint)config.GetId());
                    IXUIButton button = item.GetUIObject("Button_Get") as IXUIButton;
                    if (button != null)
                    {
                        if (title == null)
                        {
                            button.SetCaption(Flags.NetworkManager.GetInstance().GetText("Get"));
                            button.SetEnable(false);
                        }
                        else
                        {
                            if (title.IsReceived)
                            {
                                button.SetCaption(Flags.NetworkManager.GetInstance().GetText("Gotton"));
                                button.SetEnable(false);
                            }
                            else
                            {
                                button.SetCaption(Flags.NetworkManager.GetInstance().GetText("Get"));
                                button.SetEnable(true);
                                button.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnGetClick));
                            }
                        }
                    }
                }
            }
        }
        private void ShowTitleDetail(global::B.TitleData title)
        {
            if (title != null)
            {
                global::a.TitleConfig config = global::a.TitleTable.GetInstance().GetConfig((int)title.TitleId);
                if (config != null)
                {
                    base.GetUIBehaviour().m_Label_TitleIntroduce.SetText(config.GetName());
                    // An ExpireTime of 0 shows the TitleTimeLimit text instead of a date.
                    if (title.ExpireTime == 0u)
                    {
                        base.GetUIBehaviour().m_Label_TimeTitle.SetText(Flags.NetworkManager.GetInstance().GetText("TitleTimeLimit"));
                    }
                    else
                    {
                        // ExpireTime counts seconds from 1970-01-01, and ToLocalTime treats the
                        // unspecified-kind base date as UTC before shifting it to the device zone.
                        // For example, 86400 is 1970-01-02 00:00 UTC: it shows as 1970-1-2 east of
                        // UTC but 1970-1-1 west of it, and the format has no zero padding.
                        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(title.ExpireTime).ToLocalTime();
                        base.GetUIBehaviour().m_Label_TimeTitle.SetText(string.Format("{0}-{1}-{2}", dateTime.Year, dateTime.Month, dateTime.Day));
                    }
                    base.GetUIBehaviour().m_Label_AddPro.SetText(this.GetAttributeText(config));
                }
                // The buttons are set even when the config is missing. A title counts as equipped
                // when its id matches TitleManager's equipped title, and then only Unequip is
                // enabled.
                if (global::B.TitleManager.GetInstance().GetEquippedTitle() != null && title.TitleId == global::B.TitleManager.GetInstance().GetEquippedTitle().TitleId)
                {
                    base.GetUIBehaviour().m_Button_Equip.SetEnable(false);
                    base.GetUIBehaviour().m_Button_UnEquip.SetEnable(true);
                    return;
                }
                base.GetUIBehaviour().m_Button_Equip.SetEnable(true);
                base.GetUIBehaviour().m_Button_UnEquip.SetEnable(false);
            }
        }
        public void RefreshCurrentTitle()
        {
            // Returns early while the dialog is not prepared or not visible, and this includes
            // calls from OnRefresh made before the dialog is shown.
            if (!this.Prepared || !this.IsVisible())
            {
                return;
            }
            // All three labels are cleared first, so an equipped title without a config leaves
            // them empty rather than showing the previous title.
            base.GetUIBehaviour().m_Label_CurrentTitle.SetText(string.Empty);
            base.GetUIBehaviour().m_Label_TitleTime.SetText(string.Empty);
            base.GetUIBehaviour().m_Label_TitlePro.SetText(string.Empty);
            if (global::B.TitleManager.GetInstance().GetEquippedTitle() != null)
            {
                global::a.TitleConfig config = global::a.TitleTable.GetInstance().GetConfig((int)global::B.TitleManager.GetInstance().GetEquippedTitle().TitleId);
                if (config != null)
                {
                    base.GetUIBehaviour().m_Label_CurrentTitle.SetText(config.GetName());
                    if (global::B.TitleManager.GetInstance().GetEquippedTitle().ExpireTime == 0u)
                    {
                        base.GetUIBehaviour().m_Label_TitleTime.SetText(Flags.NetworkManager.GetInstance().GetText("TitleTimeLimit"));
                    }
                    else
                    {
                        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(global::B.TitleManager.GetInstance().GetEquippedTitle().ExpireTime).ToLocalTime();
                        base.GetUIBehaviour().m_Label_TitleTime.SetText(string.Format("{0}-{1}-{2}", dateTime.Year, dateTime.Month, dateTime.Day));
                    }
                    base.GetUIBehaviour().m_Label_TitlePro.SetText(this.GetAttributeText(config));
                    return;
                }
            }
            else
            {
                // With nothing equipped, all three labels show the NoTitle text.
                base.GetUIBehaviour().m_Label_CurrentTitle.SetText(Flags.NetworkManager.GetInstance().GetText("NoTitle"));
                base.GetUIBehaviour().m_Label_TitleTime.SetText(Flags.NetworkManager.GetInstance().GetText("NoTitle"));
                base.GetUIBehaviour().m_Label_TitlePro.SetText(Flags.NetworkManager.GetInstance().GetText("NoTitle"));
            }
        }
        public void OnTitleAcquired(global::B.TitleData title)
        {
            if (!this.Prepared || !this.IsVisible())
            {
                return;
            }
            // Only Catalog mode has claim buttons, so this returns at once in Owned mode.
            if (title == null || this.dlgType == DlgTitle.eDlgType.Owned)
            {
                return;
            }
            // Finds the row whose stored config id equals the acquired title id and turns its
            // button into a disabled Gotton. If no row matches, nothing changes, and if the
            // matching row has no Button_Get, the loop stops.
            for (int i = 0; i < base.GetUIBehaviour().m_List_Infor.Count; i++)
            {
                IXUIListItem item = base.GetUIBehaviour().m_List_Infor.GetItemByIndex(i);
                if (item != null && item.Data != null)
                {
                    global::a.TitleConfig config = item.Data as global::a.TitleConfig;
                    if (config.GetId() == title.TitleId)
                    {
                        IXUIButton button = item.GetUIObject("Button_Get") as IXUIButton;
                        if (button == null)
                        {
                            break;
                        }
                        button.SetEnable(false);
                        button.SetCaption(Flags.NetworkManager.GetInstance().GetText("Gotton"));
                        return;
                    }
                }
            }
        }
        public void OnTitleEquipChanged(global::B.TitleData title)
        {
            if (!this.Prepared || !this.IsVisible())
            {
                return;
            }
            if (title == null || this.selectedTitle == null)
            {
                return;
            }
            // Only the equip buttons change, and only when the changed title is the one on display
            // and the admin group is visible. The current-title labels are not touched here.
            if (title.TitleId == this.selectedTitle.TitleId && base.GetUIBehaviour().m_Group_TitleAdmin.IsVisible())
            {
                base.GetUIBehaviour().m_Button_Equip.SetEnable(false);
                base.GetUIBehaviour().m_Button_UnEquip.SetEnable(true);
            }
        }
        public void OnTitleUnequipped()
        {
            if (!this.Prepared || !this.IsVisible())
            {
                return;
            }
            // Equip is re-enabled only once TitleManager reports no equipped title and the admin
            // group is visible. Like OnTitleEquipChanged, this leaves the labels alone.
            if (global::B.TitleManager.GetInstance().GetEquippedTitle() == null && base.GetUIBehaviour().m_Group_TitleAdmin.IsVisible())
            {
                base.GetUIBehaviour().m_Button_Equip.SetEnable(true);
                base.GetUIBehaviour().m_Button_UnEquip.SetEnable(false);
            }
        }
        public void OnTitleListRefresh()
        {
            if (!this.Prepared || !this.IsVisible())
            {
                return;
            }
            // In Owned mode the whole dialog is rebuilt from TitleManager, while Catalog mode is
            // left as it is.
            if (this.dlgType == DlgTitle.eDlgType.Owned)
            {
                this.Refresh();
            }
        }
        public void OnTitlesChanged(List<uint> titleIds)
        {
            if (!this.Prepared || !this.IsVisible())
            {
                return;
            }
            // In Catalog mode, only changes to titles in the class on screen trigger a rebuild,
            // once, and the class on screen stays selected.
            if (this.dlgType == DlgTitle.eDlgType.Catalog)
            {
                foreach (uint titleId in titleIds)
                {
                    global::a.TitleConfig config = global::a.TitleTable.GetInstance().GetConfig((int)titleId);
                    if (config != null && config.GetClassId() == this.selectedClassId)
                    {
                        // Refresh reselects index 0 and class 1, so the id is saved first and
                        // restored afterwards, and ShowTitlesOfClass then rebuilds m_List_Infor
                        // for it. For example, with class 3 on screen, Refresh shows class 1, then
                        // index 2 is selected and class 3 is shown again.
                        int classId = this.selectedClassId;
                        this.Refresh();
                        base.GetUIBehaviour().m_List_Class.SetSelectedIndex(classId - 1);
                        this.selectedClassId = classId;
                        this.ShowTitlesOfClass(classId);
                        break;
                    }
                }
            }
            else if (this.dlgType == DlgTitle.eDlgType.Owned)
            {
                // In Owned mode any change triggers a rebuild, whichever ids are in the list.
                this.Refresh();
            }
        }
        private bool OnSwitchClick(IXUIButton button)
        {
            // Each click flips the mode and rebuilds both lists for it, and the rebuild selects
            // the first row of the new mode.
            this.dlgType = ((this.dlgType == DlgTitle.eDlgType.Catalog) ? DlgTitle.eDlgType.Owned : DlgTitle.eDlgType.Catalog);
            this.Refresh();
            return true;
        }
        private bool OnClassItemClick(IXUIListItem item)
        {
            if (item == null)
            {
                return false;
            }
            // The clicked row means a TitleData in Owned mode and a class id in Catalog mode, and
            // each branch clears the other mode's selection field.
            if (this.dlgType == DlgTitle.eDlgType.Owned)
            {
                // Rows built without a config carry no Data, so clicking one returns false and
                // keeps the previous selection.
                if (item.Data == null)
                {
                    return false;
                }
                this.selectedTitle = (item.Data as global::B.TitleData);
                this.selectedClassId = 0;
                this.ShowTitleDetail(this.selectedTitle);
            }
            else
            {
                if (this.dlgType == DlgTitle.eDlgType.Catalog)
                {
                    this.selectedClassId = item.Id;
                    this.selectedTitle = null;
                    this.ShowTitlesOfClass(this.selectedClassId);
                }
            }
            return true;
        }
        private bool OnEquipClick(IXUIButton button)
        {
            if (this.selectedTitle != null)
            {
                // Only the request is sent here. The buttons change only when OnTitleEquipChanged
                // is called.
                global::B.TitleManager.GetInstance().RequestEquipTitle(this.selectedTitle.TitleId);
            }
            return true;
        }
        private bool OnUnequipClick(IXUIButton button)
        {
            if (this.selectedTitle != null)
            {
                // The request carries no id, so it acts on whatever is equipped; selectedTitle
                // only has to be non-null.
                global::B.TitleManager.GetInstance().RequestUnequipTitle();
            }
            return true;
        }
        private bool OnGetClick(IXUIButton button)
        {
            // The row is found through the button's parent, and its Data is the config stored by
            // ShowTitlesOfClass. A button outside a list item returns false.
            if (button == null || !(button.parent is IXUIListItem))
            {
                return false;
            }
            global::a.TitleConfig config = (button.parent as IXUIListItem).Data as global::a.TitleConfig;
            if (config != null)
            {
                global::B.TitleManager.GetInstance().RequestAcquireTitle((uint)config.GetId());
            }
            return true;
        }
        private bool OnInformationClick(IXUIButton button)
        {
            DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey("TitleIntroduction");
            return true;
        }
        /// <summary>
        /// Builds the attribute line as name:+value entries, taken in order up to the first null or
        /// empty name. Entries are joined with a space, except at indices 3, 6, 9 and so on, which
        /// start after a &lt;br/&gt;. For example, formatted names a to d with values 1 to 4 give "
        /// a:+1 b:+2 c:+3&lt;br/&gt;d:+4", with a leading space.
        /// </summary>
        private string GetAttributeText(global::a.TitleConfig config)
        {
            string result = string.Empty;
            if (config == null)
            {
                return result;
            }
            for (int i = 0; i < config.GetAttributeNames().Count; i++)
            {
                if (string.IsNullOrEmpty(config.GetAttributeNames()[i]))
                {
                    break;
                }
                string attributeName = global::App.Configuration.AttributeFormatter.GetAttributeName(config.GetAttributeNames()[i]);
                // Values are read by the same index as names, so the values list must be at least
                // as long as the run of non-empty names.
                float value = config.GetAttributeValues()[i];
                // The raw value is shown unless the attribute has a special format, in which case
                // the value after ConvertValue is used instead.
                string valueText = value.ToString();
                global::App.Configuration.AttributeFormatter.ConvertValue(config.GetAttributeNames()[i], ref value);
                if (global::App.Configuration.AttributeFormatter.IsSpecialFormat(config.GetAttributeNames()[i]))
                {
                    valueText = string.Format("{0}", value);
                }
                if (i > 0 && i % 3 == 0)
                {
                    result = string.Format("{0}<br/>{1}:+{2}", result, attributeName, valueText);
                }
                else
                {
                    result = string.Format("{0} {1}:+{2}", result, attributeName, valueText);
                }
            }
            // A config with no attributes, or whose first name is empty, yields the localized none
            // text.
            if (string.IsNullOrEmpty(result))
            {
                return Flags.NetworkManager.GetInstance().GetText("none");
            }
            return result;
        }
        private static int CompareBySortOrder(global::a.TitleConfig left, global::a.TitleConfig right)
        {
            if (left == null || right == null)
            {
                return 0;
            }
            return left.GetSortOrder().CompareTo(right.GetSortOrder());
        }
    }
}
