/*
 * Connects a dialog panel's child widgets to typed fields once, during Init. Each widget is looked
 * up by a slash-separated path under the panel and cast to the interface its field expects. A miss
 * only writes a log line and leaves the field null. When the UI manager's ProtectionEnabled flag
 * is set, Init then calls HandleNullException, which gives every still-null field a component
 * fetched from the UI manager by type name. Init must run before these fields are read.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgOnlineAwardBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// These public fields stay null until Init fills them. Any field the lookup cannot find or
    /// cast stays null unless the protection pass replaces it.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Item00;
    public Game.UI.UICommon.IXUIButton m_Button_Ok;
    public Game.UI.UICommon.IXUISprite m_Sprite_Title;
    public Game.UI.UICommon.IXUISprite m_Sprite_Quality;
    public Game.UI.UICommon.IXUIGroup m_Group_Get;
    public Game.UI.UICommon.IXUIGroup m_Group_Button;
    public Game.UI.UICommon.IXUIGroup m_Group_AwardList;
    public Game.UI.UICommon.IXUIPicture m_Text_Icon;
    public Game.UI.UICommon.IXUILabel m_Label_0Num;
    public Game.UI.UICommon.IXUILabel m_Label_Ok;
    public Game.UI.UICommon.IXUIList m_List_Content;
    /// <summary>
    /// Runs base.Init first, then resolves each field by its path. No lookup reads another field,
    /// so the order of the lookups does not matter.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // The as cast yields null both when nothing is returned and when the returned object does
        // not implement IXUIButton. A widget of the wrong type therefore looks the same here as a
        // missing one.
        this.m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        // Paths nest from the panel down, so Item00 is looked up inside Group_Get. Renaming
        // Group_Get in the layout breaks this path and every other Group_Get path below it.
        this.m_Item00 = FindUIObject("Group_Get/Item00") as Game.UI.UICommon.IXUIButton;
        if (m_Item00 == null)
        {
            Debug.Log("Item00 is null!");
        }
        this.m_Button_Ok = FindUIObject("Group_Get/Group_Button/Button_Ok") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Ok == null)
        {
            Debug.Log("Button_Ok is null!");
        }
        this.m_Sprite_Title = FindUIObject("Group_Scale/Sprite_Title") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_Title == null)
        {
            Debug.Log("Sprite_Title is null!");
        }
        this.m_Sprite_Quality = FindUIObject("Group_Get/Sprite_Quality") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_Quality == null)
        {
            Debug.Log("Sprite_Quality is null!");
        }
        this.m_Group_Get = FindUIObject("Group_Get") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Get == null)
        {
            Debug.Log("Group_Get is null!");
        }
        this.m_Group_Button = FindUIObject("Group_Get/Group_Button") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Button == null)
        {
            Debug.Log("Group_Button is null!");
        }
        this.m_Group_AwardList = FindUIObject("Group_AwardList") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_AwardList == null)
        {
            Debug.Log("Group_AwardList is null!");
        }
        this.m_Text_Icon = FindUIObject("Group_Get/Text_Icon") as Game.UI.UICommon.IXUIPicture;
        if (m_Text_Icon == null)
        {
            Debug.Log("Text_Icon is null!");
        }
        this.m_Label_0Num = FindUIObject("Group_Get/Label_0Num") as Game.UI.UICommon.IXUILabel;
        if (m_Label_0Num == null)
        {
            Debug.Log("Label_0Num is null!");
        }
        // This path runs four levels deep, through Group_Get, Group_Button and Button_Ok. A rename
        // at any of those levels makes this label null.
        this.m_Label_Ok = FindUIObject("Group_Get/Group_Button/Button_Ok/Label_Ok") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Ok == null)
        {
            Debug.Log("Label_Ok is null!");
        }
        this.m_List_Content = FindUIObject("Group_AwardList/List_Content") as Game.UI.UICommon.IXUIList;
        if (m_List_Content == null)
        {
            Debug.Log("List_Content is null!");
        }
        // The protection pass runs after every lookup, so it only touches the fields the lookups
        // left null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Checks each field in turn. For a null field it logs a warning naming the dialog and the
    /// widget, then assigns a fallback. Fields that are already set are left alone.
    /// </summary>
    public void HandleNullException()
    {
        if (this.m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Button_Close------ is null. ");
            // The string passed to GetComponent names the widget type. The result is cast again
            // with as, so the field stays null if the manager returns nothing that matches the
            // interface.
            this.m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (this.m_Item00 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Item00------ is null. ");
            this.m_Item00 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (this.m_Button_Ok == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Button_Ok------ is null. ");
            this.m_Button_Ok = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (this.m_Sprite_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Sprite_Title------ is null. ");
            this.m_Sprite_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (this.m_Sprite_Quality == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Sprite_Quality------ is null. ");
            this.m_Sprite_Quality = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (this.m_Group_Get == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Group_Get------ is null. ");
            this.m_Group_Get = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (this.m_Group_Button == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Group_Button------ is null. ");
            this.m_Group_Button = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (this.m_Group_AwardList == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Group_AwardList------ is null. ");
            this.m_Group_AwardList = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (this.m_Text_Icon == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Text_Icon------ is null. ");
            this.m_Text_Icon = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
        }
        if (this.m_Label_0Num == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Label_0Num------ is null. ");
            this.m_Label_0Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (this.m_Label_Ok == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : Label_Ok------ is null. ");
            this.m_Label_Ok = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (this.m_List_Content == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOnlineAward : List_Content------ is null. ");
            // List_Content is the last field checked. A new widget field needs its own lookup in
            // Init and its own branch here to get the same fallback.
            this.m_List_Content = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
    }
}
