/*
 * Binds DlgEctypeTp's widgets by their paths in the panel hierarchy and logs each one it cannot
 * find. When the UI manager's ProtectionEnabled flag is set, HandleNullException then fills every
 * still-empty field with a component of the matching kind from the UI manager. Later calls on
 * these fields then reach a component instead of null. Without the flag, any widget that was not
 * found stays null.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgEctypeTpBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// Filled by Init from the panel hierarchy. Null when the node is not found, unless the
    /// protection fallback replaced it.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button_Tp;
    public Game.UI.UICommon.IXUIButton m_Button_Leave;
    public Game.UI.UICommon.IXUIButton m_Button_Tp1;
    public Game.UI.UICommon.IXUILabel m_Label_Tp;
    public Game.UI.UICommon.IXUILabel m_Label_Leave;
    public Game.UI.UICommon.IXUILabel m_Label_Tp1;
    public Game.UI.UICommon.IXUILabel m_Label_Info;
    public Game.UI.UICommon.IXUILabel m_Label_Title;
    public Game.UI.UICommon.IXUIGroup m_Group_Button;
    public Game.UI.UICommon.IXUISprite m_Sprite_Title;

    /// <summary>
    /// Paths are relative to the panel and nest through parents, such as
    /// Group_Button/Button_Leave/Label_Leave. A node that is absent, or not of the expected
    /// interface type, leaves its field null because the as cast yields null.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Tp = FindUIObject("Button_Tp") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Tp == null) { Debug.Log("Button_Tp is null!"); }
        m_Button_Leave = FindUIObject("Group_Button/Button_Leave") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Leave == null) { Debug.Log("Button_Leave is null!"); }
        m_Button_Tp1 = FindUIObject("Group_Button/Button_Tp1") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Tp1 == null) { Debug.Log("Button_Tp1 is null!"); }
        m_Label_Tp = FindUIObject("Button_Tp/Label_Tp") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Tp == null) { Debug.Log("Label_Tp is null!"); }
        m_Label_Leave = FindUIObject("Group_Button/Button_Leave/Label_Leave") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Leave == null) { Debug.Log("Label_Leave is null!"); }
        m_Label_Tp1 = FindUIObject("Group_Button/Button_Tp1/Label_Tp1") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Tp1 == null) { Debug.Log("Label_Tp1 is null!"); }
        m_Label_Info = FindUIObject("Label_Info") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Info == null) { Debug.Log("Label_Info is null!"); }
        m_Label_Title = FindUIObject("Label_Title") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Title == null) { Debug.Log("Label_Title is null!"); }
        m_Group_Button = FindUIObject("Group_Button") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Button == null) { Debug.Log("Group_Button is null!"); }
        m_Sprite_Title = FindUIObject("Group_Scale/Sprite_Title") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_Title == null) { Debug.Log("Sprite_Title is null!"); }
        // The fallback runs only under ProtectionEnabled, and only after every lookup has been
        // tried.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) 
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Each field that is still null gets a warning naming the dialog and widget. It then receives
    /// a component fetched by type name (XUIButton, XUILabel, XUIGroup or XUISprite) from the UI
    /// manager, cast to its interface. Fields that Init already bound are left unchanged.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Tp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Button_Tp------ is null. ");
            m_Button_Tp = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Leave == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Button_Leave------ is null. ");
            m_Button_Leave = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Tp1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Button_Tp1------ is null. ");
            m_Button_Tp1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Label_Tp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Label_Tp------ is null. ");
            m_Label_Tp = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Leave == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Label_Leave------ is null. ");
            m_Label_Leave = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Tp1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Label_Tp1------ is null. ");
            m_Label_Tp1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Info == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Label_Info------ is null. ");
            m_Label_Info = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Label_Title------ is null. ");
            m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Group_Button == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Group_Button------ is null. ");
            // The group field takes an XUIGroup component, matching its IXUIGroup type; a type
            // name that does not match would leave the field null.
            m_Group_Button = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Sprite_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeTp : Sprite_Title------ is null. ");
            m_Sprite_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
    }
}
