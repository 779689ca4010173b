/*
 * Binds a dialog's labels, lists, buttons and group to the panel's UI objects by hierarchy path.
 * Init looks up each widget once and only logs a lookup that yields null. When the UI factory
 * reports IsIgnoreException, HandleNullException then fills each field still null with a new
 * object of the matching kind. Other code can then read the public fields without checking for
 * null.
 */
using UnityEngine;
using Game.UI.UICommon;


/// <summary>
/// Holds one public field per widget; the fields stay null until Init runs and may stay null
/// afterwards unless the fallback pass replaces them.
/// </summary>
public class DlgHolyGrailBehaviour : XUIPanel
{
    /// <summary>
    /// Every field below is assigned in Init from the path "Panel_Static/..." or
    /// "Panel_NoStatic/..." with the same name suffix, so renaming a widget in the UI resource
    /// means changing the path string here too.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Page;
    public Game.UI.UICommon.IXUILabel m_Label_Notice;
    public Game.UI.UICommon.IXUILabel m_Label_WaterNum;
    public Game.UI.UICommon.IXUILabel m_Label_WaterNeedNum;
    public Game.UI.UICommon.IXUILabel m_Label_Title;
    public Game.UI.UICommon.IXUILabel m_Label_MoneyCost;
    public Game.UI.UICommon.IXUILabel m_Label_Probility;
    public Game.UI.UICommon.IXUILabel m_Label_OK;
    public Game.UI.UICommon.IXUIList m_List_Grail;
    public Game.UI.UICommon.IXUIList m_List_Item;
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Button_Left;
    public Game.UI.UICommon.IXUIButton m_Button_Ok;
    public Game.UI.UICommon.IXUIButton m_Button_Right;
    public Game.UI.UICommon.IXUIButton m_Button_Information;
    public Game.UI.UICommon.IXUIGroup m_Group_Success;

    /// <summary>
    /// Runs base.Init before any lookup, then resolves every widget in declaration order; a failed
    /// lookup is logged and skipped, so Init never stops early.
    /// </summary>
    public override void Init()
    {
        base.Init();
	    // The `as` cast gives null either when nothing comes back or when the object is of another
	    // kind, so both cases end in the same log line.
	    m_Label_Page = FindUIObject("Panel_Static/Label_Page") as Game.UI.UICommon.IXUILabel;
	    if (m_Label_Page == null)
	    {
	        // Only Debug.Log is used here, not a warning or exception, so a missing widget is easy
	        // to miss unless the fallback pass later logs its warning.
	        Debug.Log("Label_Page is null!");
	    }
	    m_Label_Notice = FindUIObject("Panel_Static/Label_Notice") as Game.UI.UICommon.IXUILabel;
	    if (m_Label_Notice == null)
	    {
	        Debug.Log("Label_Notice is null!");
	    }
	    m_Label_WaterNum = FindUIObject("Panel_Static/Label_WaterNum") as Game.UI.UICommon.IXUILabel;
	    if (m_Label_WaterNum == null)
	    {
	        Debug.Log("Label_WaterNum is null!");
	    }
	    m_Label_WaterNeedNum = FindUIObject("Panel_Static/Label_WaterNeedNum") as Game.UI.UICommon.IXUILabel;
	    if (m_Label_WaterNeedNum == null)
	    {
	        Debug.Log("Label_WaterNeedNum is null!");
	    }
	    m_Label_Title = FindUIObject("Panel_Static/Label_Title") as Game.UI.UICommon.IXUILabel;
	    if (m_Label_Title == null)
	    {
	        Debug.Log("Label_Title is null!");
	    }
	    m_Label_MoneyCost = FindUIObject("Panel_Static/Label_MoneyCost") as Game.UI.UICommon.IXUILabel;
	    if (m_Label_MoneyCost == null)
	    {
	        Debug.Log("Label_MoneyCost is null!");
	    }
	    m_Label_Probility = FindUIObject("Panel_Static/Label_Probility") as Game.UI.UICommon.IXUILabel;
	    if (m_Label_Probility == null)
	    {
	        Debug.Log("Label_Probility is null!");
	    }
	    // This label sits inside Button_Ok under Panel_NoStatic, not under Panel_Static with the
	    // other labels, so moving the button in the hierarchy also breaks this path.
	    m_Label_OK = FindUIObject("Panel_NoStatic/Button_Ok/Label_OK") as Game.UI.UICommon.IXUILabel;
	    if (m_Label_OK == null)
	    {
	        Debug.Log("Label_OK is null!");
	    }
	    m_List_Grail = FindUIObject("Panel_Static/List_Grail") as Game.UI.UICommon.IXUIList;
	    if (m_List_Grail == null)
	    {
	        Debug.Log("List_Grail is null!");
	    }
	    // List_Item is nested one level deeper, inside Panel_ItemList, unlike List_Grail which
	    // sits directly under Panel_Static.
	    m_List_Item = FindUIObject("Panel_Static/Panel_ItemList/List_Item") as Game.UI.UICommon.IXUIList;
	    if (m_List_Item == null)
	    {
	        Debug.Log("List_Item is null!");
	    }
	    m_Button_Close = FindUIObject("Panel_NoStatic/Button_Close") as Game.UI.UICommon.IXUIButton;
	    if (m_Button_Close == null)
	    {
	        Debug.Log("Button_Close is null!");
	    }
	    m_Button_Left = FindUIObject("Panel_NoStatic/Button_Left") as Game.UI.UICommon.IXUIButton;
	    if (m_Button_Left == null)
	    {
	        Debug.Log("Button_Left is null!");
	    }
	    m_Button_Ok = FindUIObject("Panel_NoStatic/Button_Ok") as Game.UI.UICommon.IXUIButton;
	    if (m_Button_Ok == null)
	    {
	        Debug.Log("Button_Ok is null!");
	    }
	    m_Button_Right = FindUIObject("Panel_NoStatic/Button_Right") as Game.UI.UICommon.IXUIButton;
	    if (m_Button_Right == null)
	    {
	        Debug.Log("Button_Right is null!");
	    }
	    m_Button_Information = FindUIObject("Panel_NoStatic/Button_Information") as Game.UI.UICommon.IXUIButton;
	    if (m_Button_Information == null)
	    {
	        Debug.Log("Button_Information is null!");
	    }
	    // The group is looked up last, so its log line, if any, is the final one Init writes
	    // before the fallback check.
	    m_Group_Success = FindUIObject("Panel_NoStatic/Group_Success") as Game.UI.UICommon.IXUIGroup;
	    if (m_Group_Success == null)
	    {
	        Debug.Log("Group_Success is null!");
	    }

	    //Handle UI Template Resource error.
	    if (Core.ServiceLocator<Platform.UIFactory>.Get().IsIgnoreException())
	        HandleNullException();
    }


    /// <summary>
    /// Walks the same fields in the same order as Init and replaces only those still null, so
    /// fields Init found are never overwritten and a second call changes nothing once every
    /// creation has succeeded.
    /// </summary>
    public void HandleNullException()
    {
	    if (m_Label_Page == null)
	    {
		    // The warning text names the dialog and the widget, for example "DlgHolyGrail :
		    // Label_Page", so the log shows which resource entry failed to match.
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Label_Page------ is null. ");
		    // The kind string passed to CreateUIObject must match the field's interface:
		    // "XUILabel" for IXUILabel fields; if the created object does not implement that
		    // interface, the `as` cast leaves the field null again.
		    m_Label_Page = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
	    }
	    if (m_Label_Notice == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Label_Notice------ is null. ");
		    m_Label_Notice = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
	    }
	    if (m_Label_WaterNum == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Label_WaterNum------ is null. ");
		    m_Label_WaterNum = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
	    }
	    if (m_Label_WaterNeedNum == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Label_WaterNeedNum------ is null. ");
		    m_Label_WaterNeedNum = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
	    }
	    if (m_Label_Title == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Label_Title------ is null. ");
		    m_Label_Title = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
	    }
	    if (m_Label_MoneyCost == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Label_MoneyCost------ is null. ");
		    m_Label_MoneyCost = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
	    }
	    if (m_Label_Probility == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Label_Probility------ is null. ");
		    m_Label_Probility = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
	    }
	    if (m_Label_OK == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Label_OK------ is null. ");
		    m_Label_OK = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
	    }
	    // Both list fields use "XUIList", matching their IXUIList type.
	    if (m_List_Grail == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : List_Grail------ is null. ");
		    m_List_Grail = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUIList") as Game.UI.UICommon.IXUIList;
	    }
	    if (m_List_Item == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : List_Item------ is null. ");
		    m_List_Item = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUIList") as Game.UI.UICommon.IXUIList;
	    }
	    // All five button fields, from Button_Close to Button_Information, use "XUIButton".
	    if (m_Button_Close == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Button_Close------ is null. ");
		    m_Button_Close = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
	    }
	    if (m_Button_Left == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Button_Left------ is null. ");
		    m_Button_Left = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
	    }
	    if (m_Button_Ok == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Button_Ok------ is null. ");
		    m_Button_Ok = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
	    }
	    if (m_Button_Right == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Button_Right------ is null. ");
		    m_Button_Right = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
	    }
	    if (m_Button_Information == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Button_Information------ is null. ");
		    m_Button_Information = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
	    }
	    // The group is the only IXUIGroup field and uses "XUIGroup"; a replacement created here is
	    // a new object and not the one at "Panel_NoStatic/Group_Success".
	    if (m_Group_Success == null)
	    {
		    Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyGrail : Group_Success------ is null. ");
		    m_Group_Success = Core.ServiceLocator<Platform.UIFactory>.Get().CreateUIObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
	    }
    }
}
